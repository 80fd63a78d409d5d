// Stand-in for tolua#'s LuaFileUtils: the one file reader that DoFile and require go through.
using System.IO;

namespace LuaInterface
{
    public class LuaFileUtils
    {
        /// <summary>
        /// Set by the subclass constructors; the last loader made serves every read.
        /// </summary>
        protected static LuaFileUtils instance = null;

        public static LuaFileUtils Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LuaFileUtils();
                }
                return instance;
            }
        }

        /// <summary>
        /// The file's bytes, or null when there is none.
        /// </summary>
        public virtual byte[] ReadFile(string fileName)
        {
            return File.Exists(fileName) ? File.ReadAllBytes(fileName) : null;
        }

        public virtual string FindFileError(string fileName)
        {
            return string.Format("cannot open {0}", fileName);
        }
    }
}
