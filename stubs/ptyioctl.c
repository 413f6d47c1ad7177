/*
 * Stand-in for a serial port's modem lines and parity (part of the module stand-in, see README).
 * Mono's SerialPort reads and sets the modem lines (RTS, DTR, CTS, DSR) with ioctl; a pseudo-terminal
 * has none and refuses with ENOTTY. Preloaded (LD_PRELOAD), this library lets those calls succeed:
 * set lines are taken, and the lines read are all up.
 * A pseudo-terminal also drops the parity bit of c_cflag, and glibc then refuses the setting.
 * Here the parity set is kept in two input flags that are of no effect on a raw pseudo-terminal
 * (INPCK: parity, IMAXBEL: odd), where the module stand-in reads it, and is read back as it was set.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

#define MARK_PARITY INPCK
#define MARK_ODD IMAXBEL

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result < 0 && (errno == ENOTTY || errno == EINVAL) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = 0;
        return 0;
    }
    return result;
}

int tcsetattr(int fd, int action, const struct termios *t)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    struct termios copy = *t;
    copy.c_iflag &= ~(MARK_PARITY | MARK_ODD);
    copy.c_cflag &= ~(PARENB | PARODD);
    if (t->c_cflag & PARENB)
        copy.c_iflag |= MARK_PARITY | ((t->c_cflag & PARODD) ? MARK_ODD : 0);
    return real_tcsetattr(fd, action, &copy);
}

int tcgetattr(int fd, struct termios *t)
{
    static int (*real_tcgetattr)(int, struct termios *);
    if (!real_tcgetattr)
        real_tcgetattr = (int (*)(int, struct termios *))dlsym(RTLD_NEXT, "tcgetattr");
    int result = real_tcgetattr(fd, t);
    if (result == 0 && (t->c_iflag & MARK_PARITY)) {
        t->c_cflag |= PARENB | ((t->c_iflag & MARK_ODD) ? PARODD : 0);
        t->c_iflag &= ~(MARK_PARITY | MARK_ODD);
    }
    return result;
}
