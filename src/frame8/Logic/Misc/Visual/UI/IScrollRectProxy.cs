using System;

namespace frame8.Logic.Misc.Visual.UI
{
    /// <summary>
    /// Provides an interface for controlling a Scroll Rect every possible way
    /// </summary>
    public interface IScrollRectProxy
    {
        event Action<float> ScrollPositionChanged;
        /// <summary>
        /// Normalized positions run from 0 to 1 across the scrollable range.
        /// </summary>
        void    SetNormalizedPosition(float normalizedPosition);
        float   GetNormalizedPosition();
        float   GetContentSize();
    }
}
