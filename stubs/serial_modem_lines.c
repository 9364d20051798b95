/* Stand-in for the modem-control lines (DTR, RTS, ...) of a real serial line, for the
 * pseudo-terminal pair (socat) that plays a serial device in the tests. It is a stand-in: no
 * line is behind it. Since Linux 5.13 a pseudo-terminal answers the modem-line ioctls with
 * ENOTTY, and Debian's Mono 6.8 SerialPort.Open sets DTR and RTS and fails on that. Loaded with
 * LD_PRELOAD, this answers those ioctls on such a device as a line with all lines low; every
 * other call goes through unchanged.
 *   gcc -shared -fPIC -o serial_modem_lines.so stubs/serial_modem_lines.c -ldl
 *   LD_PRELOAD=$PWD/serial_modem_lines.so xvfb-run -a dotnet test MiviVia.slnx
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

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
