// Stand-in for the Unity engine: GameObject and its components, with Unity's activation rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_listComponents = new List<Component>();
        private bool m_bActiveSelf = true;
        /// <summary>
        /// Loaded assets (prefabs) sit outside the scene: Find skips them and the frame loop sends
        /// their behaviours nothing.
        /// </summary>
        internal bool m_bIsAsset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string a_strName) : this(a_strName, null)
        {
        }

        public GameObject(string a_strName, params Type[] a_components)
        {
            name = a_strName;
            _Attach(new Transform());
            FrameLoop.ms_listGameObjects.Add(this);
            if (a_components != null)
            {
                foreach (Type type in a_components)
                {
                    AddComponent(type);
                }
            }
        }

        public Transform transform
        {
            get { return (Transform)m_listComponents[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_bActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return !m_bDestroyed && m_bActiveSelf && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool a_bValue)
        {
            if (m_bActiveSelf != a_bValue)
            {
                m_bActiveSelf = a_bValue;
                _RefreshTree();
            }
        }

        /// <summary>
        /// A name that contains '/' is compared whole against each object's name in this stub,
        /// unlike Unity, which walks such a name as a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string a_strName)
        {
            foreach (GameObject go in FrameLoop.ms_listGameObjects.ToArray())
            {
                if (!go.m_bIsAsset && go.activeInHierarchy && go.name == a_strName)
                {
                    return go;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type a_type)
        {
            // Only the first type of each RequireComponent attribute is added here, unlike Unity,
            // which also adds the attribute's second and third required types.
            foreach (RequireComponent require in a_type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (require.m_Type0 != null && GetComponent(require.m_Type0) == null)
                {
                    AddComponent(require.m_Type0);
                }
            }
            if (a_type == typeof(RectTransform))
            {
                return transform is RectTransform ? transform : _ReplaceTransform(new RectTransform());
            }
            Component comp = (Component)Activator.CreateInstance(a_type, true);
            _Attach(comp);
            MonoBehaviour behaviour = comp as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour._Refresh();
            }
            return comp;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type a_type)
        {
            foreach (Component comp in m_listComponents)
            {
                if (!comp.m_bDestroyed && a_type.IsInstanceOfType(comp))
                {
                    return comp;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)_FindInChildren(typeof(T));
        }

        /// <summary>
        /// The walk checks inactive objects too in this stub, unlike Unity, whose
        /// GetComponentInParent without includeInactive skips components on inactive GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform trans = transform; trans != null; trans = trans.parent)
            {
                Component comp = trans.gameObject.GetComponent(typeof(T));
                if (comp != null)
                {
                    return (T)(object)comp;
                }
            }
            return default(T);
        }

        #region engine internals
        internal override void _OnDestroyed()
        {
            Transform trans = transform;
            for (int i = trans.childCount - 1; i >= 0; i--)
            {
                FrameLoop.Destroy(trans.GetChild(i).gameObject, false);
            }
            foreach (Component comp in m_listComponents.ToArray())
            {
                if (!(comp is Transform))
                {
                    FrameLoop.Destroy(comp, false);
                }
            }
            trans.m_bDestroyed = true;
            trans._Detach();
            FrameLoop.ms_listGameObjects.Remove(this);
        }

        /// <summary>
        /// This object and everything below it leave the scene, as a prefab's hierarchy.
        /// </summary>
        internal void _MarkAsset()
        {
            m_bIsAsset = true;
            FrameLoop.ms_listGameObjects.Remove(this);
            foreach (Transform child in transform)
            {
                child.gameObject._MarkAsset();
            }
        }

        private Component _FindInChildren(Type a_type)
        {
            if (!activeInHierarchy)
            {
                return null;
            }
            Component comp = GetComponent(a_type);
            if (comp != null)
            {
                return comp;
            }
            foreach (Transform child in transform)
            {
                comp = child.gameObject._FindInChildren(a_type);
                if (comp != null)
                {
                    return comp;
                }
            }
            return null;
        }

        private void _Attach(Component a_comp)
        {
            a_comp.m_gameObject = this;
            m_listComponents.Add(a_comp);
        }

        private Transform _ReplaceTransform(Transform a_new)
        {
            Transform old = transform;
            a_new.m_gameObject = this;
            a_new._TakeOver(old);
            m_listComponents[0] = a_new;
            return a_new;
        }

        /// <summary>
        /// Sends Awake, OnEnable and OnDisable to every behaviour below whose state changed.
        /// </summary>
        internal void _RefreshTree()
        {
            foreach (Component comp in m_listComponents.ToArray())
            {
                MonoBehaviour behaviour = comp as MonoBehaviour;
                if (behaviour != null)
                {
                    behaviour._Refresh();
                }
            }
            foreach (Transform child in transform)
            {
                child.gameObject._RefreshTree();
            }
        }

        /// <summary>
        /// A copy of this object and everything below it. References among the copied objects
        /// are pointed at their copies, as Unity's Instantiate does.
        /// </summary>
        internal GameObject _Clone(Transform a_parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = _CloneTree(map, a_parent);
            copy.name = name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    _CopyFields(pair.Key, pair.Value, map);
                }
            }
            copy._RefreshTree();
            return copy;
        }

        private GameObject _CloneTree(Dictionary<Object, Object> a_map, Transform a_parent)
        {
            GameObject copy = new GameObject(name);
            copy.m_bActiveSelf = m_bActiveSelf;
            a_map[this] = copy;
            if (transform is RectTransform)
            {
                copy._ReplaceTransform(new RectTransform());
            }
            a_map[transform] = copy.transform;
            copy.transform._SetParentRaw(a_parent);
            foreach (Component comp in m_listComponents)
            {
                if (!(comp is Transform) && !comp.m_bDestroyed)
                {
                    Component compCopy = (Component)Activator.CreateInstance(comp.GetType(), true);
                    copy._Attach(compCopy);
                    a_map[comp] = compCopy;
                }
            }
            foreach (Transform child in transform)
            {
                child.gameObject._CloneTree(a_map, copy.transform);
            }
            return copy;
        }

        private static void _CopyFields(object a_src, object a_dst, Dictionary<Object, Object> a_map)
        {
            for (Type type = a_src.GetType(); type != null && type != typeof(Object); type = type.BaseType)
            {
                if (type == typeof(MonoBehaviour))
                {
                    continue;
                }
                // Every instance field of the component is copied here, private or public, with or
                // without SerializeField, and only readonly fields and the stub's link fields are
                // skipped. Unity's Instantiate copies just the fields its serializer writes.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.Name == "m_gameObject" || field.Name == "m_parent" || field.Name == "m_listChildren" || field.IsInitOnly)
                    {
                        continue;
                    }
                    field.SetValue(a_dst, _CopyValue(field.GetValue(a_src), a_map));
                }
            }
        }

        private static object _CopyValue(object a_value, Dictionary<Object, Object> a_map)
        {
            Object obj = a_value as Object;
            Object mapped;
            if (obj is not null && a_map.TryGetValue(obj, out mapped))
            {
                return mapped;
            }
            Array arr = a_value as Array;
            if (arr != null)
            {
                Array arrCopy = (Array)arr.Clone();
                for (int i = 0; i < arrCopy.Length; i++)
                {
                    arrCopy.SetValue(_CopyValue(arr.GetValue(i), a_map), i);
                }
                return arrCopy;
            }
            if (a_value is IList && a_value.GetType().IsGenericType && a_value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList listCopy = (IList)Activator.CreateInstance(a_value.GetType());
                foreach (object item in (IList)a_value)
                {
                    listCopy.Add(_CopyValue(item, a_map));
                }
                return listCopy;
            }
            // A plain [Serializable] class of the game's gets its own copy, as the engine's
            // serializer gives it.
            Type valueType = a_value == null ? null : a_value.GetType();
            if (valueType != null && valueType.IsClass && valueType.IsDefined(typeof(SerializableAttribute), false)
                && valueType.Assembly == typeof(Object).Assembly && !(a_value is Object))
            {
                object copy = Activator.CreateInstance(valueType, true);
                _CopyFields(a_value, copy, a_map);
                return copy;
            }
            // Any other reference, a Dictionary for example, ends up shared by the source and the
            // copy in this stub. In Unity, a field that isn't serialized keeps the value the new
            // instance gets from its own initializer.
            return a_value;
        }
        #endregion
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        internal override string _GetName()
        {
            return m_gameObject.name;
        }

        internal override void _SetName(string a_strName)
        {
            m_gameObject.name = a_strName;
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type a_type)
        {
            return m_gameObject.GetComponent(a_type);
        }

        public T GetComponentInChildren<T>()
        {
            return m_gameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInParent<T>()
        {
            return m_gameObject.GetComponentInParent<T>();
        }

        internal override void _OnDestroyed()
        {
            m_gameObject.m_listComponents.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_bEnabled = true;

        public bool enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (m_bEnabled != value)
                {
                    m_bEnabled = value;
                    MonoBehaviour behaviour = this as MonoBehaviour;
                    if (behaviour != null)
                    {
                        behaviour._Refresh();
                    }
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_bEnabled && m_gameObject != null && m_gameObject.activeInHierarchy; }
        }
    }

    /// <summary>
    /// The frame loop finds its message methods (Awake, OnEnable, Start, Update, LateUpdate,
    /// OnDisable, OnDestroy) by name, whatever their visibility.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_bAwoken;
        internal bool m_bStarted;
        internal bool m_bEnableSent;

        /// <summary>
        /// Awake the first time the object is active; OnEnable/OnDisable when "enabled and active"
        /// changes.
        /// </summary>
        internal void _Refresh()
        {
            if (m_gameObject.m_bIsAsset)
            {
                return;
            }
            if (!m_bAwoken && !m_bDestroyed && m_gameObject.activeInHierarchy)
            {
                m_bAwoken = true;
                FrameLoop.ms_listBehaviours.Add(this);
                FrameLoop.SendMessage(this, "Awake");
            }
            bool bEnable = m_bAwoken && !m_bDestroyed && isActiveAndEnabled;
            if (bEnable != m_bEnableSent)
            {
                m_bEnableSent = bEnable;
                FrameLoop.SendMessage(this, bEnable ? "OnEnable" : "OnDisable");
            }
        }

        internal override void _OnDestroyed()
        {
            if (m_bEnableSent)
            {
                m_bEnableSent = false;
                FrameLoop.SendMessage(this, "OnDisable");
            }
            if (m_bAwoken)
            {
                FrameLoop.SendMessage(this, "OnDestroy");
            }
            FrameLoop.ms_listBehaviours.Remove(this);
            base._OnDestroyed();
        }
    }
}
