namespace cs
{
    /// <summary>
    /// GameWorld creates and ticks it with the other managers; nothing in these scripts plays sound,
    /// so a tick has no work.
    /// </summary>
    public class AudioManager : Singleton<AudioManager>, IUpdate
    {
        public void Tick(float a_fElapsed)
        {
        }
    }
}
