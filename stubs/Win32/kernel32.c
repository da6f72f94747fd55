/*
 * Stand-in for kernel32.dll under Mono: only the entry points a job reaches.
 *
 * GetPrivateProfileString and WritePrivateProfileString read and write INI files (the client's
 * THRU.config): "[section]" lines, "key=value" lines; section and key names compare without
 * regard to case, values lose their surrounding blanks. Strings come as Mono passes ANSI strings
 * (UTF-8).
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The file as one buffer, or NULL when it cannot be read. */
static char *read_file(const char *path, long *length)
{
	FILE *f = fopen(path, "rb");
	if (f == NULL) return NULL;
	fseek(f, 0, SEEK_END);
	*length = ftell(f);
	fseek(f, 0, SEEK_SET);
	char *text = malloc(*length + 1);
	if (text != NULL && fread(text, 1, *length, f) != (size_t)*length) {
		free(text);
		text = NULL;
	}
	fclose(f);
	if (text != NULL) text[*length] = '\0';
	return text;
}

/* [start, end) without the blanks around it. */
static void trim(const char **start, const char **end)
{
	while (*start < *end && isspace((unsigned char)**start)) (*start)++;
	while (*end > *start && isspace((unsigned char)(*end)[-1])) (*end)--;
}

static int same_name(const char *start, const char *end, const char *name)
{
	size_t n = strlen(name);
	return (size_t)(end - start) == n && strncasecmp(start, name, n) == 0;
}

/* Is the line [start, end) the header of the named section? */
static int is_section(const char *start, const char *end, const char *section, int *any)
{
	trim(&start, &end);
	*any = end - start >= 2 && *start == '[' && end[-1] == ']';
	return *any && same_name(start + 1, end - 1, section);
}

/*
 * Finds the key's line in the section: sets *line and *line_end, and *value and *value_end to
 * the trimmed value; otherwise *line is NULL and *insert points where a new key line would go
 * (after the section's last line, or NULL when there is no such section).
 */
static void find_key(const char *text, const char *section, const char *key, const char **line,
                     const char **line_end, const char **value, const char **value_end, const char **insert)
{
	int in_section = 0, any;
	*line = NULL;
	*insert = NULL;
	for (const char *p = text; *p != '\0';) {
		const char *end = strchr(p, '\n');
		const char *next = end != NULL ? end + 1 : p + strlen(p);
		if (end == NULL) end = next;
		if (is_section(p, end, section, &any)) {
			in_section = 1;
			*insert = next;
		} else if (any) {
			in_section = 0;
		} else if (in_section) {
			const char *eq = memchr(p, '=', end - p);
			const char *name = p, *name_end = eq;
			if (eq != NULL) trim(&name, &name_end);
			if (eq != NULL && same_name(name, name_end, key)) {
				*line = p;
				*line_end = next;
				*value = eq + 1;
				*value_end = end;
				trim(value, value_end);
				return;
			}
			if (end > p) *insert = next;
		}
		p = next;
	}
}

int32_t GetPrivateProfileString(const char *section, const char *key, const char *def,
                                char *buffer, int32_t size, const char *path)
{
	long length;
	const char *line, *line_end, *value = def != NULL ? def : "", *value_end, *insert;
	char *text = size > 0 ? read_file(path, &length) : NULL;
	value_end = value + strlen(value);
	if (text != NULL && section != NULL && key != NULL) {
		find_key(text, section, key, &line, &line_end, &value, &value_end, &insert);
		if (line == NULL) {
			value = def != NULL ? def : "";
			value_end = value + strlen(value);
		}
	}
	int32_t n = 0;
	if (size > 0) {
		n = (int32_t)(value_end - value) < size - 1 ? (int32_t)(value_end - value) : size - 1;
		memcpy(buffer, value, n);
		buffer[n] = '\0';
	}
	free(text);
	return n;
}

/* Replaces the key's value, or adds the key (and its section). Returns nonzero on success. */
int64_t WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
	if (section == NULL || key == NULL || value == NULL) return 0;
	long length = 0;
	char *text = read_file(path, &length);
	if (text == NULL) {
		text = calloc(1, 1);
		length = 0;
	}
	const char *line, *line_end, *old, *old_end, *insert;
	find_key(text, section, key, &line, &line_end, &old, &old_end, &insert);
	FILE *f = fopen(path, "wb");
	if (f == NULL) {
		free(text);
		return 0;
	}
	if (line != NULL) {
		fwrite(text, 1, line - text, f);
		fprintf(f, "%s=%s\r\n", key, value);
		fputs(line_end, f);
	} else if (insert != NULL) {
		fwrite(text, 1, insert - text, f);
		if (insert > text && insert[-1] != '\n') fputs("\r\n", f);
		fprintf(f, "%s=%s\r\n", key, value);
		fputs(insert, f);
	} else {
		fputs(text, f);
		if (length > 0 && text[length - 1] != '\n') fputs("\r\n", f);
		fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, value);
	}
	int ok = fclose(f) == 0;
	free(text);
	return ok;
}
