/*
 * rds_device.c - STAND-IN, not the real thing: a plain imitation of one model 730 encoder
 * reached over the network (a TCP port and a UDP port on 127.0.0.1) and over RS-232
 * (a pseudo-terminal linked from a serial port name such as /dev/ttyUSB7), written from
 * what the program in src/ sends and waits for (../../shared/device.md sections 2, 3).
 * The text protocol itself is in device.c; all three links share one device.
 *
 *   rds_device [--tcp PORT] [--udp PORT] [--serial PATH] [--password PW]
 *
 * With none of --tcp/--udp/--serial, all three start on 10001, 10003 and /dev/ttyUSB7.
 * A port of 0 takes any free port. When ready it prints one line:
 *   rds_device ready tcp=PORT udp=PORT serial=PATH pty=/dev/pts/N
 * (a link not started shows "-"). SIGTERM or SIGINT ends it and removes the serial link.
 * Mono's SerialPort needs rds_ptyfix.so in LD_PRELOAD to open the pseudo-terminal.
 */
#define _XOPEN_SOURCE 700
#define _DEFAULT_SOURCE
#include <arpa/inet.h>
#include <errno.h>
#include <fcntl.h>
#include <netinet/in.h>
#include <poll.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#include "device.h"

#define MAX_CLIENTS 8

struct client {
    int fd;                 /* -1: free */
    long close_at;          /* when closing: give up waiting for the peer at this time (ms) */
    struct dev_link link;
};

static struct client clients[MAX_CLIENTS];
static volatile sig_atomic_t stop;
static int pty_master = -1;
static char udp_out[65000];
static size_t udp_len;

static void on_signal(int sig)
{
    (void)sig;
    stop = 1;
}

static void die(const char *what)
{
    perror(what);
    exit(1);
}

static long now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec * 1000L + ts.tv_nsec / 1000000L;
}

static void out_tcp(struct dev_link *l, const char *s, size_t n)
{
    struct client *c = l->ctx;
    if (send(c->fd, s, n, MSG_NOSIGNAL | MSG_DONTWAIT) < 0) { /* peer gone or full: dropped */ }
}

static void out_pty(struct dev_link *l, const char *s, size_t n)
{
    (void)l;
    if (write(pty_master, s, n) < 0) { /* nobody reading and the buffer full: dropped */ }
}

static void out_udp(struct dev_link *l, const char *s, size_t n)
{
    (void)l;
    if (n > sizeof udp_out - udp_len) n = sizeof udp_out - udp_len;
    memcpy(udp_out + udp_len, s, n);
    udp_len += n;
}

static int open_socket(int type, int *port)
{
    struct sockaddr_in a;
    socklen_t alen = sizeof a;
    int one = 1, fd = socket(AF_INET, type, 0);
    if (fd < 0) die("socket");
    setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    memset(&a, 0, sizeof a);
    a.sin_family = AF_INET;
    a.sin_port = htons((unsigned short)*port);
    a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if (bind(fd, (struct sockaddr *)&a, sizeof a) < 0) die("bind");
    if (type == SOCK_STREAM && listen(fd, 8) < 0) die("listen");
    getsockname(fd, (struct sockaddr *)&a, &alen);
    *port = ntohs(a.sin_port);
    return fd;
}

/* A pseudo-terminal in raw mode; its slave stays open here so the master never sees a
   hang-up when the program closes the port. */
static int open_pty(const char *link, char *slave_name, size_t size)
{
    struct termios t;
    struct stat st;
    int m = posix_openpt(O_RDWR | O_NOCTTY);
    if (m < 0 || grantpt(m) < 0 || unlockpt(m) < 0) die("posix_openpt");
    snprintf(slave_name, size, "%s", ptsname(m));
    int s = open(slave_name, O_RDWR | O_NOCTTY);
    if (s < 0) die(slave_name);
    if (tcgetattr(s, &t) == 0) {
        cfmakeraw(&t);
        tcsetattr(s, TCSANOW, &t);
    }
    fcntl(m, F_SETFL, O_NONBLOCK);
    if (lstat(link, &st) == 0) {
        if (!S_ISLNK(st.st_mode)) {
            fprintf(stderr, "rds_device: %s exists and is not a link; not replacing it\n", link);
            exit(1);
        }
        unlink(link);
    }
    if (symlink(slave_name, link) < 0) die(link);
    return m;
}

static void close_client(struct client *c)
{
    close(c->fd);
    c->fd = -1;
}

static void usage(void)
{
    fprintf(stderr, "usage: rds_device [--tcp PORT] [--udp PORT] [--serial PATH] [--password PW]\n"
                    "  (no --tcp/--udp/--serial: --tcp 10001 --udp 10003 --serial /dev/ttyUSB7)\n");
    exit(2);
}

