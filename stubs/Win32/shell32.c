/*
 * Stand-in for shell32.dll under Mono: only the entry points a job reaches.
 *
 * The shell namespace the file browser walks is this machine's file system (see the item ID
 * lists below).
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
 * Item ID lists (PIDLs) of this stand-in. Each item is its cb (2 bytes, the item's size), a kind
 * byte and a zero-terminated UTF-8 text; a zero cb ends the list:
 *   'P' the whole path of a file or folder (only as the first item),
 *   'S' one name under the folder the items before it name,
 *   'N' the network, a folder without a path and without children here.
 * The empty list is the desktop: the home folder's Desktop, whose children are the file system
 * root, the home folder and the Desktop folder's own entries. A path is listed as its root item
 * and one item per name.
 */
#include <dirent.h>
#include <errno.h>
#include <limits.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define E_NOTIMPL ((int32_t)0x80004001)
#define E_NOINTERFACE ((int32_t)0x80004002)
#define S_FALSE 1
#define HRESULT_FILE_NOT_FOUND ((int32_t)0x80070002)
#define E_ACCESSDENIED ((int32_t)0x80070005)

#define KIND_PATH 'P'
#define KIND_NAME 'S'
#define KIND_NETWORK 'N'

static uint16_t item_cb(const uint8_t *item)
{
	uint16_t cb;
	memcpy(&cb, item, 2);
	return cb;
}

/* Bytes of the list without its terminating zero cb. */
static size_t list_size(const uint8_t *pidl)
{
	size_t size = 0;
	while (item_cb(pidl + size) != 0) size += item_cb(pidl + size);
	return size;
}

static uint8_t *list_copy(const uint8_t *pidl, size_t size)
{
	uint8_t *copy = malloc(size + 2);
	if (copy == NULL) return NULL;
	memcpy(copy, pidl, size);
	copy[size] = copy[size + 1] = 0;
	return copy;
}

/* A new list: the first size bytes of pidl (may be NULL when size is 0) and one item more. */
static uint8_t *list_append(const uint8_t *pidl, size_t size, char kind, const char *text)
{
	size_t length = strlen(text) + 1;
	uint16_t cb = (uint16_t)(3 + length);
	uint8_t *list = malloc(size + cb + 2);
	if (list == NULL) return NULL;
	if (size > 0) memcpy(list, pidl, size);
	memcpy(list + size, &cb, 2);
	list[size + 2] = (uint8_t)kind;
	memcpy(list + size + 3, text, length);
	list[size + cb] = list[size + cb + 1] = 0;
	return list;
}

static void desktop_path(char *path, size_t size)
{
	snprintf(path, size, "%s/Desktop", env_or("HOME", "/"));
}

/* The path the list names; 0 for the network, which has none. */
static int list_path(const uint8_t *pidl, char *path, size_t size)
{
	if (item_cb(pidl) == 0) {
		desktop_path(path, size);
		return 1;
	}
	path[0] = '\0';
	for (const uint8_t *item = pidl; item_cb(item) != 0; item += item_cb(item)) {
		const char *text = (const char *)item + 3;
		size_t used = strlen(path);
		if (item[2] == KIND_NETWORK) return 0;
		if (item[2] == KIND_PATH) snprintf(path, size, "%s", text);
		else snprintf(path + used, size - used, "%s%s", used > 0 && path[used - 1] == '/' ? "" : "/", text);
	}
	return 1;
}

static const uint8_t *last_item(const uint8_t *pidl)
{
	const uint8_t *last = pidl;
	for (const uint8_t *item = pidl; item_cb(item) != 0; item += item_cb(item)) last = item;
	return last;
}

static int is_folder(const char *path)
{
	struct stat st;
	return stat(path, &st) == 0 && S_ISDIR(st.st_mode);
}

static int32_t hresult_of_errno(void)
{
	return errno == ENOENT || errno == ENOTDIR ? HRESULT_FILE_NOT_FOUND
		: errno == EACCES || errno == EPERM ? E_ACCESSDENIED : E_FAIL;
}

