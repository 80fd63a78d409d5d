using System.Collections.Generic;
using UnityEngine;

namespace cs
{
    /// <summary>
    /// The root of a UI object: a window (UI), a part of one such as a list item (Node), or UI
    /// shown in the scene (SceneUI). It owns the GuiControls below it, down to the next GuiObject.
    /// </summary>
    public class GuiObject : MonoBehaviour
    {
        private string m_strName = string.Empty;
        private EGuiObjectType m_eType = EGuiObjectType.Node;
        private bool m_bInitialized = false;
        private List<GuiControl> m_listControls = new List<GuiControl>();

        public string Name
        {
            get { return m_strName; }
        }

        public EGuiObjectType objectType
        {
            get { return m_eType; }
        }

        /// <summary>
        /// Sets up every control this object owns, clearing them first when it is set up again.
        /// With a_bInitChildren the GuiObjects below are set up too, as Nodes named after their
        /// GameObjects. False when a control fails.
        /// </summary>
        public bool Initialize(string a_strName, EGuiObjectType a_eType, bool a_bInitChildren)
        {
            if (m_bInitialized)
            {
                Clear();
            }
            m_strName = a_strName;
            m_eType = a_eType;
            m_bInitialized = true;

            List<GuiObject> listChildren = new List<GuiObject>();
            m_listControls.Clear();
            _CollectControls(transform, listChildren);

            bool bResult = true;
            for (int i = 0; i < m_listControls.Count; ++i)
            {
                bResult &= m_listControls[i].Initialize(this);
            }
            if (a_bInitChildren)
            {
                for (int i = 0; i < listChildren.Count; ++i)
                {
                    bResult &= listChildren[i].Initialize(listChildren[i].name, EGuiObjectType.Node, true);
                }
            }
            return bResult;
        }

        public void Clear()
        {
            for (int i = 0; i < m_listControls.Count; ++i)
            {
                if (m_listControls[i] != null)
                {
                    m_listControls[i].Clear();
                }
            }
            m_listControls.Clear();
            m_bInitialized = false;
        }

        private void _CollectControls(Transform a_trans, List<GuiObject> a_listChildren)
        {
            GuiControl control = a_trans.GetComponent<GuiControl>();
            if (control != null)
            {
                m_listControls.Add(control);
            }
            foreach (Transform child in a_trans)
            {
                GuiObject obj = child.GetComponent<GuiObject>();
                if (obj != null)
                {
                    a_listChildren.Add(obj);
                }
                else
                {
                    _CollectControls(child, a_listChildren);
                }
            }
        }
    }
}