int main(int argc, char **argv)
{
    int tcp_port = -1, udp_port = -1;
    const char *serial = NULL, *password = NULL;
    char pts[64] = "-";

    for (int i = 1; i < argc; i++) {
        if (i + 1 >= argc) usage();
        if (strcmp(argv[i], "--tcp") == 0) tcp_port = atoi(argv[++i]);
        else if (strcmp(argv[i], "--udp") == 0) udp_port = atoi(argv[++i]);
        else if (strcmp(argv[i], "--serial") == 0) serial = argv[++i];
        else if (strcmp(argv[i], "--password") == 0) password = argv[++i];
        else usage();
    }
    if (tcp_port < 0 && udp_port < 0 && !serial) {
        tcp_port = 10001;
        udp_port = 10003;
        serial = "/dev/ttyUSB7";
    }

    struct sigaction sa;
    memset(&sa, 0, sizeof sa);
    sa.sa_handler = on_signal;              /* no SA_RESTART: poll returns EINTR */
    sigaction(SIGINT, &sa, NULL);
    sigaction(SIGTERM, &sa, NULL);
    sigaction(SIGHUP, &sa, NULL);
    signal(SIGPIPE, SIG_IGN);

    dev_start(password);
    int tcp = tcp_port >= 0 ? open_socket(SOCK_STREAM, &tcp_port) : -1;
    int udp = udp_port >= 0 ? open_socket(SOCK_DGRAM, &udp_port) : -1;
    struct dev_link serial_link;
    if (serial) pty_master = open_pty(serial, pts, sizeof pts);
    dev_link_init(&serial_link, 1, out_pty, NULL);
    for (int i = 0; i < MAX_CLIENTS; i++) clients[i].fd = -1;

    char tp[16] = "-", up[16] = "-";
    if (tcp >= 0) snprintf(tp, sizeof tp, "%d", tcp_port);
    if (udp >= 0) snprintf(up, sizeof up, "%d", udp_port);
    printf("rds_device ready tcp=%s udp=%s serial=%s pty=%s\n", tp, up, serial ? serial : "-", pts);
    fflush(stdout);

    while (!stop) {
        struct pollfd p[3 + MAX_CLIENTS];
        int who[3 + MAX_CLIENTS], n = 0;
        if (tcp >= 0) { p[n].fd = tcp; who[n++] = -1; }
        if (udp >= 0) { p[n].fd = udp; who[n++] = -2; }
        if (pty_master >= 0) { p[n].fd = pty_master; who[n++] = -3; }
        for (int i = 0; i < MAX_CLIENTS; i++)
            if (clients[i].fd >= 0) { p[n].fd = clients[i].fd; who[n++] = i; }
        for (int i = 0; i < n; i++) { p[i].events = POLLIN; p[i].revents = 0; }

        if (poll(p, (nfds_t)n, 200) < 0) {
            if (errno == EINTR) continue;
            die("poll");
        }
        for (int i = 0; i < n; i++) {
            char buf[4096];
            ssize_t got;
            if (!(p[i].revents & (POLLIN | POLLHUP | POLLERR))) continue;
            if (who[i] == -1) {                                  /* new TCP connection */
                int fd = accept(tcp, NULL, NULL);
                if (fd < 0) continue;
                struct client *c = NULL;
                for (int k = 0; k < MAX_CLIENTS && !c; k++)
                    if (clients[k].fd < 0) c = &clients[k];
                if (!c) { close(fd); continue; }
                c->fd = fd;
                c->close_at = 0;
                dev_link_init(&c->link, 0, out_tcp, c);
                dev_link_ask_password(&c->link);
            } else if (who[i] == -2) {                           /* one datagram, one reply */
                struct sockaddr_in from;
                socklen_t flen = sizeof from;
                struct dev_link l;
                got = recvfrom(udp, buf, sizeof buf, 0, (struct sockaddr *)&from, &flen);
                if (got <= 0) continue;
                udp_len = 0;
                dev_link_init(&l, 0, out_udp, NULL);
                dev_input(&l, buf, (size_t)got);
                dev_input_end(&l);
                if (udp_len) sendto(udp, udp_out, udp_len, 0, (struct sockaddr *)&from, flen);
            } else if (who[i] == -3) {                           /* serial line */
                got = read(pty_master, buf, sizeof buf);
                if (got > 0) dev_input(&serial_link, buf, (size_t)got);
            } else {
                struct client *c = &clients[who[i]];
                got = recv(c->fd, buf, sizeof buf, 0);
                if (got <= 0) { close_client(c); continue; }
                if (c->close_at) continue;                       /* closing: input ignored */
                dev_input(&c->link, buf, (size_t)got);
                if (c->link.drop) {                              /* wrong password */
                    shutdown(c->fd, SHUT_WR);
                    c->close_at = now_ms() + 2000;
                }
            }
        }
        for (int i = 0; i < MAX_CLIENTS; i++)
            if (clients[i].fd >= 0 && clients[i].close_at && now_ms() > clients[i].close_at)
                close_client(&clients[i]);
    }

    if (serial) {                   /* remove the link if it is still ours */
        char target[64];
        ssize_t k = readlink(serial, target, sizeof target - 1);
        if (k > 0) {
            target[k] = 0;
            if (strcmp(target, pts) == 0) unlink(serial);
        }
    }
    return 0;
}
