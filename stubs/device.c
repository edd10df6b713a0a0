/*
 * device.c - STAND-IN, not the real thing: a plain imitation of the RDS encoder's text
 * protocol (model 730 on USB, TCP, UDP and RS-232; model 720 over RS-232), written from what
 * the program in src/ sends and waits for (../../shared/device.md section 3). It keeps
 * what is written and answers it back; nothing is broadcast.
 *
 *   KEY=value        stored (a later value replaces the earlier one, first order kept)
 *   ??               every stored KEY=value, then RDS LEVEL=x.xxVpp
 *   REV              REV=x.yy
 *   RDSlevel=x.xx    sets the level, answers OK
 *   AF0=...          forgets AF1..AF25 (the program sends it before the AF list)
 *   SCHEDULE0=0      empties the schedule; SCHEDULE<n>=row stores row n
 *   SCHEDULE?        the rows, then SCHEDULE=<0|1>
 *   DST=0,0          empties the DST table; DST=start,end adds a row; DST? lists them
 *   NETPASS=p        network password of the next TCP connection ("" for none)
 *   SAVE             nothing to do; INIT: back to the start state
 *   HEADER=0         on the serial line: no replies until ESC
 * Lines end at CR or LF; NULs and blank lines are ignored; ESC drops the partial line.
 */
#define _DEFAULT_SOURCE
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#include "device.h"

#define KV_MAX    160
#define KEY_MAX   32
#define VAL_MAX   512
#define SCHED_MAX 64
#define DST_MAX   100
#define PASS_MAX  64

#define DEV_REV        "3.10"   /* answered to REV */
#define DEV_LEVEL      100      /* RDS level at start, in hundredths of a volt */

/* What the unit holds at start and after INIT (the values the program can read back). */
static const char *const defaults[] = {
    "PI=0000", "PS=        ", "PTY=0", "PTYN=", "TP=0", "TA=0", "TATIME=7", "MS=0", "DI=0",
    "USA=0", "DPS=", "DPSS=0", "TEXT=", "DRTS=0", "PARSE=0", "HEADER=1", "ECHO=0", "RDS=1",
    "CT=0", "DHCP=1", "SCHEDULE=0", "DELAY=0", NULL
};

static struct { char key[KEY_MAX]; char val[VAL_MAX]; } kv[KV_MAX];
static int nkv;
static char sched[SCHED_MAX + 1][VAL_MAX];      /* rows 1..SCHED_MAX, "" = none */
static char dst[DST_MAX][VAL_MAX];
static int ndst;
static int level;                               /* hundredths of a volt */
static char netpass[PASS_MAX];
static char factory_pass[PASS_MAX];

static void copy(char *to, const char *from, size_t size)
{
    size_t n = strlen(from);
    if (n >= size) n = size - 1;
    memcpy(to, from, n);
    to[n] = 0;
}

static int kv_find(const char *key)
{
    for (int i = 0; i < nkv; i++)
        if (strcmp(kv[i].key, key) == 0) return i;
    return -1;
}

static void kv_set(const char *key, const char *val)
{
    int i = kv_find(key);
    if (i < 0) {
        if (nkv == KV_MAX) return;
        i = nkv++;
        copy(kv[i].key, key, KEY_MAX);
    }
    copy(kv[i].val, val, VAL_MAX);
}

static void kv_del(const char *key)
{
    int i = kv_find(key);
    if (i < 0) return;
    memmove(&kv[i], &kv[i + 1], (size_t)(nkv - i - 1) * sizeof kv[0]);
    nkv--;
}

static void reset(void)
{
    nkv = 0;
    for (int i = 0; defaults[i]; i++) {
        char key[KEY_MAX];
        const char *eq = strchr(defaults[i], '=');
        size_t n = (size_t)(eq - defaults[i]);
        memcpy(key, defaults[i], n);
        key[n] = 0;
        kv_set(key, eq + 1);
    }
    memset(sched, 0, sizeof sched);
    ndst = 0;
    level = DEV_LEVEL;
    copy(netpass, factory_pass, PASS_MAX);
}

void dev_start(const char *pass)
{
    copy(factory_pass, pass ? pass : "", PASS_MAX);
    reset();
}

void dev_link_init(struct dev_link *l, int serial,
                   void (*out)(struct dev_link *, const char *, size_t), void *ctx)
{
    memset(l, 0, sizeof *l);
    l->serial = serial;
    l->out = out;
    l->ctx = ctx;
}

static void emit(struct dev_link *l, const char *s, size_t n)
{
    if (!l->quiet && l->out && n) l->out(l, s, n);
}

static void emits(struct dev_link *l, const char *s)
{
    emit(l, s, strlen(s));
}

int dev_link_ask_password(struct dev_link *l)
{
    if (!netpass[0]) return 0;
    l->need_pass = 1;
    emits(l, "PASSWORD:");
    return 1;
}

/* "1", "1.5", "1.50", "1,50": 0.00 to 9.99 in hundredths */
static int parse_level(const char *s, int *out)
{
    int whole = 0, frac = 0, nw = 0, nf = 0;
    while (isdigit((unsigned char)*s)) { whole = whole * 10 + (*s++ - '0'); nw++; }
    if (*s == '.' || *s == ',') {
        s++;
        while (isdigit((unsigned char)*s)) {
            if (nf < 2) frac = frac * 10 + (*s - '0');
            nf++;
            s++;
        }
    }
    while (*s == ' ') s++;
    if (*s || (nw == 0 && nf == 0) || nw > 1) return 0;
    if (nf == 1) frac *= 10;
    *out = whole * 100 + frac;
    return 1;
}

