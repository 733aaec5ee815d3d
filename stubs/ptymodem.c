/* Stand-in for a serial line's modem lines, for tests only: loaded with LD_PRELOAD, it lets the
 * TIOCMGET and TIOCMSET ioctls succeed on a device that refuses them with ENOTTY (a
 * pseudo-terminal, which has no DTR or RTS), so that Mono's SerialPort can open it. Every other
 * call passes through unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *argument = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
    {
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    }
    int result = real_ioctl(fd, request, argument);
    if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET))
    {
        /* No modem line is raised on a line that has none. */
        if (request == TIOCMGET)
        {
            *(int *)argument = 0;
        }
        return 0;
    }
    return result;
}
