/*
 * Plain data holder for music and sound-effect levels and whether each is playing.
 */
namespace Framework
{
    public class AudioPreferences
    {
        public float SFXBank;
        public float MusicBank;
        public bool MusicPlaying;
        public bool SFXPlaying;
    }
}