/* Reads the UTF-16 string the Unicode entry points take as UTF-8. */
static void from_utf16(const uint16_t *in, char *out, size_t size)
{
	size_t o = 0;
	while (*in != 0) {
		uint32_t c = *in++;
		if (c >= 0xD800 && c < 0xDC00 && *in >= 0xDC00 && *in < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (*in++ - 0xDC00);
		int extra = c >= 0x10000 ? 3 : c >= 0x800 ? 2 : c >= 0x80 ? 1 : 0;
		if (o + extra + 2 > size) break;
		out[o++] = (char)(extra == 0 ? c : ((0xF0 << (3 - extra)) & 0xFF) | (c >> (6 * extra)));
		while (extra-- > 0) out[o++] = (char)(0x80 | ((c >> (6 * extra)) & 0x3F));
	}
	out[o] = '\0';
}

/*
 * ILCreateFromPathW: the list of an existing absolute path; NULL for any other path.
 */
uint8_t *ILCreateFromPathW(const uint16_t *pszPath)
{
	char path[PATH_MAX], *name, *rest;
	struct stat st;
	from_utf16(pszPath, path, sizeof path);
	if (path[0] != '/' || stat(path, &st) != 0) return NULL;
	uint8_t *list = list_append(NULL, 0, KIND_PATH, "/");
	for (name = strtok_r(path, "/", &rest); name != NULL && list != NULL; name = strtok_r(NULL, "/", &rest)) {
		uint8_t *longer = list_append(list, list_size(list), KIND_NAME, name);
		free(list);
		list = longer;
	}
	return list;
}

/* ILFree: the lists handed out here are allocated as Mono allocates COM task memory (malloc). */
void ILFree(void *pidl)
{
	free(pidl);
}

/* ILGetNext: the item after this one (the terminator after the last); NULL at the terminator. */
uint8_t *ILGetNext(uint8_t *pidl)
{
	return pidl == NULL || item_cb(pidl) == 0 ? NULL : pidl + item_cb(pidl);
}

/*
 * ILFindChild: where pidlChild goes on past pidlParent when it begins with all of its items
 * (the terminator when they are the same); NULL otherwise. Every list is under the desktop.
 */
uint8_t *ILFindChild(const uint8_t *pidlParent, uint8_t *pidlChild)
{
	while (item_cb(pidlParent) != 0) {
		uint16_t cb = item_cb(pidlParent);
		if (item_cb(pidlChild) != cb || memcmp(pidlParent, pidlChild, cb) != 0) return NULL;
		pidlParent += cb;
		pidlChild += cb;
	}
	return pidlChild;
}

/* SHGetPathFromIDListW: TRUE and the path, or FALSE and an empty string for the network. */
int32_t SHGetPathFromIDListW(const uint8_t *pidl, uint16_t *pszPath)
{
	char path[PATH_MAX];
	pszPath[0] = 0;
	return pidl != NULL && list_path(pidl, path, sizeof path) && to_utf16(path, pszPath) == S_OK;
}

/*
 * SHGetSpecialFolderLocation: the desktop (empty list); the documents are the home folder, the
 * computer is the file system root, network shortcuts the folder Windows keeps them in, under
 * the per-user settings folder Mono gives for application data (XDG_CONFIG_HOME or ~/.config);
 * the network is the folder without a path. The control panel and the recycle bin have no
 * counterpart: E_FAIL and no list.
 */
#define CSIDL_DESKTOP 0x0000
#define CSIDL_PERSONAL 0x0005
#define CSIDL_MYDOCUMENTS 0x000c
#define CSIDL_DRIVES 0x0011
#define CSIDL_NETWORK 0x0012
#define CSIDL_NETHOOD 0x0013

int32_t SHGetSpecialFolderLocation(int32_t hwndOwner, int32_t nFolder, uint8_t **ppidl)
{
	char path[PATH_MAX];
	const char *home = env_or("HOME", "/");
	switch (nFolder) {
	case CSIDL_DESKTOP: *ppidl = list_copy(NULL, 0); break;
	case CSIDL_PERSONAL: case CSIDL_MYDOCUMENTS: *ppidl = list_append(NULL, 0, KIND_PATH, home); break;
	case CSIDL_DRIVES: *ppidl = list_append(NULL, 0, KIND_PATH, "/"); break;
	case CSIDL_NETWORK: *ppidl = list_append(NULL, 0, KIND_NETWORK, ""); break;
	case CSIDL_NETHOOD: {
		const char *config = getenv("XDG_CONFIG_HOME");
		if (config != NULL && config[0] != '\0') snprintf(path, sizeof path, "%s", config);
		else snprintf(path, sizeof path, "%s/.config", home);
		strncat(path, "/Microsoft/Windows/Network Shortcuts", sizeof path - strlen(path) - 1);
		*ppidl = list_append(NULL, 0, KIND_PATH, path);
		break;
	}
	default:
		*ppidl = NULL;
		return E_FAIL;
	}
	return *ppidl != NULL ? S_OK : E_FAIL;
}

/*
 * SHGetFileInfoW, for a path or (SHGFI_PIDL) a list: the display name (the last name of the path;
 * Desktop and Network for those), the type name (System Folder for the desktop and the network,
 * File folder, or the extension's "XYZ File", File without one). There is no shell icon set
 * here: the system image list holds one blank icon (index 0) that stands for every item, and
 * with SHGFI_SYSICONINDEX its handle is returned; no icon handle is made. With
 * SHGFI_USEFILEATTRIBUTES the file is not looked at: the attributes given tell a folder.
 */
#define SHGFI_PIDL 0x000000008
#define SHGFI_USEFILEATTRIBUTES 0x000000010
#define SHGFI_DISPLAYNAME 0x000000200
#define SHGFI_TYPENAME 0x000000400
#define SHGFI_SYSICONINDEX 0x000004000
#define FILE_ATTRIBUTE_DIRECTORY 0x10

typedef struct {
	void *hIcon;
	int32_t iIcon;
	uint32_t dwAttributes;
	uint16_t szDisplayName[MAX_PATH];
	uint16_t szTypeName[80];
} shfileinfo_w;

static int system_image_list; /* its address is the handle of the system image list */

static void copy_utf16(const char *text, uint16_t *out, int chars)
{
	uint16_t wide[MAX_PATH];
	if (to_utf16(text, wide) != S_OK) wide[0] = 0;
	int i = 0;
	for (; wide[i] != 0 && i + 1 < chars; i++) out[i] = wide[i];
	out[i] = 0;
}

intptr_t SHGetFileInfoW(const void *pszPath, uint32_t dwFileAttributes, shfileinfo_w *psfi, uint32_t cbFileInfo, uint32_t uFlags)
{
	char path[PATH_MAX], type[80];
	const char *name, *virtual_name = NULL, *dot;
	int folder;
	if (pszPath == NULL || psfi == NULL) return 0;
	if (uFlags & SHGFI_PIDL) {
		const uint8_t *pidl = pszPath;
		if (!list_path(pidl, path, sizeof path)) virtual_name = "Network";
		else if (item_cb(pidl) == 0) virtual_name = "Desktop";
		folder = virtual_name != NULL || is_folder(path);
		if (virtual_name == NULL && !folder && access(path, F_OK) != 0) return 0;
	} else {
		struct stat st;
		from_utf16(pszPath, path, sizeof path);
		if (uFlags & SHGFI_USEFILEATTRIBUTES) folder = (dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) != 0;
		else if (stat(path, &st) == 0) folder = S_ISDIR(st.st_mode);
		else return 0;
	}
	name = strrchr(path, '/');
	name = virtual_name != NULL ? virtual_name : name == NULL ? path : name[1] != '\0' ? name + 1 : path;
	if (uFlags & SHGFI_DISPLAYNAME) copy_utf16(name, psfi->szDisplayName, MAX_PATH);
	if (uFlags & SHGFI_TYPENAME) {
		dot = strrchr(name, '.');
		if (virtual_name != NULL) snprintf(type, sizeof type, "System Folder");
		else if (folder) snprintf(type, sizeof type, "File folder");
		else if (dot == NULL || dot == name || dot[1] == '\0') snprintf(type, sizeof type, "File");
		else {
			snprintf(type, sizeof type, "%.70s File", dot + 1);
			for (char *c = type; *c != ' '; c++) if (*c >= 'a' && *c <= 'z') *c -= 'a' - 'A';
		}
		copy_utf16(type, psfi->szTypeName, 80);
	}
	if (uFlags & SHGFI_SYSICONINDEX) {
		psfi->iIcon = 0;
		return (intptr_t)&system_image_list;
	}
	return 1;
}

/*
 * IShellFolder / IShellFolder2 of a folder of the lists above (vtable in the interfaces' slot
 * order). Served: BindToObject, EnumObjects and, for IShellFolder2, GetDetailsEx, which fails:
 * no item here is on a network. The other slots answer E_NOTIMPL.
 */
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } guid_t;
typedef struct shell_folder { void **vtbl; int32_t refs; uint8_t *pidl; } shell_folder;
typedef struct id_enum { void **vtbl; int32_t refs; uint8_t **items; int count, next; } id_enum;

