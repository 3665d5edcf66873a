/*
 * Stand-in piece for the serial devices: an LD_PRELOAD library that lets Mono's SerialPort open a
 * pseudo-terminal. A pty has no modem lines, so the modem-line ioctls answer ENOTTY and Open()
 * fails; here those four answer success instead (TIOCMGET reports no line set). Every other call,
 * and every other outcome, is the real ioctl's. Built on the machine by stubs/stage.sh.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);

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
