/*
 * Stand-in for comctl32.dll under Mono: only the entry points a job reaches.
 *
 * The only image list handed out here is the shell stand-in's system image list, whose one
 * icon is blank: drawing it leaves the target as it is.
 */
#include <stdint.h>

int32_t ImageList_DrawEx(void *himl, int32_t i, void *hdcDst, int32_t x, int32_t y, int32_t dx, int32_t dy,
                         uint32_t rgbBk, uint32_t rgbFg, uint32_t fStyle)
{
	return himl != 0 && i == 0;
}
