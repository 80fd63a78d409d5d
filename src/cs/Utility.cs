using System.IO;
using UnityEngine;

namespace cs
{
    public static class Utility
    {
        /// <summary>
        /// Fixed-point scale: one unit is 1000, as a second is 1000 milliseconds.
        /// </summary>
        public const float floatRate = 1000f;
        public const int intRate = 1000;

        /// <summary>
        /// The last path segment, with or without its extension ("a/b.prefab" gives "b").
        /// </summary>
        public static string GetFileName(string a_strPath, bool a_bWithExtension)
        {
            return a_bWithExtension ? Path.GetFileName(a_strPath) : Path.GetFileNameWithoutExtension(a_strPath);
        }

        /// <summary>
        /// Media paths are relative to the media root, Application.dataPath + "/Media".
        /// </summary>
        public static string MediaPathToFullPath(string a_strMediaPath)
        {
            return string.Format("{0}/Media/{1}", Application.dataPath, a_strMediaPath);
        }

        /// <summary>
        /// The nearest GuiObject of the given type at or above a_trans, or null.
        /// </summary>
        public static GuiObject FindGuiObjectOwner(Transform a_trans, EGuiObjectType a_eType)
        {
            for (Transform trans = a_trans; trans != null; trans = trans.parent)
            {
                GuiObject obj = trans.GetComponent<GuiObject>();
                if (obj != null && obj.objectType == a_eType)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// The nearest GuiScrollView at or above a_trans, or null.
        /// </summary>
        public static GuiScrollView FindGuiScrollOwner(Transform a_trans)
        {
            return a_trans.GetComponentInParent<GuiScrollView>();
        }
    }
}
