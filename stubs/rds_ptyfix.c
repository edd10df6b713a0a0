/*
 * rds_ptyfix.c - part of the STAND-IN for the RDS encoder's RS-232 line, not the real
 * thing: an LD_PRELOAD library that lets Mono's SerialPort open the pseudo-terminal of
 * rds_device as if it were a serial port with modem lines.
 *
 * Mono's libMonoPosixHelper (set_signal, get_signals, and set_attributes for an unusual
 * baud rate) calls ioctl with TIOCMGET/TIOCMSET (and TIOCGSERIAL/TIOCSSERIAL), which a
 * pseudo-terminal refuses ("Inappropriate ioctl for device"), so SerialPort.Open throws.
 * Here those calls, when the real ioctl refuses them on a pseudo-terminal slave, succeed
 * against a remembered modem-line state. Every other call goes to the real ioctl.
 *
 *   LD_PRELOAD=/path/to/stubs/rds_ptyfix.so mono WindowsApplication3.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <linux/serial.h>

static int modem = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;

static int is_pty(int fd)
{
    struct stat st;
    /* Unix98 pseudo-terminal slaves (/dev/pts/N) have majors 136..143 */
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) &&
           major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    void *arg;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int saved = errno;
    int r = real(fd, request, arg);
    if (r >= 0 || (errno != ENOTTY && errno != EINVAL) || !is_pty(fd)) return r;

    switch (request) {
    case TIOCMGET: *(int *)arg = modem; break;
    case TIOCMSET: modem = *(int *)arg; break;
    case TIOCMBIS: modem |= *(int *)arg; break;
    case TIOCMBIC: modem &= ~*(int *)arg; break;
    case TIOCGSERIAL:
        memset(arg, 0, sizeof(struct serial_struct));
        ((struct serial_struct *)arg)->baud_base = 115200;
        break;
    case TIOCSSERIAL: break;
    default: return r;          /* errno is still the real one */
    }
    errno = saved;
    return 0;
}
