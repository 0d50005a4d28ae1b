/* Stand-in for the MProtect file-encryption plug-in that FileSaveScript.cs imports
   (MP_FilePropertyInit, MP_FileEncrypt, MP_FileDecrypt; the MP_Memory* imports are never called).
   A real but simple scheme: the buffer is XORed with a keystream made from the property's key and
   a per-write nonce, and a keyed checksum of the plain content is stored with it.
   File layout: "MPF1", nonce (8 bytes), content size (4), checksum (8), encrypted content.
   On decrypt a missing or short file gives MP_STATUS_FILE_INCOMPLETE_BUFFER and a changed one
   MP_STATUS_FILE_MODIFIED_BUFFER. The C# side is in MProtect.cs. */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

enum {
    MP_STATUS_OK = 0,
    MP_STATUS_FILE_MODIFIED_BUFFER = 1,
    MP_STATUS_FILE_INCOMPLETE_BUFFER = 2,
    MP_STATUS_FILE_IO_ERROR = 3     /* not named by the C# side: FileSaveScript's "other error" */
};

typedef struct {
    uint32_t Key;
} MP_FILE_PROPERTY;

#define MAGIC "MPF1"
#define HEADER 24
#define FIXED_KEY 0x4d50726f74656374ULL

/* The decrypted buffer handed to C#; it stays valid until the next MP_FileDecrypt on the thread. */
static __thread unsigned char *last;

static uint64_t mix(uint64_t *state)
{
    uint64_t z = (*state += 0x9e3779b97f4a7c15ULL);
    z = (z ^ (z >> 30)) * 0xbf58476d1ce4e5b9ULL;
    z = (z ^ (z >> 27)) * 0x94d049bb133111ebULL;
    return z ^ (z >> 31);
}

static void xor_keystream(unsigned char *buf, uint32_t size, uint32_t key, uint64_t nonce)
{
    uint64_t state = FIXED_KEY ^ key ^ nonce, word = 0;
    for (uint32_t i = 0; i < size; ++i) {
        if (i % 8 == 0)
            word = mix(&state);
        buf[i] ^= (unsigned char)(word >> (i % 8 * 8));
    }
}

static uint64_t checksum(const unsigned char *buf, uint32_t size, uint32_t key, uint64_t nonce)
{
    uint64_t h = 0xcbf29ce484222325ULL ^ FIXED_KEY ^ key, state;
    for (uint32_t i = 0; i < size; ++i)
        h = (h ^ buf[i]) * 0x100000001b3ULL;
    state = h ^ nonce ^ size;
    return mix(&state);
}

static char *join(const char *dir, const char *name, const char *suffix)
{
    size_t n = strlen(dir);
    const char *slash = n && dir[n - 1] != '/' ? "/" : "";
    char *path = malloc(n + strlen(slash) + strlen(name) + strlen(suffix) + 1);
    if (path)
        sprintf(path, "%s%s%s%s", dir, slash, name, suffix);
    return path;
}

void MP_FilePropertyInit(MP_FILE_PROPERTY *property)
{
    property->Key = 0x4a4c4131;
}

int MP_FileEncrypt(const unsigned char *inputBuffer, uint32_t inputBufferSize, const char *filePath,
                   const char *fileName, MP_FILE_PROPERTY property)
{
    static uint64_t counter;
    struct timespec ts;
    unsigned char header[HEADER], *data = malloc(inputBufferSize + 1);
    char *path = join(filePath, fileName, ""), *tmp = join(filePath, fileName, ".tmp");
    uint64_t nonce, sum;
    int status = MP_STATUS_FILE_IO_ERROR;
    FILE *f;

    clock_gettime(CLOCK_REALTIME, &ts);
    nonce = ((uint64_t)ts.tv_sec << 32) ^ (uint64_t)ts.tv_nsec ^ (++counter << 48);
    if (data && path && tmp) {
        memcpy(data, inputBuffer, inputBufferSize);
        sum = checksum(data, inputBufferSize, property.Key, nonce);
        xor_keystream(data, inputBufferSize, property.Key, nonce);
        memcpy(header, MAGIC, 4);
        memcpy(header + 4, &nonce, 8);
        memcpy(header + 12, &inputBufferSize, 4);
        memcpy(header + 16, &sum, 8);
        /* Written aside and renamed, so an interrupted write leaves the last saved file. */
        if ((f = fopen(tmp, "wb"))) {
            int ok = fwrite(header, 1, HEADER, f) == HEADER
                     && fwrite(data, 1, inputBufferSize, f) == inputBufferSize;
            if (fclose(f) == 0 && ok && rename(tmp, path) == 0)
                status = MP_STATUS_OK;
            else
                remove(tmp);
        }
    }
    free(data);
    free(path);
    free(tmp);
    return status;
}

int MP_FileDecrypt(const char *filePath, const char *fileName, unsigned char **outputBuffer,
                   uint32_t *outputBufferSize, MP_FILE_PROPERTY property)
{
    char *path = join(filePath, fileName, "");
    unsigned char *buf = NULL;
    long length = -1;
    uint64_t nonce, sum;
    uint32_t size;
    int status;
    FILE *f;

    *outputBuffer = NULL;
    *outputBufferSize = 0;
    free(last);
    last = NULL;

    f = path ? fopen(path, "rb") : NULL;
    free(path);
    if (!f)
        return errno == ENOENT ? MP_STATUS_FILE_INCOMPLETE_BUFFER : MP_STATUS_FILE_IO_ERROR;
    if (fseek(f, 0, SEEK_END) == 0)
        length = ftell(f);
    rewind(f);
    if (length >= 0 && (buf = malloc(length + 1)) && fread(buf, 1, length, f) == (size_t)length)
        status = MP_STATUS_OK;
    else
        status = MP_STATUS_FILE_IO_ERROR;
    fclose(f);
    if (status != MP_STATUS_OK) {
        free(buf);
        return status;
    }

    if (length < HEADER) {
        status = MP_STATUS_FILE_INCOMPLETE_BUFFER;
    } else {
        memcpy(&nonce, buf + 4, 8);
        memcpy(&size, buf + 12, 4);
        memcpy(&sum, buf + 16, 8);
        if (memcmp(buf, MAGIC, 4) != 0)
            status = MP_STATUS_FILE_MODIFIED_BUFFER;
        else if ((uint64_t)length - HEADER < size)
            status = MP_STATUS_FILE_INCOMPLETE_BUFFER;
        else if ((uint64_t)length - HEADER > size)
            status = MP_STATUS_FILE_MODIFIED_BUFFER;
        else {
            xor_keystream(buf + HEADER, size, property.Key, nonce);
            if (checksum(buf + HEADER, size, property.Key, nonce) != sum)
                status = MP_STATUS_FILE_MODIFIED_BUFFER;
        }
    }
    if (status != MP_STATUS_OK) {
        free(buf);
        return status;
    }
    memmove(buf, buf + HEADER, size);
    last = buf;
    *outputBuffer = buf;
    *outputBufferSize = size;
    return MP_STATUS_OK;
}
