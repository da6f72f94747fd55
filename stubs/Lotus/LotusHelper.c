/*
 * Stand-in for LotusHelper.dll, the native helper through which the Lotus install wizard
 * (004, DBUtils) deploys its database into the Lotus Notes client.
 *
 * The client is found as the real helper finds it: the wizard appends the client's install
 * folder to the "path" variable, and the client's notes.ini there names its data folder
 * (Directory=). The database thru.nsf lives in that folder. It counts as in use (locked) while
 * some process holds a flock(2) lock on it, as the Notes client does on an open database.
 * Return codes are DBUtils.InstallStatus: OK 0, FAILED 1, DBLOCK 2.
 */
#include <errno.h>
#include <fcntl.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/file.h>
#include <unistd.h>

enum { OK = 0, FAILED = 1, DBLOCK = 2 };

#define DB_NAME "thru.nsf"
#define PATH_LEN 4096

static int report(char *msg, int max, int status, const char *fmt, ...)
{
	va_list args;
	if (msg != NULL && max > 0) {
		va_start(args, fmt);
		vsnprintf(msg, max, fmt, args);
		va_end(args);
	}
	return status;
}

/* Reads Directory= from notes.ini in one of the folders of the "path" variable. */
static int find_data_dir(char *dir, size_t len)
{
	char folders[PATH_LEN];
	const char *path = getenv("path");
	if (path == NULL) return 0;
	snprintf(folders, sizeof folders, "%s", path);
	for (char *folder = strtok(folders, ";"); folder != NULL; folder = strtok(NULL, ";")) {
		char ini[PATH_LEN], line[PATH_LEN];
		snprintf(ini, sizeof ini, "%s/notes.ini", folder);
		FILE *f = fopen(ini, "r");
		if (f == NULL) continue;
		while (fgets(line, sizeof line, f) != NULL) {
			if (strncasecmp(line, "Directory=", 10) == 0) {
				line[strcspn(line, "\r\n")] = '\0';
				snprintf(dir, len, "%s", line + 10);
				fclose(f);
				return 1;
			}
		}
		fclose(f);
	}
	return 0;
}

static int find_db(char *db, size_t len)
{
	char dir[PATH_LEN];
	if (!find_data_dir(dir, sizeof dir)) return 0;
	snprintf(db, len, "%s/%s", dir, DB_NAME);
	return 1;
}

int IsDBInstalled(void)
{
	char db[PATH_LEN];
	return find_db(db, sizeof db) && access(db, F_OK) == 0;
}

int InstallDB(const char *templatePath, char *errorMsg, int msgMaxLen)
{
	char db[PATH_LEN], buf[65536];
	ssize_t n = 0;
	if (!find_db(db, sizeof db))
		return report(errorMsg, msgMaxLen, FAILED, "Lotus Notes data folder not found (no notes.ini with Directory=)");
	int in = open(templatePath, O_RDONLY);
	if (in < 0)
		return report(errorMsg, msgMaxLen, FAILED, "Cannot open template %s: %s", templatePath, strerror(errno));
	int out = open(db, O_WRONLY | O_CREAT, 0644);
	if (out < 0) {
		close(in);
		return report(errorMsg, msgMaxLen, FAILED, "Cannot create %s: %s", db, strerror(errno));
	}
	if (flock(out, LOCK_EX | LOCK_NB) != 0) {
		close(in);
		close(out);
		return report(errorMsg, msgMaxLen, DBLOCK, "Database %s is in use", db);
	}
	int status = ftruncate(out, 0) == 0 ? OK : FAILED;
	while (status == OK && (n = read(in, buf, sizeof buf)) > 0)
		if (write(out, buf, n) != n) status = FAILED;
	if (n < 0) status = FAILED;
	close(in);
	close(out);
	if (status != OK)
		return report(errorMsg, msgMaxLen, FAILED, "Cannot copy %s to %s: %s", templatePath, db, strerror(errno));
	return OK;
}

int UninstallDB(char *errorMsg, int msgMaxLen)
{
	char db[PATH_LEN];
	if (!find_db(db, sizeof db))
		return report(errorMsg, msgMaxLen, FAILED, "Lotus Notes data folder not found (no notes.ini with Directory=)");
	int fd = open(db, O_RDWR);
	if (fd < 0)
		return report(errorMsg, msgMaxLen, FAILED, "Cannot open %s: %s", db, strerror(errno));
	if (flock(fd, LOCK_EX | LOCK_NB) != 0) {
		close(fd);
		return report(errorMsg, msgMaxLen, DBLOCK, "Database %s is in use", db);
	}
	int status = unlink(db) == 0 ? OK : report(errorMsg, msgMaxLen, FAILED, "Cannot remove %s: %s", db, strerror(errno));
	close(fd);
	return status;
}
