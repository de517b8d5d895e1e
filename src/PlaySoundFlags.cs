/*
 * Bit flags combined with OR to choose sound playback options; SND_SYNC is zero.
 */
using System;

namespace PainterBeta
{
	[Flags]
	public enum PlaySoundFlags : int
	{
		SND_SYNC = 0x0000,
		SND_ASYNC = 0x0001,
		SND_NODEFAULT = 0x0002,
		SND_LOOP = 0x0008,
		SND_NOSTOP = 0x0010,
		SND_NOWAIT = 0x2000,
		SND_FILENAME = 0x20000,
		SND_RESOURCE = 0x40004
	}
}