static void dump(struct dev_link *l)
{
    static char buf[KV_MAX * (KEY_MAX + VAL_MAX + 3) + 64];
    size_t n = 0;
    for (int i = 0; i < nkv; i++)
        n += (size_t)snprintf(buf + n, sizeof buf - n, "%s=%s\r\n", kv[i].key, kv[i].val);
    n += (size_t)snprintf(buf + n, sizeof buf - n, "RDS LEVEL=%d.%02dVpp\r\n", level / 100, level % 100);
    emit(l, buf, n);
}

static void list_rows(struct dev_link *l, int schedule)
{
    static char buf[(SCHED_MAX + DST_MAX) * (VAL_MAX + 16) + 64];
    size_t n = 0;
    if (schedule) {
        int i = kv_find("SCHEDULE");
        for (int r = 1; r <= SCHED_MAX; r++)
            if (sched[r][0])
                n += (size_t)snprintf(buf + n, sizeof buf - n, "SCHEDULE%d=%s\r\n", r, sched[r]);
        n += (size_t)snprintf(buf + n, sizeof buf - n, "SCHEDULE=%s\r\n", i < 0 ? "0" : kv[i].val);
    } else {
        for (int r = 0; r < ndst; r++)
            n += (size_t)snprintf(buf + n, sizeof buf - n, "DST=%s\r\n", dst[r]);
    }
    emit(l, buf, n);
}

static void command(struct dev_link *l, const char *s)
{
    if (strcmp(s, "??") == 0) dump(l);
    else if (strcmp(s, "REV") == 0) emits(l, "REV=" DEV_REV "\r\n");
    else if (strcmp(s, "SCHEDULE?") == 0) list_rows(l, 1);
    else if (strcmp(s, "DST?") == 0) list_rows(l, 0);
    else if (strcmp(s, "INIT") == 0) { reset(); l->quiet = 0; }
    /* SAVE: everything is kept anyway; anything else is not answered */
}

static void setting(struct dev_link *l, const char *key, const char *val)
{
    if (strcmp(key, "RDSlevel") == 0) {
        int v;
        if (parse_level(val, &v)) { level = v; emits(l, "OK\r\n"); }
    } else if (strcmp(key, "NETPASS") == 0) {
        copy(netpass, val, PASS_MAX);
    } else if (strcmp(key, "AF0") == 0) {
        char k[8];
        for (int i = 1; i <= 25; i++) { snprintf(k, sizeof k, "AF%d", i); kv_del(k); }
    } else if (strncmp(key, "SCHEDULE", 8) == 0 && key[8]) {
        int r = atoi(key + 8);
        if (r == 0) memset(sched, 0, sizeof sched);
        else if (r <= SCHED_MAX) copy(sched[r], val, VAL_MAX);
    } else if (strcmp(key, "DST") == 0 && strchr(val, ',')) {
        if (strcmp(val, "0,0") == 0) ndst = 0;
        else if (ndst < DST_MAX) copy(dst[ndst++], val, VAL_MAX);
    } else {
        kv_set(key, val);
        if (strcmp(key, "HEADER") == 0 && l->serial) l->quiet = strcmp(val, "0") == 0;
    }
}

static int good_key(const char *k, size_t n)
{
    if (n == 0 || n >= KEY_MAX) return 0;
    for (size_t i = 0; i < n; i++)
        if (!isalnum((unsigned char)k[i]) && k[i] != '_') return 0;
    /* SCHEDULE<n>: digits only after the word */
    if (n > 8 && strncmp(k, "SCHEDULE", 8) == 0)
        for (size_t i = 8; i < n; i++)
            if (!isdigit((unsigned char)k[i])) return 0;
    return 1;
}

static void handle_line(struct dev_link *l, char *s)
{
    if (l->need_pass) {
        if (strcmp(s, netpass) == 0) l->need_pass = 0;
        else { emits(l, "Wrong Password\r\n"); l->drop = 1; }
        return;
    }
    while (*s == ' ' || *s == '\t') s++;
    char *eq = strchr(s, '=');
    if (!eq) {
        size_t n = strlen(s);
        while (n && (s[n - 1] == ' ' || s[n - 1] == '\t')) s[--n] = 0;
        if (n) command(l, s);
        return;
    }
    if (!good_key(s, (size_t)(eq - s))) return;
    *eq = 0;
    setting(l, s, eq + 1);
}

static void end_line(struct dev_link *l)
{
    char s[DEV_LINE_MAX];
    memcpy(s, l->line, l->len);
    s[l->len] = 0;
    l->len = 0;
    handle_line(l, s);
}

void dev_input(struct dev_link *l, const void *buf, size_t n)
{
    const unsigned char *p = buf;
    for (size_t i = 0; i < n && !l->drop; i++) {
        unsigned char c = p[i];
        if (c == 0) continue;
        if (c == 0x1b) {                        /* ESC */
            l->len = 0;
            l->last_cr = 0;
            if (l->serial) l->quiet = 0;
            continue;
        }
        if (c == '\n' && l->last_cr) { l->last_cr = 0; continue; }
        l->last_cr = c == '\r';
        if (c == '\r' || c == '\n') end_line(l);
        else if (l->len < DEV_LINE_MAX - 1) l->line[l->len++] = (char)c;
    }
}

void dev_input_end(struct dev_link *l)
{
    if (l->len && !l->drop) end_line(l);
}
