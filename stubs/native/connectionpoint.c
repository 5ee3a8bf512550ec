/* Part of the stand-in scanner control (stubs/TwainControl.cs). A native control hands its
 * connection point out as a COM object, which the event provider releases with the last sink;
 * the managed stand-in's own would come back to the caller as the managed object itself. This
 * wraps it in a native COM object that forwards each IConnectionPoint call to it. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define E_NOINTERFACE ((int32_t) 0x80004002)

typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;
typedef int32_t (*Call)();
typedef struct { Call *vtbl; } Unknown;
typedef struct { Call *vtbl; int32_t refs; Unknown *inner; } Proxy;

static const GUID IID_IUnknown = { 0, 0, 0, { 0xc0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IConnectionPoint = { 0xb196b286, 0xbab4, 0x101a, { 0xb6, 0x9c, 0, 0xaa, 0, 0x34, 0x1d, 0x07 } };

static int32_t AddRef(Proxy *p) { return __sync_add_and_fetch(&p->refs, 1); }

static int32_t Release(Proxy *p)
{
    int32_t refs = __sync_sub_and_fetch(&p->refs, 1);
    if (refs == 0) {
        p->inner->vtbl[2](p->inner);
        free(p);
    }
    return refs;
}

static int32_t QueryInterface(Proxy *p, const GUID *iid, void **out)
{
    if (memcmp(iid, &IID_IUnknown, sizeof *iid) && memcmp(iid, &IID_IConnectionPoint, sizeof *iid)) {
        *out = NULL;
        return E_NOINTERFACE;
    }
    AddRef(p);
    *out = p;
    return 0;
}

/* IConnectionPoint's five methods, each handed on to the same slot of the wrapped object. */
static int32_t GetConnectionInterface(Proxy *p, void *iid) { return p->inner->vtbl[3](p->inner, iid); }
static int32_t GetConnectionPointContainer(Proxy *p, void **c) { return p->inner->vtbl[4](p->inner, c); }
static int32_t Advise(Proxy *p, void *sink, uint32_t *cookie) { return p->inner->vtbl[5](p->inner, sink, cookie); }
static int32_t Unadvise(Proxy *p, uint32_t cookie) { return p->inner->vtbl[6](p->inner, cookie); }
static int32_t EnumConnections(Proxy *p, void **e) { return p->inner->vtbl[7](p->inner, e); }

static Call vtbl[] = {
    (Call) QueryInterface, (Call) AddRef, (Call) Release, (Call) GetConnectionInterface,
    (Call) GetConnectionPointContainer, (Call) Advise, (Call) Unadvise, (Call) EnumConnections,
};

/* Takes over the caller's reference to inner, an IConnectionPoint; returns the proxy with one
 * reference. */
void *WrapConnectionPoint(Unknown *inner)
{
    Proxy *p = malloc(sizeof *p);
    p->vtbl = vtbl;
    p->refs = 1;
    p->inner = inner;
    return p;
}
