/*
 * A Lua file loader that makes itself the global LuaFileUtils instance when constructed, maps
 * script names to disk paths, and returns the file bytes, or null after logging a missing file.
 */
using UnityEngine;
using System.IO;
using cs;

public class D2SkillLuaLoader : LuaInterface.LuaFileUtils
{
    public D2SkillLuaLoader()
    {
        LuaInterface.LuaFileUtils.instance = this;
    }

    public override byte[] ReadFile( string fileName )
    {
        byte[] data = null;

        // A null or empty name skips every lookup and returns null without logging.
        if( !string.IsNullOrEmpty( fileName ) )
        {
            if( !fileName.EndsWith( ".lua" ) )
            {
                fileName += ".lua";
            }

            string fullPath;
            if( fileName.StartsWith( "Assets/" ) )
            {
                int index = fileName.IndexOf( '/' );
                // E.g. "Assets/Skill/Main" becomes "Assets/Skill/Main.lua"; the first '/' is at
                // index 6, so Substring(7) gives "Skill/Main.lua", read from Application.dataPath
                // + "/Skill/Main.lua".
                fullPath = string.Format( "{0}/{1}", Application.dataPath, fileName.Substring( index + 1 ) );
            }
            else
            {
                fullPath = Utility.MediaPathToFullPath( fileName );
            }

            if( File.Exists( fullPath ) )
            {
                data = File.ReadAllBytes( fullPath );
            }
            else
            {
                cs.Logger.Error( "lua文件 {0} 不存在！", fullPath );
            }
        }

        return data;
    }

    public override string FindFileError( string fileName )
    {
        return string.Format( "load lua file filed, no file {0}！", fileName );
    }
}
