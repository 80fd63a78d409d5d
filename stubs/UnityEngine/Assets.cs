// Stand-in for the Unity engine's assets: an asset bundle is a folder of files. A TextAsset is a
// file's bytes; a ScriptableObject is filled from JSON, its public and [SerializeField] fields by
// name (as JsonUtility does); a prefab, material, font or other art is a blank placeholder named
// after the file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type a_type)
        {
            // This only constructs the object. Unity's CreateInstance also calls the new object's
            // Awake and OnEnable, and this stub calls neither.
            return (ScriptableObject)Activator.CreateInstance(a_type, true);
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_bytes;

        internal TextAsset(byte[] a_bytes)
        {
            m_bytes = a_bytes;
        }

        public byte[] bytes
        {
            get { return m_bytes; }
        }
    }

    public class AssetBundle : Object
    {
        /// <summary>
        /// Objects that stand in for art a test needs (a prefab carrying components), by full
        /// file path; they are served before the disk is read.
        /// </summary>
        private static readonly Dictionary<string, Object> ms_dictProvided = new Dictionary<string, Object>();
        private readonly string m_strFolder;

        private AssetBundle(string a_strFolder)
        {
            m_strFolder = a_strFolder;
            name = Path.GetFileName(a_strFolder);
        }

        /// <summary>
        /// Serves a_asset for the file a_strFullPath. A GameObject so given leaves the scene with
        /// its whole hierarchy, as a prefab.
        /// </summary>
        public static void Provide(string a_strFullPath, Object a_asset)
        {
            GameObject go = a_asset as GameObject;
            if (go != null)
            {
                go._MarkAsset();
            }
            ms_dictProvided[Path.GetFullPath(a_strFullPath)] = a_asset;
        }

        /// <summary>
        /// Null when the folder does not exist.
        /// </summary>
        public static AssetBundle LoadFromFile(string a_strPath)
        {
            return Directory.Exists(a_strPath) ? new AssetBundle(a_strPath) : null;
        }

        /// <summary>
        /// Null when the folder holds no such file.
        /// </summary>
        public Object LoadAsset(string a_strName, Type a_type)
        {
            string path = Path.GetFullPath(Path.Combine(m_strFolder, a_strName));
            Object provided;
            if (ms_dictProvided.TryGetValue(path, out provided))
            {
                return a_type.IsInstanceOfType(provided) ? provided : null;
            }
            if (!File.Exists(path))
            {
                return null;
            }
            Object asset;
            if (a_type == typeof(TextAsset))
            {
                asset = new TextAsset(File.ReadAllBytes(path));
            }
            else if (typeof(ScriptableObject).IsAssignableFrom(a_type))
            {
                asset = ScriptableObject.CreateInstance(a_type);
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
                {
                    _Fill(asset, doc.RootElement);
                }
            }
            else if (a_type == typeof(GameObject))
            {
                GameObject go = new GameObject();
                go._MarkAsset();
                asset = go;
            }
            else
            {
                asset = (Object)Activator.CreateInstance(a_type, true);
            }
            asset.name = Path.GetFileName(a_strName).Split('.')[0];
            return asset;
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (string file in Directory.GetFiles(m_strFolder))
            {
                T asset = LoadAsset(Path.GetFileName(file), typeof(T)) as T;
                if (asset != null)
                {
                    list.Add(asset);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// The body is empty in this stub, so nothing is released and no loaded object is
        /// destroyed. In Unity, Unload frees the bundle, and when passed true it also destroys the
        /// objects loaded from it.
        /// </summary>
        public void Unload(bool a_bUnloadAllLoadedObjects)
        {
        }

        #region JSON
        private static void _Fill(object a_target, JsonElement a_json)
        {
            for (Type type = a_target.GetType(); type != null && type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    JsonElement value;
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && a_json.TryGetProperty(field.Name, out value))
                    {
                        field.SetValue(a_target, _Read(field.FieldType, value));
                    }
                }
            }
        }

        private static object _Read(Type a_type, JsonElement a_json)
        {
            if (a_type == typeof(string))
            {
                return a_json.GetString();
            }
            if (a_type == typeof(bool))
            {
                return a_json.GetBoolean();
            }
            if (a_type.IsEnum)
            {
                return Enum.ToObject(a_type, a_json.GetInt64());
            }
            if (a_type.IsPrimitive)
            {
                return Convert.ChangeType(a_json.GetDouble(), a_type);
            }
            if (a_type.IsArray)
            {
                Array arr = Array.CreateInstance(a_type.GetElementType(), a_json.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in a_json.EnumerateArray())
                {
                    arr.SetValue(_Read(a_type.GetElementType(), item), i++);
                }
                return arr;
            }
            if (a_type.IsGenericType && a_type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(a_type);
                foreach (JsonElement item in a_json.EnumerateArray())
                {
                    list.Add(_Read(a_type.GetGenericArguments()[0], item));
                }
                return list;
            }
            // Any nested class or struct field is filled here. Unity's JsonUtility fills a nested
            // custom class only when that class is marked [Serializable].
            object obj = Activator.CreateInstance(a_type, true);
            _Fill(obj, a_json);
            return obj;
        }
        #endregion
    }
}
