/*
 * Serves Lua script source to the Lua runtime from text assets loaded through AssetManager.
 * Constructing it installs the instance as the global LuaFileUtils.instance.
 */
using UnityEngine;

namespace cs
{
    public class LuaFileLoader : LuaInterface.LuaFileUtils
    {
        public LuaFileLoader()
        {
            LuaInterface.LuaFileUtils.instance = this;
        }

        /// <summary>
        /// Example: "main" and "main.lua" both load "main.lua.bytes". A null or empty name returns
        /// null without touching AssetManager.
        /// </summary>
        public override byte[] ReadFile(string fileName)
        {
            byte[] buffer = null;
            if (!string.IsNullOrEmpty(fileName))
            {
                if (!fileName.EndsWith(".lua"))
                {
                    fileName += ".lua";
                }
                if (!fileName.EndsWith(".bytes"))
                {
                    fileName += ".bytes";
                }

                AssetObj obj = Singleton<AssetManager>.Get().CreateObject(fileName, typeof(TextAsset), false, false);
                TextAsset asset = obj.Obj as TextAsset;
                // The bytes are taken before the asset object is released. A script that is not
                // found gives null.
                if (asset != null)
                {
                    buffer = asset.bytes;
                }
                Singleton<AssetManager>.Get().DestroyObject(obj);
            }

            return buffer;
        }

        public override string FindFileError(string fileName)
        {
            return string.Format("load lua file filed, no file {0}！", fileName);
        }
    }
}
