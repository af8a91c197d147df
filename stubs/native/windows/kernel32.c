/* Stand-in for kernel32's file mapping (OpenFileMapping, CreateFileMapping, MapViewOfFile, UnmapViewOfFile,
   CloseHandle) as the sync add-ins call it: a named mapping is a POSIX shared memory object, so processes
   opening the same name share its bytes. */
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <unistd.h>

/* The object begins with a header page holding the mapping's size and how many handles and views are open;
   the last one closed removes the name, as Windows drops a mapping nobody holds. */
#define HDR 4096
typedef struct { uint32_t size; int32_t refs; } header;
typedef struct { int fd; char name[260]; } mapping;
typedef struct view { char *base; size_t len; char name[260]; struct view *next; } view;
static view *views;
/* Handles are places in this table (4, 8, ...), so a handle already closed is refused, as Windows does. */
#define HANDLES 64
static mapping *handles[HANDLES];

static mapping *lookup(void *h)
{
    uintptr_t i = (uintptr_t)h / 4 - 1;
    return (uintptr_t)h % 4 == 0 && i < HANDLES ? handles[i] : NULL;
}

static void shm_name(char *out, const char *name) { snprintf(out, 260, "/%s", name); }

static void release(int fd, header *h, const char *name)
{
    flock(fd, LOCK_EX);
    if (--h->refs <= 0) shm_unlink(name);
    flock(fd, LOCK_UN);
}

static void *open_mapping(const char *lpName, int create, uint32_t size)
{
    uintptr_t slot = 0;
    while (slot < HANDLES && handles[slot] != NULL) slot++;
    if (slot == HANDLES) return NULL;
    mapping *m = calloc(1, sizeof(mapping));
    shm_name(m->name, lpName);
    m->fd = shm_open(m->name, O_RDWR | (create ? O_CREAT : 0), 0666);
    if (m->fd < 0) { free(m); return NULL; }
    flock(m->fd, LOCK_EX);
    struct stat st;
    fstat(m->fd, &st);
    if (st.st_size == 0) {
        if (!create) { flock(m->fd, LOCK_UN); close(m->fd); free(m); return NULL; }
        ftruncate(m->fd, HDR + size);
    }
    header *h = mmap(NULL, HDR, PROT_READ | PROT_WRITE, MAP_SHARED, m->fd, 0);
    if (st.st_size == 0) h->size = size;
    h->refs++;
    munmap(h, HDR);
    flock(m->fd, LOCK_UN);
    handles[slot] = m;
    return (void *)((slot + 1) * 4);
}

void *OpenFileMapping(uint32_t dwDesiredAccess, int bInheritHandle, const char *lpName)
{
    return open_mapping(lpName, 0, 0);
}

void *CreateFileMapping(void *hFile, void *lpAttributes, uint32_t flProtect, uint32_t dwMaximumSizeHigh,
                        uint32_t dwMaximumSizeLow, const char *lpName)
{
    return open_mapping(lpName, 1, dwMaximumSizeLow);
}

void *MapViewOfFile(void *hFileMappingObject, uint32_t dwDesiredAccess, uint32_t dwFileOffsetHigh,
                    uint32_t dwFileOffsetLow, size_t dwNumberOfBytesToMap)
{
    mapping *m = lookup(hFileMappingObject);
    if (m == NULL) return NULL;
    flock(m->fd, LOCK_EX);
    header *h = mmap(NULL, HDR, PROT_READ | PROT_WRITE, MAP_SHARED, m->fd, 0);
    size_t len = HDR + h->size;
    h->refs++;
    munmap(h, HDR);
    flock(m->fd, LOCK_UN);
    view *v = calloc(1, sizeof(view));
    v->base = mmap(NULL, len, PROT_READ | PROT_WRITE, MAP_SHARED, m->fd, 0);
    v->len = len;
    strcpy(v->name, m->name);
    v->next = views;
    views = v;
    return v->base + HDR + dwFileOffsetLow;
}

int UnmapViewOfFile(void *lpBaseAddress)
{
    for (view **p = &views; *p; p = &(*p)->next) {
        view *v = *p;
        if ((char *)lpBaseAddress < v->base + HDR || (char *)lpBaseAddress >= v->base + v->len) continue;
        int fd = shm_open(v->name, O_RDWR, 0);
        if (fd >= 0) { release(fd, (header *)v->base, v->name); close(fd); }
        munmap(v->base, v->len);
        *p = v->next;
        free(v);
        return 1;
    }
    return 0;
}

int CloseHandle(void *hObject)
{
    mapping *m = lookup(hObject);
    if (m == NULL) return 0;
    handles[(uintptr_t)hObject / 4 - 1] = NULL;
    header *h = mmap(NULL, HDR, PROT_READ | PROT_WRITE, MAP_SHARED, m->fd, 0);
    release(m->fd, h, m->name);
    munmap(h, HDR);
    close(m->fd);
    free(m);
    return 1;
}
