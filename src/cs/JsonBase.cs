/*
 * Loads, once per process, a ScriptableObject asset that maps message names to command ids. Load
 * caches the asset in a static AssetObj and turns the serialized array into a dictionary on first
 * load. UnLoad destroys the cached object, and the next Load builds it again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace cs
{
    [System.Serializable]
    public class JsonBase : ScriptableObject
    {
        [SerializeField]
        private JsonInfo[] m_arrJsonInfos;
        private Dictionary<string, JsonInfo> m_dictJsonInfo;

        private static AssetObj ms_LoadedJson = null;

        /// <summary>
        /// Later calls return the cached object without rebuilding the dictionary.
        /// </summary>
        public static JsonBase Load()
        {
            if (ms_LoadedJson != null)
            {
                return ms_LoadedJson.Obj as JsonBase;
            }
            ms_LoadedJson = Singleton<AssetManager>.Get().CreateObject(Setting.Get().cmdFilePath, typeof(JsonBase), false, false);
            JsonBase loadedJson = ms_LoadedJson.Obj as JsonBase;
            loadedJson._Optimize();
            return loadedJson;
        }

        public static void UnLoad()
        {
            if (ms_LoadedJson != null)
            {
                Singleton<AssetManager>.Get().DestroyObject(ms_LoadedJson);
                ms_LoadedJson = null;
            }
        }

        [LuaInterface.NoToLua]
        public void Setup(JsonInfo[] a_arrJsonInfos)
        {
            m_arrJsonInfos = a_arrJsonInfos;
        }

        /// <summary>
        /// Requires a dictionary built by Load. An unknown name returns 0, and a null name makes
        /// TryGetValue throw.
        /// </summary>
        public int GetCmdID(string a_strName)
        {
            JsonInfo info = null;
            m_dictJsonInfo.TryGetValue(a_strName, out info);
            if (info != null)
            {
                return info.id;
            }
            return 0;
        }

        private void _Optimize()
        {
            if ( m_dictJsonInfo == null)
            {
                m_dictJsonInfo = new Dictionary<string, JsonInfo>();
                for (int i = 0; i < m_arrJsonInfos.Length; i++)
                {
                    // Dictionary.Add throws on a duplicate name, so every entry in the asset must
                    // have a unique name.
                    m_dictJsonInfo.Add(m_arrJsonInfos[i].name, m_arrJsonInfos[i]);
                }
            }
        }
    }
}
