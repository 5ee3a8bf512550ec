/* Stand-in for the Kernel32 members that nsoftware.Sys.Internal.Private calls (LocalAlloc,
 * LocalFree, GetLastError, QueryPerformanceCounter/Frequency, FormatMessage), for Mono on Linux.
 * The callers are written for a 32-bit process: they turn pointers into 32-bit ints, so every
 * block is mapped below 2 GiB. */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <time.h>

#define LOW_START 0x10000000UL
#define LOW_END 0x7fff0000UL
#define FORMAT_MESSAGE_ALLOCATE_BUFFER 0x0100
#define ERROR_INVALID_HANDLE 6
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_MR_MID_NOT_FOUND 317

static __thread int last_error;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static uintptr_t next_hint = LOW_START;

/* Each live block: its address and mapped length. */
struct block { uintptr_t addr; size_t len; struct block *next; };
static struct block *blocks;

int GetLastError(void) { return last_error; }

void *LocalAlloc(int flags, int bytes)
{
    (void) flags; /* blocks are always fixed and zero-filled */
    size_t page = 4096, len = ((size_t) (bytes > 0 ? bytes : 1) + page - 1) / page * page;
    void *p = MAP_FAILED;
    pthread_mutex_lock(&lock);
    for (int wrapped = 0; p == MAP_FAILED && wrapped < 2;) {
        if (next_hint + len > LOW_END) { next_hint = LOW_START; wrapped++; continue; }
        p = mmap((void *) next_hint, len, PROT_READ | PROT_WRITE,
                 MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (p != MAP_FAILED && (uintptr_t) p != next_hint) { munmap(p, len); p = MAP_FAILED; }
        next_hint += len;
    }
    struct block *b = p == MAP_FAILED ? NULL : malloc(sizeof *b);
    if (b) { b->addr = (uintptr_t) p; b->len = len; b->next = blocks; blocks = b; }
    pthread_mutex_unlock(&lock);
    if (!b) { last_error = ERROR_NOT_ENOUGH_MEMORY; return NULL; }
    return p;
}

/* NULL on success; the handle itself when it is no block of LocalAlloc's. */
void *LocalFree(void *mem)
{
    pthread_mutex_lock(&lock);
    struct block **at = &blocks;
    while (*at && (*at)->addr != (uintptr_t) mem) at = &(*at)->next;
    struct block *b = *at;
    if (b) *at = b->next;
    pthread_mutex_unlock(&lock);
    if (!b) { last_error = ERROR_INVALID_HANDLE; return mem; }
    munmap(mem, b->len);
    free(b);
    return NULL;
}

int QueryPerformanceFrequency(int64_t *frequency) { *frequency = 1000000000LL; return 1; }

int QueryPerformanceCounter(int64_t *count)
{
    struct timespec ts;
    if (clock_gettime(CLOCK_MONOTONIC, &ts) != 0) return 0;
    *count = (int64_t) ts.tv_sec * 1000000000LL + ts.tv_nsec;
    return 1;
}

/* The texts of the codes that these stand-ins return. */
static const struct { int code; const char *text; } messages[] = {
    { 0, "The operation completed successfully." },
    { 6, "The handle is invalid." },
    { 8, "Not enough memory resources are available to process this command." },
    { 67, "The network name cannot be found." },
    { 87, "The parameter is incorrect." },
    { 111, "The file name is too long." },
    { 122, "The data area passed to a system call is too small." },
};

/* Only FORMAT_MESSAGE_ALLOCATE_BUFFER with system messages is served: the text is allocated
 * with malloc, which the caller's marshaller frees, and its pointer is stored through buffer. */
int FormatMessage(int flags, void *source, int id, int language, char **buffer, int size, void *args)
{
    (void) source; (void) language; (void) size; (void) args;
    for (size_t i = 0; i < sizeof messages / sizeof *messages; i++) {
        if (messages[i].code != id) continue;
        if (!(flags & FORMAT_MESSAGE_ALLOCATE_BUFFER)) break;
        *buffer = strdup(messages[i].text);
        return (int) strlen(*buffer);
    }
    last_error = ERROR_MR_MID_NOT_FOUND;
    return 0;
}
