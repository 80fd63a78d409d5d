using System;
using UnityEngine;

namespace cs
{
    /// <summary>
    /// The font settings of a TextGraphic; its TextGenerator reads the same instance.
    /// </summary>
    [Serializable]
    public class TextData
    {
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public bool bestFit;
        public int minSize;
        public int maxSize;
        public TextAnchor alignment;
        public bool alignByGeometry;
        public bool richText;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
        public float lineSpacing;

        /// <summary>
        /// A new instance on each read, so no two texts share their settings.
        /// </summary>
        public static TextData defaultTextData
        {
            get
            {
                TextData data = new TextData();
                data.fontSize = 14;
                data.lineSpacing = 1f;
                data.richText = true;
                data.minSize = 10;
                data.maxSize = 40;
                return data;
            }
        }
    }
}
