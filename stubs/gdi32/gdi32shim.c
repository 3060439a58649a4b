/* Stand-in for the Windows gdi32 calls AddFontResource and RemoveFontResource: registers a font
 * file with fontconfig for this process only (an application font of the current configuration),
 * as AddFontResource does for the Windows session. */
#include <stdlib.h>
#include <string.h>
#include <fontconfig/fontconfig.h>

static char **added;
static int addedCount;

/* Returns the number of fonts added: 1 on success, 0 on failure. */
int AddFontResource(const char *fileName)
{
	char **grown;

	if (fileName == NULL || !FcConfigAppFontAddFile(FcConfigGetCurrent(), (const FcChar8 *)fileName))
		return 0;
	grown = realloc(added, (addedCount + 1) * sizeof(char *));
	if (grown == NULL)
		return 1;
	added = grown;
	added[addedCount++] = strdup(fileName);
	return 1;
}

/* fontconfig cannot drop one application font, so all are cleared and the others added again.
 * Returns nonzero on success, 0 when the file was not added. */
int RemoveFontResource(const char *fileName)
{
	int i, found = -1;

	for (i = 0; fileName != NULL && i < addedCount; i++)
		if (strcmp(added[i], fileName) == 0)
			found = i;
	if (found < 0)
		return 0;
	free(added[found]);
	added[found] = added[--addedCount];
	FcConfigAppFontClear(FcConfigGetCurrent());
	for (i = 0; i < addedCount; i++)
		FcConfigAppFontAddFile(FcConfigGetCurrent(), (const FcChar8 *)added[i]);
	return 1;
}
