/*
 * Stand-in for advapi32.dll, the Windows security library, which this machine does not have.
 * Mono loads it as libadvapi32.so for brilaRio's [DllImport("advapi32.dll")] calls.
 *
 * It grants nothing on this machine: it hands out a dummy token, gives a LUID for the privilege
 * name asked and pretends to enable it. Each call is recorded as one line, e.g.
 *   advapi32: LookupPrivilegeValue(host=(null), name=SeShutdownPrivilege) -> luid=946337961
 * on stderr and appended to winapi.log in the current folder, and reports success.
 */
#include <stdint.h>
#define RECORD_LIB "advapi32"
#include "winapi_log.h"
#include <string.h>

int OpenProcessToken(void *process, int access, void **token)
{
    if (token) *token = (void *)(intptr_t)0x7A0; /* dummy, non-null */
    record("OpenProcessToken(process=%p, access=0x%x) -> token=%p", process, access,
           token ? *token : NULL);
    return 1;
}

/* The LUID given for a name is worked out from its letters, so one name always gets the same. */
int LookupPrivilegeValue(const char *host, const char *name, int64_t *luid)
{
    int64_t v = 0;
    for (const char *c = name ? name : ""; *c; c++) v = (v * 31 + (unsigned char)*c) & 0x7FFFFFFF;
    if (luid) *luid = v;
    record("LookupPrivilegeValue(host=%s, name=%s) -> luid=%lld", host ? host : "(null)",
           name ? name : "(null)", (long long)v);
    return 1;
}

/* newState is TOKEN_PRIVILEGES with one entry, packed: int32 Count, int64 Luid, int32 Attr. */
int AdjustTokenPrivileges(void *token, int disableAll, const void *newState, int len,
                          void *prev, void *retLen)
{
    int32_t count = 0, attr = 0;
    int64_t luid = 0;
    if (newState) {
        memcpy(&count, (const char *)newState, 4);
        memcpy(&luid, (const char *)newState + 4, 8);
        memcpy(&attr, (const char *)newState + 12, 4);
    }
    record("AdjustTokenPrivileges(token=%p, disableAll=%d, count=%d, luid=%lld, attr=0x%x, len=%d, prev=%p, retLen=%p)",
           token, disableAll, count, (long long)luid, attr, len, prev, retLen);
    return 1;
}
