using UnityEngine;

namespace cs
{
    /// <summary>
    /// The game's settings asset. Like GuiAdaptData, Get returns null until the asset has loaded,
    /// and caches it once it has.
    /// </summary>
    public class Setting : ScriptableObject
    {
        private static Setting ms_instance = null;

        [Tooltip( "命令表路径" )]
        public string cmdFilePath;

        public static Setting Get()
        {
            if( ms_instance == null )
            {
                AssetObj asset = Singleton<AssetManager>.Get().CreateObject( "Engine/Setting/setting.asset", typeof( Setting ), false, false );
                ms_instance = asset.Obj as Setting;
            }
            return ms_instance;
        }
    }
}
