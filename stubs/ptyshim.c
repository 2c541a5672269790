/*
 * Stand-in for the modem lines that a pseudo-terminal lacks (not part of the program).
 *
 * Mono's SerialPort.Open() sets DTR and RTS with the ioctls TIOCMGET, TIOCMBIS and TIOCMBIC,
 * which a pseudo-terminal refuses with ENOTTY. Preloaded with LD_PRELOAD, this answers just
 * those three calls, and only when the real call failed with ENOTTY, as a line with no signals
 * set, so the program can open the board stand-in (stubs/board.py). A real serial port never
 * reaches it.
 *
 *     gcc -shared -fPIC -o ptyshim.so stubs/ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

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
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
