/*
 * mpusbapi.c - STAND-IN, not the real thing: a plain imitation of Microchip's MPUSBAPI
 * USB driver DLL together with the RDS encoders attached to it (models 703, 720, 730),
 * written from the callers in src/usb_api/usb_interface.cs (../../shared/device.md
 * section 1). Built as mpusbapi.so; the program loads it for "MPUSBAPI.dll".
 *
 *   703, 720: 256 bytes of memory.  01 addr n data...  stores n bytes at addr;
 *             00 addr n  answers memory[addr..addr+n);  31 answers 'N' (normal mode);
 *             2D answers the firmware revision times ten; storing 1 at address 47
 *             is Factory Defaults (the memory goes back to its start state).
 *   730:      01 text... feeds the text device of device.c; 00 answers up to 64 bytes
 *             of its pending output; 31 answers 'N'.
 * The reply to a packet is decided when it is written and handed out by the next read.
 * A pipe opened for a model that is not attached fails every write, as a driver does.
 * State is per model, not per handle. RDS_USB_MODELS (e.g. "720 730"; default
 * "703 720 730") names the attached models.
 */
#define _DEFAULT_SOURCE
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#include "device.h"

#define EXPORT __attribute__((visibility("default")))

enum { M703, M720, M730, NMODELS, NONE = NMODELS };

static const struct { int number; const char *vid_pid; unsigned char rev10; } model[NMODELS] = {
    { 703, "vid_04d8&pid_fe44", 15 },   /* revision 1.5 */
    { 720, "vid_04d8&pid_fde9", 23 },   /* revision 2.3 */
    { 730, "vid_04d8&pid_fe43", 0 },    /* answers REV in text */
};

struct handle { int model; };
static struct handle handles[NMODELS + 1] = { { M703 }, { M720 }, { M730 }, { NONE } };

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int ready;
static int attached[NMODELS];
static unsigned char mem[2][256];               /* 703, 720 */
static unsigned char reply[NMODELS][256];
static uint32_t reply_len[NMODELS];
static unsigned char outq[16384];               /* 730 output not yet read */
static size_t outq_len;
static struct dev_link usb_link;

/* Start state of a memory model (also what Factory Defaults restores): all zero except
   the few bytes the program would otherwise read back as out-of-range values. */
static void mem_defaults(int m)
{
    memset(mem[m], 0, sizeof mem[m]);
    if (m == M703) {
        mem[m][2] = 1;                          /* DPSS, stored as index + 1 */
    } else {
        mem[m][3 + 11] = 7;                     /* TA time */
        mem[m][3 + 12] = 1;                     /* header: yes */
        mem[m][3 + 13] = 3;                     /* speed code 3 = 9600 baud */
        memset(&mem[m][52], ' ', 8);            /* PS: eight spaces */
    }
}

static void usb_out(struct dev_link *l, const char *s, size_t n)
{
    (void)l;
    if (n > sizeof outq - outq_len) n = sizeof outq - outq_len;
    memcpy(outq + outq_len, s, n);
    outq_len += n;
}

static void setup(void)
{
    const char *env = getenv("RDS_USB_MODELS");
    if (!env) env = "703 720 730";
    for (const char *p = env; *p;) {
        char *end;
        long v = strtol(p, &end, 10);
        if (end == p) { p++; continue; }
        for (int m = 0; m < NMODELS; m++)
            if (model[m].number == v) attached[m] = 1;
        p = end;
    }
    mem_defaults(M703);
    mem_defaults(M720);
    dev_start(NULL);
    dev_link_init(&usb_link, 0, usb_out, NULL);
    ready = 1;
}

static int find_model(const char *vid_pid)
{
    for (int m = 0; m < NMODELS; m++)
        if (vid_pid && strcasecmp(vid_pid, model[m].vid_pid) == 0) return m;
    return NONE;
}

