/*
 * Stand-in for shell32.dll under Mono: only the entry points a job reaches.
 *
 * SHGetDesktopFolder: there is no shell namespace; the desktop folder is reported as not
 * available (E_NOTIMPL).
 *
 * SHGetFolderPathW gives the all-users folders as Windows lays them out, under the folders the
 * PUBLIC and ALLUSERSPROFILE variables name (as on Windows); where they are unset, under
 * /home/Public and under /usr/share (the folder Mono gives for common application data).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

#define MAX_PATH 260
#define S_OK 0
#define E_FAIL ((int32_t)0x80004005)
#define E_INVALIDARG ((int32_t)0x80070057)
#define CSIDL_COMMON_PROGRAMS 0x0017
#define CSIDL_COMMON_DESKTOPDIRECTORY 0x0019

static const char *env_or(const char *name, const char *fallback)
{
	const char *value = getenv(name);
	return value != NULL && value[0] != '\0' ? value : fallback;
}

/* Writes the UTF-8 path as the UTF-16 string the Unicode entry point returns. */
static int32_t to_utf16(const char *s, uint16_t *out)
{
	int i = 0;
	while (*s != '\0') {
		uint32_t c = (unsigned char)*s++;
		int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		c &= extra == 3 ? 0x07 : extra == 2 ? 0x0F : extra == 1 ? 0x1F : 0x7F;
		while (extra-- > 0 && *s != '\0') c = (c << 6) | ((unsigned char)*s++ & 0x3F);
		if (c >= 0x10000) {
			if (i + 2 >= MAX_PATH) return E_FAIL;
			c -= 0x10000;
			out[i++] = (uint16_t)(0xD800 | (c >> 10));
			out[i++] = (uint16_t)(0xDC00 | (c & 0x3FF));
		} else {
			if (i + 1 >= MAX_PATH) return E_FAIL;
			out[i++] = (uint16_t)c;
		}
	}
	out[i] = 0;
	return S_OK;
}

int32_t SHGetFolderPathW(void *hwndOwner, int32_t nFolder, void *hToken, uint32_t dwFlags, uint16_t *pszPath)
{
	char path[4 * MAX_PATH];
	switch (nFolder & 0xFF) {
	case CSIDL_COMMON_DESKTOPDIRECTORY:
		snprintf(path, sizeof path, "%s/Desktop", env_or("PUBLIC", "/home/Public"));
		break;
	case CSIDL_COMMON_PROGRAMS:
		snprintf(path, sizeof path, "%s/Microsoft/Windows/Start Menu/Programs", env_or("ALLUSERSPROFILE", "/usr/share"));
		break;
	default:
		return E_INVALIDARG;
	}
	return to_utf16(path, pszPath);
}

#define E_NOTIMPL ((int32_t)0x80004001)

/*
 * The shell's namespace (IShellFolder objects) does not exist here: the desktop folder is
 * reported as not available, and the caller gets no object.
 */
int32_t SHGetDesktopFolder(void **ppshf)
{
	if (ppshf != NULL) *ppshf = NULL;
	return E_NOTIMPL;
}
