/*
 * Stand-in for the licence-code decoder library (lsdcod64.dll) that 051_SentinelRMSDecode loads
 * through DllImport. The real library can't be had here, so this one decodes nothing: it hands
 * out session handles, keeps each handle's last error message, and refuses every licence code
 * and every revocation ticket it is given. It never writes a decoded record.
 *
 * Build: make (gives lsdcod64.dll, a shared library under the name the wrapper imports).
 */
#include <stdio.h>
#include <string.h>

#define MAX_HANDLES 64

#define STATUS_OK 0
#define STATUS_BAD_HANDLE 1
#define STATUS_REFUSED 2

static int used[MAX_HANDLES];
static char messages[MAX_HANDLES][256];

static int valid(int handle)
{
    return handle > 0 && handle < MAX_HANDLES && used[handle];
}

unsigned int VLScgInitialize(int *handle)
{
    for (int i = 1; i < MAX_HANDLES; i++)
    {
        if (!used[i])
        {
            used[i] = 1;
            messages[i][0] = '\0';
            *handle = i;
            return STATUS_OK;
        }
    }
    return STATUS_BAD_HANDLE;
}

unsigned int VLScgCleanup(int *handle)
{
    if (!valid(*handle))
        return STATUS_BAD_HANDLE;
    used[*handle] = 0;
    return STATUS_OK;
}

/* Nothing was decoded, so there is nothing to reset; the caller's record is left as it is. */
unsigned int VLScgReset(int handle, void *code)
{
    (void)code;
    return valid(handle) ? STATUS_OK : STATUS_BAD_HANDLE;
}

unsigned int VLScgDecodeLicenseExt(int handle, const char *license, char *lic_string, int *lic_string_length, void *code)
{
    (void)lic_string; (void)lic_string_length; (void)code;
    if (!valid(handle))
        return STATUS_BAD_HANDLE;
    snprintf(messages[handle], sizeof messages[handle],
             "Error[%d]: licence code refused (%.32s): no licence decoder is available", STATUS_REFUSED,
             license ? license : "");
    return STATUS_REFUSED;
}

unsigned int VLScgGetErrorMessage(int handle, char *buffer, int size)
{
    if (!valid(handle))
        return STATUS_BAD_HANDLE;
    if (size > 0)
    {
        strncpy(buffer, messages[handle], (size_t)size - 1);
        buffer[size - 1] = '\0';
    }
    return STATUS_OK;
}

unsigned int VLScgDecodeLicenseRevocationTicket(const char *ticket, int ticket_size, const char *secret, int secret_length, void *info)
{
    (void)ticket; (void)ticket_size; (void)secret; (void)secret_length; (void)info;
    return STATUS_REFUSED;
}

unsigned int VLScgDecodeLicenseRevocationTicketExt(const char *ticket_old, int ticket_old_size, unsigned char *ticket, unsigned int ticket_size,
                                                   const char *secret, int secret_length, void *info_old, void *info,
                                                   unsigned int *ticket_size_used, unsigned int *unused)
{
    (void)ticket_old; (void)ticket_old_size; (void)ticket; (void)ticket_size; (void)secret; (void)secret_length;
    (void)info_old; (void)info; (void)ticket_size_used; (void)unused;
    return STATUS_REFUSED;
}