static const guid_t IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const guid_t IID_IShellFolder = { 0x000214E6, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const guid_t IID_IShellFolder2 = { 0x93F2F68C, 0x1D1B, 0x11d3, { 0xA3, 0x0E, 0x00, 0xC0, 0x4F, 0x79, 0xAB, 0xD1 } };
static const guid_t IID_IEnumIDList = { 0x000214F2, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

static int same_guid(const guid_t *a, const guid_t *b)
{
	return memcmp(a, b, sizeof(guid_t)) == 0;
}

static int is_folder_iid(const guid_t *iid)
{
	return same_guid(iid, &IID_IUnknown) || same_guid(iid, &IID_IShellFolder) || same_guid(iid, &IID_IShellFolder2);
}

static int32_t folder_query_interface(shell_folder *self, const guid_t *iid, void **out)
{
	if (!is_folder_iid(iid)) {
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
	if (refs == 0) {
		free(self->pidl);
		free(self);
	}
	return (uint32_t)refs;
}

static int32_t folder_not_implemented(void)
{
	return E_NOTIMPL;
}

static int32_t new_folder(uint8_t *pidl, const guid_t *iid, shell_folder **out);

/* BindToObject: the folder of this folder's list followed by pidl; a folder that is gone fails. */
static int32_t folder_bind_to_object(shell_folder *self, const uint8_t *pidl, void *pbc, const guid_t *riid, shell_folder **ppv)
{
	char path[PATH_MAX];
	size_t own = list_size(self->pidl), size = list_size(pidl);
	uint8_t *full = malloc(own + size + 2);
	*ppv = NULL;
	if (full == NULL) return E_FAIL;
	memcpy(full, self->pidl, own);
	memcpy(full + own, pidl, size + 2);
	if (list_path(full, path, sizeof path) && !is_folder(path)) {
		int32_t result = access(path, F_OK) == 0 ? E_INVALIDARG : hresult_of_errno();
		free(full);
		return result;
	}
	return new_folder(full, riid, ppv);
}

static int compare_names(const void *a, const void *b)
{
	return strcmp(*(char *const *)a, *(char *const *)b);
}

static int32_t enum_query_interface(id_enum *self, const guid_t *iid, void **out)
{
	if (!same_guid(iid, &IID_IUnknown) && !same_guid(iid, &IID_IEnumIDList)) {
		*out = NULL;
		return E_NOINTERFACE;
	}
	self->refs++;
	*out = self;
	return S_OK;
}

static uint32_t enum_add_ref(id_enum *self)
{
	return (uint32_t)++self->refs;
}

static uint32_t enum_release(id_enum *self)
{
	int32_t refs = --self->refs;
	if (refs == 0) {
		for (int i = self->next; i < self->count; i++) free(self->items[i]);
		free(self->items);
		free(self);
	}
	return (uint32_t)refs;
}

/* Next: up to celt child lists (one item each, the caller owns them); S_FALSE when fewer. */
static int32_t enum_next(id_enum *self, uint32_t celt, uint8_t **rgelt, uint32_t *pceltFetched)
{
	uint32_t fetched = 0;
	while (fetched < celt && self->next < self->count) rgelt[fetched++] = self->items[self->next++];
	if (pceltFetched != NULL) *pceltFetched = fetched;
	return fetched == celt ? S_OK : S_FALSE;
}

static void *enum_vtbl[7] = {
	(void *)enum_query_interface, (void *)enum_add_ref, (void *)enum_release, (void *)enum_next,
	(void *)folder_not_implemented, (void *)folder_not_implemented, (void *)folder_not_implemented
};

static int add_item(id_enum *list, uint8_t *item)
{
	uint8_t **items = realloc(list->items, (list->count + 1) * sizeof(uint8_t *));
	if (items == NULL || item == NULL) {
		if (items != NULL) list->items = items;
		free(item);
		return 0;
	}
	list->items = items;
	list->items[list->count++] = item;
	return 1;
}

/*
 * EnumObjects: the folder's entries that are folders (SHCONTF_FOLDERS) and/or that are not
 * (SHCONTF_NONFOLDERS), by name; hidden ones (a leading dot) only with SHCONTF_INCLUDEHIDDEN.
 * The desktop also holds the file system root and the home folder.
 */
#define SHCONTF_FOLDERS 0x0020
#define SHCONTF_NONFOLDERS 0x0040
#define SHCONTF_INCLUDEHIDDEN 0x0080

static int32_t folder_enum_objects(shell_folder *self, int32_t hwnd, uint32_t grfFlags, id_enum **ppenumIDList)
{
	char path[PATH_MAX], child[PATH_MAX];
	char **names = NULL;
	int count = 0, ok = 1, desktop = item_cb(self->pidl) == 0;
	struct dirent *entry;
	id_enum *list = calloc(1, sizeof(id_enum));
	if (list == NULL) return E_FAIL;
	list->vtbl = enum_vtbl;
	list->refs = 1;
	if (desktop && (grfFlags & SHCONTF_FOLDERS))
		ok = add_item(list, list_append(NULL, 0, KIND_PATH, "/")) && add_item(list, list_append(NULL, 0, KIND_PATH, env_or("HOME", "/")));
	if (list_path(self->pidl, path, sizeof path)) {
		DIR *dir = opendir(path);
		if (dir == NULL && !(desktop && errno == ENOENT)) {
			int32_t result = hresult_of_errno();
			enum_release(list);
			return result;
		}
		while (dir != NULL && ok && (entry = readdir(dir)) != NULL) {
			if (strcmp(entry->d_name, ".") == 0 || strcmp(entry->d_name, "..") == 0) continue;
			if (entry->d_name[0] == '.' && !(grfFlags & SHCONTF_INCLUDEHIDDEN)) continue;
			snprintf(child, sizeof child, "%s%s%s", path, path[strlen(path) - 1] == '/' ? "" : "/", entry->d_name);
			if (!(grfFlags & (is_folder(child) ? SHCONTF_FOLDERS : SHCONTF_NONFOLDERS))) continue;
			char **more = realloc(names, (count + 1) * sizeof(char *));
			ok = more != NULL && (more[count] = strdup(entry->d_name)) != NULL;
			if (more != NULL) names = more;
			if (ok) count++;
		}
		if (dir != NULL) closedir(dir);
		qsort(names, count, sizeof(char *), compare_names);
		for (int i = 0; i < count; i++) {
			snprintf(child, sizeof child, "%s/%s", path, names[i]); /* only the desktop's, never the root's */
			if (ok) ok = add_item(list, desktop ? list_append(NULL, 0, KIND_PATH, child) : list_append(NULL, 0, KIND_NAME, names[i]));
			free(names[i]);
		}
		free(names);
	}
	if (!ok) {
		enum_release(list);
		return E_FAIL;
	}
	*ppenumIDList = list;
	return S_OK;
}

static int32_t folder_get_details_ex(shell_folder *self, const uint8_t *pidl, const void *pscid, void *pv)
{
	return E_FAIL;
}

/* IShellFolder's 13 slots (IUnknown's 3 first), then IShellFolder2's own up to GetDetailsEx. */
static void *folder_vtbl[18] = {
	(void *)folder_query_interface, (void *)folder_add_ref, (void *)folder_release,
	(void *)folder_not_implemented /* ParseDisplayName */, (void *)folder_enum_objects,
	(void *)folder_bind_to_object, (void *)folder_not_implemented /* BindToStorage */,
	(void *)folder_not_implemented /* CompareIDs */, (void *)folder_not_implemented /* CreateViewObject */,
	(void *)folder_not_implemented /* GetAttributesOf */, (void *)folder_not_implemented /* GetUIObjectOf */,
	(void *)folder_not_implemented /* GetDisplayNameOf */, (void *)folder_not_implemented /* SetNameOf */,
	(void *)folder_not_implemented /* GetDefaultSearchGUID */, (void *)folder_not_implemented /* EnumSearches */,
	(void *)folder_not_implemented /* GetDefaultColumn */, (void *)folder_not_implemented /* GetDefaultColumnState */,
	(void *)folder_get_details_ex
};

/* Takes pidl (the folder's whole list) over. */
static int32_t new_folder(uint8_t *pidl, const guid_t *iid, shell_folder **out)
{
	*out = NULL;
	if (!is_folder_iid(iid)) {
		free(pidl);
		return E_NOINTERFACE;
	}
	shell_folder *folder = malloc(sizeof(shell_folder));
	if (folder == NULL) {
		free(pidl);
		return E_FAIL;
	}
	folder->vtbl = folder_vtbl;
	folder->refs = 1;
	folder->pidl = pidl;
	*out = folder;
	return S_OK;
}

/* SHGetDesktopFolder: the folder of the empty list. */
int32_t SHGetDesktopFolder(shell_folder **ppshf)
{
	uint8_t *pidl = list_copy(NULL, 0);
	return pidl != NULL ? new_folder(pidl, &IID_IShellFolder, ppshf) : E_FAIL;
}

/*
 * SHBindToParent: the folder holding the list's last item, and that item (inside pidl, not a
 * copy).
 */
int32_t SHBindToParent(const uint8_t *pidl, const guid_t *riid, shell_folder **ppv, const uint8_t **ppidlLast)
{
	*ppv = NULL;
	if (pidl == NULL || item_cb(pidl) == 0) return E_INVALIDARG;
	const uint8_t *last = last_item(pidl);
	uint8_t *parent = list_copy(pidl, (size_t)(last - pidl));
	if (parent == NULL) return E_FAIL;
	if (ppidlLast != NULL) *ppidlLast = last;
	return new_folder(parent, riid, ppv);
}