static void packet(int m, const unsigned char *p, uint32_t n)
{
    reply_len[m] = 0;
    if (n == 0) return;
    if (p[0] == 0x31) {                         /* status: normal mode */
        reply[m][0] = 'N';
        reply_len[m] = 1;
        return;
    }
    if (m == M730) {
        if (p[0] == 1) {
            dev_input(&usb_link, p + 1, n - 1);
        } else if (p[0] == 0) {
            size_t k = outq_len < 64 ? outq_len : 64;
            memcpy(reply[m], outq, k);
            memmove(outq, outq + k, outq_len - k);
            outq_len -= k;
            reply_len[m] = (uint32_t)k;
        }
        return;
    }
    unsigned addr = n > 1 ? p[1] : 0, cnt = n > 2 ? p[2] : 0;
    if (addr + cnt > 256) cnt = 256 - addr;
    if (p[0] == 1) {                            /* store */
        if (cnt > (n > 3 ? n - 3 : 0)) cnt = n > 3 ? n - 3 : 0;
        memcpy(&mem[m][addr], p + 3, cnt);
        if (addr <= 47 && 47 < addr + cnt && mem[m][47] == 1) mem_defaults(m);
    } else if (p[0] == 0) {                     /* fetch */
        memcpy(reply[m], &mem[m][addr], cnt);
        reply_len[m] = cnt;
    } else if (p[0] == 0x2D) {                  /* firmware revision x 10 */
        reply[m][0] = model[m].rev10;
        reply_len[m] = 1;
    }
}

EXPORT uint32_t _MPUSBGetDLLVersion(void)
{
    return 0x0103;
}

EXPORT uint32_t _MPUSBGetDeviceCount(const char *vid_pid)
{
    pthread_mutex_lock(&lock);
    if (!ready) setup();
    int m = find_model(vid_pid);
    uint32_t r = m != NONE && attached[m];
    pthread_mutex_unlock(&lock);
    return r;
}

EXPORT void *_MPUSBOpen(uint32_t instance, const char *vid_pid, const char *ep,
                        uint32_t dir, uint32_t reserved)
{
    (void)instance; (void)ep; (void)dir; (void)reserved;
    pthread_mutex_lock(&lock);
    if (!ready) setup();
    int m = find_model(vid_pid);
    if (!vid_pid)                               /* none named: the first attached model */
        for (m = 0; m < NMODELS && !attached[m]; m++) {}
    if (m != NONE && !attached[m]) m = NONE;    /* not attached: a pipe to nothing */
    pthread_mutex_unlock(&lock);
    return &handles[m];
}

EXPORT int32_t _MPUSBClose(void *handle)
{
    (void)handle;
    return 1;
}

EXPORT uint32_t _MPUSBWrite(void *handle, void *data, uint32_t len, uint32_t *written,
                            uint32_t ms)
{
    (void)ms;
    struct handle *h = handle;
    pthread_mutex_lock(&lock);
    if (!ready) setup();
    int ok = h && h->model != NONE;             /* a pipe to nothing: the write fails */
    if (ok) packet(h->model, data, len);
    pthread_mutex_unlock(&lock);
    if (written) *written = ok ? len : 0;
    return ok;
}

EXPORT uint32_t _MPUSBRead(void *handle, void *data, uint32_t len, uint32_t *got, uint32_t ms)
{
    (void)ms;
    struct handle *h = handle;
    uint32_t n = 0;
    pthread_mutex_lock(&lock);
    if (h && h->model != NONE) {
        n = reply_len[h->model] < len ? reply_len[h->model] : len;
        memcpy(data, reply[h->model], n);
        reply_len[h->model] = 0;
    }
    pthread_mutex_unlock(&lock);
    if (got) *got = n;
    return 1;
}

EXPORT uint32_t _MPUSBReadInt(void *handle, void *data, uint32_t len, uint32_t *got,
                              uint32_t ms)
{
    return _MPUSBRead(handle, data, len, got, ms);
}
