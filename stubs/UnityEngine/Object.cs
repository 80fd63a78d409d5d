// Stand-in for the Unity engine: UnityEngine.Object, with Unity's "a destroyed object equals null".
using System;

namespace UnityEngine
{
    public class Object
    {
        private string m_name = string.Empty;
        internal bool m_bDestroyed;

        public string name
        {
            get { return _GetName(); }
            set { _SetName(value); }
        }

        internal virtual string _GetName()
        {
            return m_name;
        }

        internal virtual void _SetName(string a_strName)
        {
            m_name = a_strName;
        }

        public static void Destroy(Object a_obj)
        {
            if (a_obj != null)
            {
                FrameLoop.Destroy(a_obj, true);
            }
        }

        public static void DestroyImmediate(Object a_obj)
        {
            if (a_obj != null)
            {
                FrameLoop.Destroy(a_obj, false);
            }
        }

        public static T Instantiate<T>(T a_original) where T : Object
        {
            return (T)Instantiate((Object)a_original);
        }

        public static Object Instantiate(Object a_original)
        {
            if (a_original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject go = a_original as GameObject;
            if (go != null)
            {
                return go._Clone(null);
            }
            Component comp = a_original as Component;
            if (comp != null)
            {
                GameObject copy = comp.gameObject._Clone(null);
                return copy.GetComponent(comp.GetType());
            }
            Object obj = (Object)a_original.MemberwiseClone();
            obj.m_name = a_original.m_name + "(Clone)";
            return obj;
        }

        internal virtual void _OnDestroyed()
        {
        }

        public override bool Equals(object a_other)
        {
            Object other = a_other as Object;
            if (other == null && a_other != null && !(a_other is Object))
            {
                return false;
            }
            return this == other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", name, GetType().FullName);
        }

        public static bool operator ==(Object a_x, Object a_y)
        {
            bool bXNull = (object)a_x == null || a_x.m_bDestroyed;
            bool bYNull = (object)a_y == null || a_y.m_bDestroyed;
            if (bXNull || bYNull)
            {
                return bXNull && bYNull;
            }
            return ReferenceEquals(a_x, a_y);
        }

        public static bool operator !=(Object a_x, Object a_y)
        {
            return !(a_x == a_y);
        }

        public static implicit operator bool(Object a_obj)
        {
            return a_obj != null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped in this stub; Unity's attribute keeps it in its tooltip field.
        /// </summary>
        public TooltipAttribute(string a_strTooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute
    {
        /// <summary>
        /// Both counts are dropped here; Unity's attribute keeps them in minLines and maxLines.
        /// </summary>
        public TextAreaAttribute(int a_nMinLines, int a_nMaxLines)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    /// <summary>
    /// AddComponent adds the named components first when the object lacks them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        /// <summary>
        /// Only one type can be named here; Unity's attribute also has constructors for two and
        /// three types, kept in m_Type1 and m_Type2.
        /// </summary>
        public RequireComponent(Type a_type)
        {
            m_Type0 = a_type;
        }
    }
}
