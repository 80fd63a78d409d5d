using System.Collections.Generic;

namespace cs
{
    /// <summary>
    /// One lockstep frame: its index and the commands to run in it. Frames are pooled by the frame
    /// managers, so commands stays null until a frame is first filled.
    /// </summary>
    public class Frame
    {
        public int frameIdx = 0;
        public List<FrameCommand> commands = null;
    }

    /// <summary>
    /// What a frame manager is started with. The managers here need nothing from it.
    /// </summary>
    public class FrameData
    {
    }
}
