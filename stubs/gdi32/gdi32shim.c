/* Stand-in for the Windows gdi32 calls AddFontResource and RemoveFontResource: registers a font
 * file with fontconfig for this process only (an application font of the current configuration),
 * as AddFontResource does for the Windows session. The file is held open and registered by its
 * descriptor, so the font stays usable when the caller deletes the file, as a loaded Windows font
 * does, until RemoveFontResource releases it. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <fcntl.h>
#include <unistd.h>
#include <fontconfig/fontconfig.h>

struct font {
	char *fileName;
	int fd;
	char path[32];
};

static struct font *added;
static int addedCount;

/* Returns the number of fonts added: 1 on success, 0 on failure. */
int AddFontResource(const char *fileName)
{
	struct font *grown, font;

	if (fileName == NULL || (font.fd = open(fileName, O_RDONLY)) < 0)
		return 0;
	snprintf(font.path, sizeof font.path, "/proc/self/fd/%d", font.fd);
	grown = realloc(added, (addedCount + 1) * sizeof(struct font));
	if (grown != NULL)
		added = grown;
	if (grown == NULL || !FcConfigAppFontAddFile(FcConfigGetCurrent(), (const FcChar8 *)font.path)) {
		close(font.fd);
		return 0;
	}
	font.fileName = strdup(fileName);
	added[addedCount++] = font;
	return 1;
}

/* fontconfig cannot drop one application font, so all are cleared and the others added again.
 * Returns nonzero on success, 0 when the file was not added. */
int RemoveFontResource(const char *fileName)
{
	int i, found = -1;

	for (i = 0; fileName != NULL && i < addedCount; i++)
		if (strcmp(added[i].fileName, fileName) == 0)
			found = i;
	if (found < 0)
		return 0;
	free(added[found].fileName);
	close(added[found].fd);
	added[found] = added[--addedCount];
	FcConfigAppFontClear(FcConfigGetCurrent());
	for (i = 0; i < addedCount; i++)
		FcConfigAppFontAddFile(FcConfigGetCurrent(), (const FcChar8 *)added[i].path);
	return 1;
}
