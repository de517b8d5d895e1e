/*
 * Plays WAV files through the Windows PlaySound function in winmm.dll. Every public method goes
 * through Play, and each named effect passes SND_FILENAME so its string is read as a file path.
 * Two methods take their paths packed in a SoundPaths object passed as EventArgs and cast it back
 * before reading its fields.
 */
using System;
using System.Runtime.InteropServices;

namespace PainterBeta
{
    public class Sound
    {
        [DllImport("winmm.dll", EntryPoint = "PlaySound")]
        private extern static bool PlaySound(string szSound, IntPtr hMod, PlaySoundFlags flags);

        public static void Play(string strFileName, PlaySoundFlags soundFlags)
        {
            // The module handle is zero because the sound comes from a file rather than a
            // resource, and the boolean result is dropped, so a missing file raises nothing here.
            PlaySound(strFileName, IntPtr.Zero, soundFlags);
        }

        public static void DeleteFile(EventArgs e)
        {
            // Any EventArgs other than SoundPaths makes this cast throw InvalidCastException.
            SoundPaths sndPaths = (SoundPaths)e;
            Play(sndPaths.firstWav, PlaySoundFlags.SND_FILENAME);
            Play(sndPaths.secondWav, PlaySoundFlags.SND_FILENAME);
        }

        public static void DeleteFile(string firstWav, string secondWav)
        {
            Play(firstWav, PlaySoundFlags.SND_FILENAME);
            Play(secondWav, PlaySoundFlags.SND_FILENAME);
        }

        public static void Autodestruct(EventArgs e)
        {
            SoundPaths sndPaths = (SoundPaths)e;
            Play(sndPaths.firstWav, PlaySoundFlags.SND_FILENAME);
        }

        public static void Explode(string explodeWav)
        {
            Play(explodeWav, PlaySoundFlags.SND_FILENAME);
        }

        public static void Clap(string clapWav)
        {
            Play(clapWav, PlaySoundFlags.SND_FILENAME);
        }

        public static void Applause(string applauseWav)
        {
            Play(applauseWav, PlaySoundFlags.SND_FILENAME);
        }
    }

    public class SoundPaths : EventArgs
    {
        public string firstWav;
        public string secondWav;

        public SoundPaths()
        {
        }

        /// <summary>
        /// secondWav stays null, which suits Autodestruct because it reads only firstWav.
        /// </summary>
        public SoundPaths(string wavPath)
        {
            firstWav = wavPath;
        }

        public SoundPaths(string firstPath, string secondPath)
        {
            firstWav = firstPath;
            secondWav = secondPath;
        }
    }
}
