// Stand-in for Unity's Timeline package: a timeline asset is art, known here only by its length.
namespace UnityEngine.Timeline
{
    public class TimelineAsset : ScriptableObject
    {
        public double fixedDuration;

        public double duration
        {
            get { return fixedDuration; }
        }
    }
}
