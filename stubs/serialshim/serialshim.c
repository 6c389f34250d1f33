/*
 * Stand-in for serial hardware: an LD_PRELOAD shim that lets the modem-line ioctls
 * (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) succeed on a pseudo-terminal, which has no modem
 * lines. Mono's SerialPort sets DTR and RTS when it opens a port and fails when those calls fail,
 * so without this a pseudo-terminal (where the stand-in printer or scale listens) cannot be opened
 * as a serial port. Every other call, and these calls on any other device, go to the real ioctl.
 * On a pseudo-terminal the lines are kept per descriptor: the ones set are remembered, and DSR,
 * CTS and CD read as raised, as if a device were attached.
 *
 * Build: gcc -shared -fPIC -o libserialshim.so serialshim.c -ldl
 * Use:   LD_PRELOAD=/path/to/libserialshim.so mono program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

#define MAX_FDS 4096

static int lines[MAX_FDS];
static unsigned char known[MAX_FDS];

/* Pseudo-terminal slaves (/dev/pts/N) have the character-device majors 136 to 143. */
static int is_pty(int fd)
{
    struct stat st;
    if (fstat(fd, &st) != 0 || !S_ISCHR(st.st_mode)) return 0;
    return major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    int saved, *arg, result;

    va_start(ap, request);
    arg = va_arg(ap, int *);
    va_end(ap);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result != -1 || fd < 0 || fd >= MAX_FDS) return result;
    if (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC) return result;
    saved = errno;
    if (!is_pty(fd)) { errno = saved; return result; }

    if (!known[fd]) { lines[fd] = TIOCM_DSR | TIOCM_CTS | TIOCM_CAR; known[fd] = 1; }
    switch (request) {
    case TIOCMGET: *arg = lines[fd]; break;
    case TIOCMSET: lines[fd] = *arg; break;
    case TIOCMBIS: lines[fd] |= *arg; break;
    case TIOCMBIC: lines[fd] &= ~*arg; break;
    }
    return 0;
}
