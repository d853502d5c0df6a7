/*
 * Stand-in for a real serial adapter's modem-control lines, for Mono's SerialPort on a
 * pseudo-terminal (the simulated drive stubs/DriveSim links a pty as /dev/ttyUSB<n>).
 * Mono's native serial code (libMonoPosixHelper) reads and sets DTR/RTS with the modem-control
 * ioctls, which a pty refuses, so SerialPort.Open throws. Preloaded, this forwards every ioctl to
 * the real one and, only when a modem-control request fails with ENOTTY/EINVAL, makes it succeed
 * (TIOCMGET reports DTR, RTS, CTS, DSR and CD up). Real serial devices are not affected.
 *
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl   (or: make)
 * Use:   LD_PRELOAD=/path/to/ptyshim.so mono program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && (errno == ENOTTY || errno == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = 0;
        return 0;
    }
    return rc;
}
