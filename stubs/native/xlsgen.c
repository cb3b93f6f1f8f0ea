/* Stand-in for the native xlsgen.dll export Start (ExcelHelper.Initialize): returns an engine object that only
   carries IUnknown (QueryInterface / AddRef / Release), answering for IUnknown and the stand-in IXlsEngine interface. */
#include <stdint.h>
#include <string.h>

typedef struct engine { void **vtbl; uint32_t refs; } engine;

static const uint8_t iid_unknown[16] = { 0, 0, 0, 0, 0, 0, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46 };
/* {5E1A7C2B-3D94-4F60-9B28-71C4D0E6A913}, the Guid of the stand-in Interop.xlsgen.IXlsEngine */
static const uint8_t iid_engine[16] = { 0x2B, 0x7C, 0x1A, 0x5E, 0x94, 0x3D, 0x60, 0x4F, 0x9B, 0x28, 0x71, 0xC4, 0xD0, 0xE6, 0xA9, 0x13 };

static uint32_t add_ref(engine *e) { return ++e->refs; }
static uint32_t release(engine *e) { return e->refs > 1 ? --e->refs : 1; }
static int32_t query_interface(engine *e, const uint8_t *iid, void **out)
{
    if (memcmp(iid, iid_unknown, 16) && memcmp(iid, iid_engine, 16)) { *out = 0; return (int32_t)0x80004002; /* E_NOINTERFACE */ }
    *out = e;
    add_ref(e);
    return 0;
}

static void *vtbl[3] = { (void *)query_interface, (void *)add_ref, (void *)release };
static engine the_engine = { vtbl, 1 };

void *Start(void)
{
    add_ref(&the_engine);
    return &the_engine;
}
