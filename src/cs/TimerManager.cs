namespace cs
{
    /// <summary>
    /// GameWorld creates and ticks it with the other managers; nothing in these scripts sets a timer,
    /// so a tick has no work.
    /// </summary>
    public class TimerManager : Singleton<TimerManager>, IUpdate
    {
        public void Tick(float a_fElapsed)
        {
        }
    }
}
