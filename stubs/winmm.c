/*
 * Stand-in for winmm.dll's PlaySound (Windows sound), used by PainterBeta.Sound under Mono.
 * A sound device is not rebuilt here: each call writes one line naming the file to standard
 * error and reports success.
 */
#include <stdio.h>

int PlaySound(const char *sound, void *module, unsigned int flags)
{
	fprintf(stderr, "PlaySound: %s\n", sound != NULL ? sound : "(none)");
	fflush(stderr);
	return 1;
}
