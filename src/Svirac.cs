/*
 * Plays a sound stream synchronously, blocking the caller until playback finishes.
 */
using System.IO;
using System.Media;

namespace quariZa
{
    public static class Svirac
    {
        public static void startaj(Stream datoteka)
        {
            // Any failure, such as an unreadable stream, is silently ignored.
            try
            {
                using (SoundPlayer player = new SoundPlayer())
                {
                    player.Stream = datoteka;
                    player.PlaySync();
                    player.Dispose();
                }
            }
            catch
            {

            }
        }
    }
}
