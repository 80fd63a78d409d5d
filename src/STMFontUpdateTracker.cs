/*
 * Keeps a registry from each font to the set of objects that must hear when that font's texture is
 * rebuilt, and forwards Unity's static Font.textureRebuilt event to them. TrackText adds one
 * object under every font in a list and UntrackText removes it, so callers pass the same list to
 * both to undo a registration. The event handler stays attached only while at least one font is
 * tracked: it is added when the first font entry appears and removed when the last one is dropped.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using System.Collections.Generic;

using Object = UnityEngine.Object;
//..................................................
//✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰✰
public static class STMFontUpdateTracker {
    /// <summary>
    /// Cached delegate for RebuildForFont, so the instance removed from Font.textureRebuilt is the
    /// same one that was added.
    /// </summary>
    private static System.Action<Font> m_callback = null;
    static Dictionary<Font, HashSet<IFontUpdateHandler>> m_Tracked = new Dictionary<Font, HashSet<IFontUpdateHandler>>();
    //[[======================================================================================================================================
    static void RebuildForFont(Font f) {
        HashSet<IFontUpdateHandler> texts;
        m_Tracked.TryGetValue(f, out texts);
        if (texts != null) {
            foreach (IFontUpdateHandler text in texts) {
                if (text != null)
                    text.FontTextureChanged();
            }
        }
    }

    public static void TrackText(List<Font> a_arrFonts, IFontUpdateHandler t) {
        if (a_arrFonts == null || t == null || a_arrFonts.Count == 0)
            return; // nothing to do

        for (int fontIndex = 0; fontIndex < a_arrFonts.Count; fontIndex++) {
            Font cur = a_arrFonts[fontIndex];
            HashSet<IFontUpdateHandler> exists;
            m_Tracked.TryGetValue(cur, out exists);
            if (exists == null) {
                // The event is attached only on the step from zero tracked fonts to one; fonts
                // added later share that subscription.
                if (m_Tracked.Count == 0) // Add event handling
                {
                    if (m_callback == null)
                        m_callback = RebuildForFont;

                    Font.textureRebuilt += m_callback;
                }
                exists = new HashSet<IFontUpdateHandler>();
                m_Tracked.Add(cur, exists);
            }
            if (!exists.Contains(t))
                exists.Add(t);
        }
    }

    public static void UntrackText(List<Font> a_arrFonts, IFontUpdateHandler t) {
        if (a_arrFonts == null || t == null || a_arrFonts.Count == 0)
            return; // nothing to do

        for (int fontIndex = 0; fontIndex < a_arrFonts.Count; fontIndex++) {
            Font cur = a_arrFonts[fontIndex];
            HashSet<IFontUpdateHandler> texts;
            m_Tracked.TryGetValue(cur, out texts);
            if (texts != null) {
                texts.Remove(t);
                // A font's set is removed as soon as it empties, so a font key exists only while
                // some object still tracks it.
                if (texts.Count == 0) {
                    m_Tracked.Remove(cur);
                    if (m_Tracked.Count == 0) //if there are no more fonts we're tracking, no need to keep end event registered
                    {
                        if (m_callback != null) {
                            Font.textureRebuilt -= m_callback;
                            m_callback = null;
                        }
                    }
                }
            }
        }
    }
}
