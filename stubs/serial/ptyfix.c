/* Stand-in for a serial cable's line settings. A pseudo-terminal has no DTR or RTS lines, no
 * parity and only 8-bit characters: the kernel answers the modem-line ioctls with ENOTTY, and
 * glibc's tcsetattr refuses 7 bits with odd parity with EINVAL, so Mono's SerialPort cannot open
 * it as a meter's port. Loaded with LD_PRELOAD (see ./run), this answers the modem-line calls
 * with success and no lines set, and sets what a pseudo-terminal has of a refused termios. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}

int tcsetattr(int fd, int actions, const struct termios *settings)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    struct termios plain;
    int result;

    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    result = real_tcsetattr(fd, actions, settings);
    if (result == -1 && errno == EINVAL)
    {
        plain = *settings;
        plain.c_cflag = (plain.c_cflag & ~(CSIZE | PARENB)) | CS8;
        result = real_tcsetattr(fd, actions, &plain);
    }
    return result;
}
