/*
 * Stand-in for DataEncryptInterface, the device protocol's encryption library that
 * TalraRo.Devices.Nvr6kClient.Native.DataEncrypt declares. It passes data through: nothing is
 * encrypted or decrypted, and a received message comes back without its ECMS_PACKCMD header.
 * The managed side carries binary data in strings of one character per byte; on Linux they arrive
 * here as UTF-8, so each character is turned back into its byte.
 */
#include <stdbool.h>
#include <stdlib.h>
#include <string.h>

#define ECMS_PACKCMD_SIZE 16 /* Marshal.SizeOf(ECMS_PACKCMD) */

static int next_handle = 1;

/* Each character of the one-char-per-byte string back to its byte. */
static unsigned to_bytes(const unsigned char *in, unsigned chars, unsigned char *out)
{
    unsigned n;
    for (n = 0; n < chars; n++) {
        if (*in >= 0xc0) {
            out[n] = (unsigned char)(((in[0] & 0x1f) << 6) | (in[1] & 0x3f));
            in += 2;
        } else
            out[n] = *in++;
    }
    return n;
}

int Data_Encrypt_Init(void *device_type)
{
    return __sync_fetch_and_add(&next_handle, 1);
}

/* A pass-through session holds nothing: there is nothing to free or to set up at login. */
void Data_Encrypt_UnInit(int handle) {}
void Data_Encrypt_BeforeLogin(int handle, void **login) {}
void Data_Encrypt_LoginSuccess(int handle, void *login_info) {}
void Data_Encrypt_SendURL(int handle, void *config_info) {}

/* The message goes out as it came in; *out holds room for 2 * *out_len bytes. */
bool Data_Encrypt_SendData(int handle, const char *xml, unsigned real_len, char **out, unsigned *out_len)
{
    size_t len = strlen(xml);
    if (len > 2 * (size_t)*out_len)
        len = 2 * (size_t)*out_len;
    memcpy(*out, xml, len);
    *out_len = (unsigned)len;
    return true;
}

/* The data of a received message, without its header; *out holds room for 2 * in_len bytes. */
bool Data_Encrypt_ParseRecvData(int handle, const char *in, unsigned in_len, char **out, unsigned *out_len)
{
    unsigned char *message = malloc(in_len + 1);
    unsigned n = message ? to_bytes((const unsigned char *)in, in_len, message) : 0;
    *out_len = n > ECMS_PACKCMD_SIZE ? n - ECMS_PACKCMD_SIZE : 0;
    memcpy(*out, message + ECMS_PACKCMD_SIZE, *out_len);
    free(message);
    return n >= ECMS_PACKCMD_SIZE;
}

/* The first in_len bytes of the frame, as they are. */
int Data_Decrypt_VideoData(int handle, const char *in, int in_len, unsigned crc32, void *out)
{
    return (int)to_bytes((const unsigned char *)in, (unsigned)in_len, out);
}
