/*
 * device.h - STAND-IN, not the real thing: a plain imitation of the text protocol of an
 * RDS encoder (the model 730 on every link, the model 720 over RS-232), written from what the
 * program in src/ sends and waits for. It stores what it is told and gives it back.
 * Used by mpusbapi.so (the 730 on USB) and by rds_device (TCP, UDP, serial).
 * See ../../shared/device.md section 3.
 *
 * There is one device per process; its state lives in device.c. Each link (a TCP
 * connection, a UDP datagram, the serial line, the USB pipe) has its own line input.
 */
#ifndef RDS_DEVICE_H
#define RDS_DEVICE_H

#include <stddef.h>

#define DEV_LINE_MAX 1024

struct dev_link {
    /* called with every reply; may be NULL */
    void (*out)(struct dev_link *l, const char *s, size_t n);
    void *ctx;          /* for the caller */
    int serial;         /* 1 on the serial line: HEADER=0 silences it until ESC */
    int quiet;          /* no replies are sent while set */
    int need_pass;      /* TCP: the next line is the network password */
    int drop;           /* set by the device: close this link (wrong password) */
    int last_cr;        /* an LF right after a CR ends no second line */
    size_t len;
    char line[DEV_LINE_MAX];
};

/* Sets the start state; factory_pass (NULL or "" for none) is the network password
   the device has at start and after INIT. Call once, before anything else. */
void dev_start(const char *factory_pass);

void dev_link_init(struct dev_link *l, int serial,
                   void (*out)(struct dev_link *, const char *, size_t), void *ctx);

/* For a new TCP connection: when a network password is set, sends "PASSWORD:" and
   makes the first line the password attempt. Returns 1 when it asked. */
int dev_link_ask_password(struct dev_link *l);

/* Feeds received bytes to the link's line input; replies go to l->out. */
void dev_input(struct dev_link *l, const void *buf, size_t n);

/* Ends a message (a UDP datagram): a partial last line is handled as a line. */
void dev_input_end(struct dev_link *l);

#endif
