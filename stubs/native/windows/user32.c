/* Stand-in for user32's RegisterWindowMessage, SetForegroundWindow, GetForegroundWindow and
   GetWindowThreadProcessId: one desktop record in POSIX shared memory says which window, of which process,
   is in front and holds the registered message names, so every process sees the same. */
#define _GNU_SOURCE
#include <fcntl.h>
#include <stdint.h>
#include <sys/file.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <unistd.h>

#define NAMES 256
typedef struct { uint64_t hwnd; uint32_t pid, tid, count; uint16_t names[NAMES][128]; } desktop;
static desktop *d;
static int fd = -1;

static desktop *open_desktop(void)
{
    if (d == NULL) {
        fd = shm_open("/user32_desktop", O_RDWR | O_CREAT, 0666);
        struct stat st;
        flock(fd, LOCK_EX);
        fstat(fd, &st);
        if (st.st_size < (off_t)sizeof(desktop)) ftruncate(fd, sizeof(desktop));
        flock(fd, LOCK_UN);
        d = mmap(NULL, sizeof(desktop), PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
    }
    return d;
}

static uint16_t upper(uint16_t c) { return c >= 'a' && c <= 'z' ? c - 32 : c; }

/* Names are compared without case, as Windows does; the id is 0xC000 plus the name's place in the table.
   The caller marshals the name as UTF-16 (CharSet.Unicode). */
uint32_t RegisterWindowMessage(const uint16_t *lpString)
{
    desktop *k = open_desktop();
    uint32_t i, j, id = 0;
    flock(fd, LOCK_EX);
    for (i = 0; i < k->count && !id; i++) {
        for (j = 0; j < 127 && lpString[j] && upper(lpString[j]) == upper(k->names[i][j]); j++) ;
        if (upper(lpString[j]) == upper(k->names[i][j])) id = 0xC000 + i;
    }
    if (!id && k->count < NAMES) {
        for (j = 0; j < 127 && lpString[j]; j++) k->names[k->count][j] = lpString[j];
        id = 0xC000 + k->count++;
    }
    flock(fd, LOCK_UN);
    return id;
}

int SetForegroundWindow(void *hWnd)
{
    desktop *k = open_desktop();
    flock(fd, LOCK_EX);
    k->hwnd = (uint64_t)(uintptr_t)hWnd;
    k->pid = getpid();
    k->tid = gettid();
    flock(fd, LOCK_UN);
    return 1;
}

void *GetForegroundWindow(void)
{
    return (void *)(uintptr_t)open_desktop()->hwnd;
}

uint32_t GetWindowThreadProcessId(void *hWnd, uint32_t *lpdwProcessId)
{
    desktop *k = open_desktop();
    int known = hWnd != NULL && (uint64_t)(uintptr_t)hWnd == k->hwnd;
    if (lpdwProcessId) *lpdwProcessId = known ? k->pid : 0;
    return known ? k->tid : 0;
}
