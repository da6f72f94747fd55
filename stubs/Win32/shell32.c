/*
 * Stand-in for shell32.dll under Mono: only the entry points a job reaches.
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

/*
 * SHGetDesktopFolder hands out the desktop's IShellFolder. Only its lifetime (IUnknown) is
 * served: the Windows shell namespace it would browse does not exist here, so each IShellFolder
 * method answers E_NOTIMPL.
 */
#include <string.h>

#define E_NOTIMPL ((int32_t)0x80004001)
#define E_NOINTERFACE ((int32_t)0x80004002)

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } guid_t;
typedef struct shell_folder { void **vtbl; int32_t refs; } shell_folder;

static const guid_t IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const guid_t IID_IShellFolder = { 0x000214E6, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

static int32_t folder_query_interface(shell_folder *self, const guid_t *iid, void **out)
{
	if (memcmp(iid, &IID_IUnknown, sizeof(guid_t)) != 0 && memcmp(iid, &IID_IShellFolder, sizeof(guid_t)) != 0) {
		*out = NULL;
		return E_NOINTERFACE;
	}
	self->refs++;
	*out = self;
	return S_OK;
}

static uint32_t folder_add_ref(shell_folder *self)
{
	return (uint32_t)++self->refs;
}

static uint32_t folder_release(shell_folder *self)
{
	int32_t refs = --self->refs;
	if (refs == 0) free(self);
	return (uint32_t)refs;
}

static int32_t folder_not_implemented(void)
{
	return E_NOTIMPL;
}

static void *folder_vtbl[13] = {
	(void *)folder_query_interface, (void *)folder_add_ref, (void *)folder_release,
	(void *)folder_not_implemented, (void *)folder_not_implemented, (void *)folder_not_implemented,
	(void *)folder_not_implemented, (void *)folder_not_implemented, (void *)folder_not_implemented,
	(void *)folder_not_implemented, (void *)folder_not_implemented, (void *)folder_not_implemented,
	(void *)folder_not_implemented
};

int32_t SHGetDesktopFolder(shell_folder **ppshf)
{
	shell_folder *folder = malloc(sizeof(shell_folder));
	if (folder == NULL) return E_FAIL;
	folder->vtbl = folder_vtbl;
	folder->refs = 1;
	*ppshf = folder;
	return S_OK;
}

/*
 * Item ID lists: there is no shell namespace here, so the list made for a file system path
 * holds one item whose data is the path itself (UTF-16, with its terminating zero), followed
 * by the zero terminator of the list.
 */
static size_t utf16_length(const uint16_t *s)
{
	size_t n = 0;
	while (s[n] != 0) n++;
	return n;
}

void *ILCreateFromPathW(const uint16_t *pszPath)
{
	if (pszPath == NULL || pszPath[0] == 0) return NULL;
	size_t bytes = (utf16_length(pszPath) + 1) * sizeof(uint16_t);
	uint8_t *pidl = calloc(1, 2 + bytes + 2);
	if (pidl == NULL) return NULL;
	uint16_t cb = (uint16_t)(2 + bytes);
	memcpy(pidl, &cb, 2);
	memcpy(pidl + 2, pszPath, bytes);
	return pidl;
}

void ILFree(void *pidl)
{
	free(pidl);
}

static const uint16_t *pidl_path(const void *pidl)
{
	uint16_t cb;
	if (pidl == NULL) return NULL;
	memcpy(&cb, pidl, 2);
	return cb > 2 ? (const uint16_t *)((const uint8_t *)pidl + 2) : NULL;
}

int32_t SHGetPathFromIDListW(const void *pidl, uint16_t *pszPath)
{
	const uint16_t *path = pidl_path(pidl);
	if (path == NULL || utf16_length(path) >= MAX_PATH) return 0;
	memcpy(pszPath, path, (utf16_length(path) + 1) * sizeof(uint16_t));
	return 1;
}

/*
 * SHGetSpecialFolderLocation: the folders that are file system folders under Mono are found
 * where Mono puts them (the desktop, the documents folder, and the network shortcuts under the
 * application data folder, all under HOME); the virtual folders (control panel, recycle bin,
 * my computer) do not exist here, so no list is returned for them; the network is an empty list.
 */
#define CSIDL_DESKTOP 0x0000
#define CSIDL_PERSONAL 0x0005
#define CSIDL_MYDOCUMENTS 0x000c
#define CSIDL_NETWORK 0x0012
#define CSIDL_NETHOOD 0x0013

int32_t SHGetSpecialFolderLocation(void *hwndOwner, int32_t nFolder, void **ppidl)
{
	char path[4 * MAX_PATH];
	uint16_t wide[MAX_PATH];
	const char *home = env_or("HOME", "/");
	*ppidl = NULL;
	switch (nFolder) {
	case CSIDL_DESKTOP: snprintf(path, sizeof path, "%s/Desktop", home); break;
	case CSIDL_PERSONAL:
	case CSIDL_MYDOCUMENTS: snprintf(path, sizeof path, "%s", home); break;
	case CSIDL_NETHOOD: snprintf(path, sizeof path, "%s/.config/Microsoft/Windows/Network Shortcuts", home); break;
	case CSIDL_NETWORK: *ppidl = calloc(1, 2); return *ppidl != NULL ? S_OK : E_FAIL; /* a folder without a path */
	default: return E_FAIL;
	}
	if (to_utf16(path, wide) != S_OK) return E_FAIL;
	*ppidl = ILCreateFromPathW(wide);
	return *ppidl != NULL ? S_OK : E_FAIL;
}

/*
 * SHGetFileInfoW: there is no shell icon set here, so the system image list holds one blank
 * icon (index 0) that stands for every file; with SHGFI_SYSICONINDEX its handle is returned.
 * A display name asked for is the file's name (of the path or of the item ID list made by
 * ILCreateFromPathW); the type name stays empty.
 */
#define SHGFI_DISPLAYNAME 0x000000200
#define SHGFI_SYSICONINDEX 0x000004000
#define SHGFI_PIDL 0x000000008

typedef struct {
	void *hIcon;
	int32_t iIcon;
	uint32_t dwAttributes;
	uint16_t szDisplayName[MAX_PATH];
	uint16_t szTypeName[80];
} shfileinfo_w;

static int system_image_list; /* its address is the handle of the system image list */

intptr_t SHGetFileInfoW(const uint16_t *pszPath, uint32_t dwFileAttributes, shfileinfo_w *psfi, uint32_t cbFileInfo, uint32_t uFlags)
{
	if (psfi == NULL) return 0;
	memset(psfi, 0, sizeof *psfi);
	if (uFlags & SHGFI_PIDL) pszPath = pidl_path(pszPath);
	if ((uFlags & SHGFI_DISPLAYNAME) && pszPath != NULL) {
		const uint16_t *name = pszPath;
		for (const uint16_t *p = pszPath; *p != 0; p++)
			if (*p == '\\' || *p == '/') name = p + 1;
		for (int i = 0; name[i] != 0 && i + 1 < MAX_PATH; i++) psfi->szDisplayName[i] = name[i];
	}
	return (uFlags & SHGFI_SYSICONINDEX) ? (intptr_t)&system_image_list : 1;
}

