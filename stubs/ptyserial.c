/*
 * Stand-in wiring, not part of the program: an LD_PRELOAD library that lets Mono's
 * SerialPort open a pseudo-terminal. A pseudo-terminal refuses the modem-control ioctls
 * (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) that SerialPort.Open and its DTR/RTS setters
 * use; here they are answered as a real UART would, from a per-process line state.
 * Build: gcc -shared -fPIC -o ptyserial.so ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL)) {
        switch (request) {
        case TIOCMGET:
            *(int *)arg = modem_lines;
            return 0;
        case TIOCMSET:
            modem_lines = *(int *)arg;
            return 0;
        case TIOCMBIS:
            modem_lines |= *(int *)arg;
            return 0;
        case TIOCMBIC:
            modem_lines &= ~*(int *)arg;
            return 0;
        }
    }
    return result;
}
