/*
 * Stand-in for the modem lines of a real serial adapter: an LD_PRELOAD library for the board stand-in.
 *
 * Mono's System.IO.Ports.SerialPort sets and reads the modem-control lines (DTR, RTS, CTS, DSR, CD, RI)
 * and the break state with ioctl() when it opens a port. A pseudo-terminal (the /dev/ttyUSB* link that
 * socat makes for stubs/board/board.py) has no modem lines, so those ioctls fail with ENOTTY/EINVAL
 * and SerialPort.Open throws "Inappropriate ioctl for device". This library wraps ioctl(): when one
 * of the modem-line/serial-info requests fails with ENOTTY or EINVAL it reports success instead
 * (TIOCMGET answers "DSR, CTS and CD up"). Every other call, and every call that succeeds, is passed
 * through unchanged.
 *
 * Build: gcc -shared -fPIC -o stubs/ttyshim/libttyshim.so stubs/ttyshim/ttyshim.c -ldl
 * Use:   LD_PRELOAD=$PWD/stubs/ttyshim/libttyshim.so mono ADUX1020Tool.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl = 0;
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");

    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && (errno == ENOTTY || errno == EINVAL))
    {
        switch (request)
        {
        case TIOCMGET:
            if (arg)
                *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
            errno = 0;
            return 0;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
        case TIOCSBRK:
        case TIOCCBRK:
        case TIOCGSERIAL:
        case TIOCSSERIAL:
            errno = 0;
            return 0;
        }
    }
    return ret;
}
