/*
 * Loads assets from per-folder asset bundles and keeps each bundle's reference count. CreateObject
 * finds the package from the path's folder and takes a reference to it. It then loads at once, or
 * queues the object so that the next Tick completes both the bundle and the asset. _Load takes the
 * asset from the bundle and, for a GameObject, reuses a pooled instance of the same path or makes
 * a new one. DestroyObject undoes this: it pools or destroys the instance, drops the reference and
 * lets the package unload once no references remain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace cs
{
    /// <summary>
    /// A package is one folder under the media root, loaded as one asset bundle. It stays loaded
    /// while objects or callers hold references to it.
    /// </summary>
    public class AssetPackage
    {
        /// <summary>
        /// Folder part of the media path. It is both the key in m_dictPackages and the path whose
        /// bundle file is opened.
        /// </summary>
        private readonly string m_strName;
        private int m_nRefCount = 0;
        /// <summary>
        /// Invalid and Error both allow Load to try again. Loading and Done make Load do nothing.
        /// </summary>
        private EAssetLoadState m_eLoadState = EAssetLoadState.Invalid;
        private AssetBundle m_assetBundle = null;

        public AssetPackage(string a_strName)
        {
            m_strName = a_strName;
        }

        public AssetBundle assetBundle
        {
            get { return m_assetBundle; }
        }

        public EAssetLoadState LoadState
        {
            get { return m_eLoadState; }
        }

        /// <summary>
        /// An asynchronous load finishes on the next AssetManager.Tick. A missing folder ends in
        /// Error.
        /// </summary>
        public void Load(bool a_bAsync)
        {
            if (m_eLoadState == EAssetLoadState.Invalid || m_eLoadState == EAssetLoadState.Error)
            {
                m_eLoadState = EAssetLoadState.Loading;
                if (!a_bAsync)
                {
                    _FinishLoad();
                }
            }
        }

        public void AddRef()
        {
            m_nRefCount++;
        }

        public void RemoveRef()
        {
            m_nRefCount--;
        }

        /// <summary>
        /// Unloads only when nobody holds a reference any more.
        /// </summary>
        public void Unload()
        {
            // Two objects from the same folder share one package, so destroying the first leaves
            // the count at 1 and keeps the bundle.
            if (m_nRefCount <= 0)
            {
                if (m_assetBundle != null)
                {
                    // Unload(false) frees the bundle, while assets and instances already taken
                    // from it stay alive.
                    m_assetBundle.Unload(false);
                    m_assetBundle = null;
                }
                // Back to Invalid, so a later Load reopens the bundle file.
                m_eLoadState = EAssetLoadState.Invalid;
            }
        }

        internal void _FinishLoad()
        {
            // Only Loading acts. Several queued objects share one package, and later calls for it
            // in the same Tick do nothing.
            if (m_eLoadState == EAssetLoadState.Loading)
            {
                m_assetBundle = AssetBundle.LoadFromFile(Utility.MediaPathToFullPath(m_strName));
                m_eLoadState = m_assetBundle != null ? EAssetLoadState.Done : EAssetLoadState.Error;
            }
        }
    }

    /// <summary>
    /// What CreateObject hands out: the loaded asset, and for a prefab the GameObject made from it.
    /// </summary>
    public class AssetObj
    {
        public Object Obj = null;
        public GameObject gameObject = null;
        /// <summary>
        /// Loading until _Load ends it as Done or Error; DestroyObject sets CancelLoad.
        /// </summary>
        public EAssetLoadState LoadState = EAssetLoadState.Invalid;

        internal string m_strPath;
        internal Type m_type;
        internal bool m_bUsePool;
        internal AssetPackage m_package;
    }

    /// <summary>
    /// Loads assets by media path (relative to Utility.MediaPathToFullPath's root). Pooled
    /// GameObjects go back inactive and detached on DestroyObject and are handed out again by the
    /// next CreateObject of the same path.
    /// </summary>
    public class AssetManager : Singleton<AssetManager>, IUpdate
    {
        /// <summary>
        /// Entries are created once per folder and never removed; only their bundles are unloaded.
        /// </summary>
        private Dictionary<string, AssetPackage> m_dictPackages = new Dictionary<string, AssetPackage>();
        /// <summary>
        /// Keyed by the full media path, so only instances of the same asset are reused.
        /// </summary>
        private Dictionary<string, Stack<GameObject>> m_dictPool = new Dictionary<string, Stack<GameObject>>();
        /// <summary>
        /// Objects created with a_bAsync, waiting for the next Tick.
        /// </summary>
        private List<AssetObj> m_listLoading = new List<AssetObj>();

        public AssetObj CreateObject(string a_strPath, Type a_type, bool a_bUsePool, bool a_bAsync = false)
        {
            AssetObj obj = new AssetObj();
            obj.m_strPath = a_strPath;
            obj.m_type = a_type;
            obj.m_bUsePool = a_bUsePool;
            obj.m_package = GetAssetPackage(GetPackageNameByMediaPath(a_strPath), false);
            // The reference is taken before any load, so it is held even if loading fails;
            // DestroyObject releases it.
            obj.m_package.AddRef();
            obj.LoadState = EAssetLoadState.Loading;
            if (a_bAsync)
            {
                // This only marks the package Loading; the bundle is opened in Tick.
                obj.m_package.Load(true);
                m_listLoading.Add(obj);
            }
            else
            {
                _Load(obj);
            }
            return obj;
        }

        public void DestroyObject(AssetObj a_obj)
        {
            // DestroyObject clears m_package, so a second call on the same object does nothing.
            if (a_obj == null || a_obj.m_package == null)
            {
                return;
            }
            // Removes the object from the queue if it is still waiting, so Tick never loads it.
            m_listLoading.Remove(a_obj);
            if (a_obj.gameObject != null)
            {
                if (a_obj.m_bUsePool)
                {
                    a_obj.gameObject.SetActive(false);
                    // Detached so the instance is not destroyed along with its old parent; false
                    // keeps its local transform values.
                    a_obj.gameObject.transform.SetParent(null, false);
                    _GetPool(a_obj.m_strPath).Push(a_obj.gameObject);
                }
                else
                {
                    Object.Destroy(a_obj.gameObject);
                }
            }
            a_obj.gameObject = null;
            a_obj.Obj = null;
            a_obj.LoadState = EAssetLoadState.CancelLoad;
            a_obj.m_package.RemoveRef();
            // Unload acts only once the reference count has reached zero.
            a_obj.m_package.Unload();
            a_obj.m_package = null;
        }

        /// <summary>
        /// The folder part of a media path: "Base/Scripts/Init.lua.bytes" gives "Base/Scripts".
        /// </summary>
        public string GetPackageNameByMediaPath(string a_strMediaPath)
        {
            int index = a_strMediaPath.LastIndexOf('/');
            return index < 0 ? string.Empty : a_strMediaPath.Substring(0, index);
        }

        /// <summary>
        /// The package record for a folder, created on first request; a_bLoad also loads it.
        /// </summary>
        public AssetPackage GetAssetPackage(string a_strPackageName, bool a_bLoad)
        {
            AssetPackage pack;
            if (!m_dictPackages.TryGetValue(a_strPackageName, out pack))
            {
                pack = new AssetPackage(a_strPackageName);
                m_dictPackages.Add(a_strPackageName, pack);
            }
            if (a_bLoad)
            {
                pack.Load(false);
            }
            return pack;
        }

        public void Tick(float a_fElapsed)
        {
            if (m_listLoading.Count > 0)
            {
                // Copied and emptied first; every object queued before this Tick finishes in it.
                AssetObj[] arrLoading = m_listLoading.ToArray();
                m_listLoading.Clear();
                for (int i = 0; i < arrLoading.Length; i++)
                {
                    // The package's pending load is completed first, so _Load finds it Done or
                    // Error.
                    arrLoading[i].m_package._FinishLoad();
                    _Load(arrLoading[i]);
                }
            }
        }

        protected override void _Clear()
        {
            // Only idle pooled instances are destroyed here. Objects still handed out and the
            // packages are left as they are.
            foreach (Stack<GameObject> pool in m_dictPool.Values)
            {
                foreach (GameObject go in pool)
                {
                    Object.Destroy(go);
                }
            }
            m_dictPool.Clear();
            m_listLoading.Clear();
        }

        private void _Load(AssetObj a_obj)
        {
            // Does nothing for a package that is already Done. A package that is Invalid or Error
            // is loaded now.
            a_obj.m_package.Load(false);
            if (a_obj.m_package.LoadState != EAssetLoadState.Done)
            {
                a_obj.LoadState = EAssetLoadState.Error;
                return;
            }
            a_obj.Obj = a_obj.m_package.assetBundle.LoadAsset(Utility.GetFileName(a_obj.m_strPath, true), a_obj.m_type);
            if (a_obj.Obj == null)
            {
                a_obj.LoadState = EAssetLoadState.Error;
                return;
            }
            GameObject prefab = a_obj.Obj as GameObject;
            if (prefab != null)
            {
                Stack<GameObject> pool = _GetPool(a_obj.m_strPath);
                // Pops until it finds an instance. Unity's null comparison treats destroyed
                // GameObjects as null, so pooled instances destroyed elsewhere are skipped.
                while (pool.Count > 0 && a_obj.gameObject == null)
                {
                    a_obj.gameObject = pool.Pop();
                }
                if (a_obj.gameObject == null)
                {
                    a_obj.gameObject = Object.Instantiate(prefab);
                    // Takes the prefab's name, without the "(Clone)" suffix that Instantiate adds.
                    a_obj.gameObject.name = prefab.name;
                }
            }
            // Assets that are not GameObjects end Done with gameObject still null.
            a_obj.LoadState = EAssetLoadState.Done;
        }

        private Stack<GameObject> _GetPool(string a_strPath)
        {
            Stack<GameObject> pool;
            if (!m_dictPool.TryGetValue(a_strPath, out pool))
            {
                pool = new Stack<GameObject>();
                m_dictPool.Add(a_strPath, pool);
            }
            return pool;
        }
    }
}
