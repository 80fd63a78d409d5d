using System.Collections.Generic;
using UnityEngine;

namespace cs
{
    /// <summary>
    /// A row of tabs: each child GuiObject is one tab, in sibling order. At most one Element is
    /// selected at a time.
    /// </summary>
    public class GuiTabPage : GuiControl
    {
        public class Element
        {
            private GuiTabPage m_parent;
            private bool m_bSelect = false;
            private int m_nInsIndex = -1;
            private int m_nLogicIndex = -1;

            public Element(GuiTabPage a_parent)
            {
                m_parent = a_parent;
            }

            /// <summary>
            /// The script's own index for this tab (-1 when not given).
            /// </summary>
            public int LogicIndex
            {
                get { return m_nLogicIndex; }
                set { m_nLogicIndex = value; }
            }

            /// <summary>
            /// Selecting this element deselects the page's previous selection.
            /// </summary>
            public bool IsSelect
            {
                get { return m_bSelect; }
                set { m_parent._Select(this, value); }
            }

            /// <summary>
            /// The tab's GuiObject, or null when the index is out of range.
            /// </summary>
            public GuiObject Obj
            {
                get { return m_parent._GetTab(m_nInsIndex); }
            }

            /// <summary>
            /// a_nInsIndex is the tab's child index under the page.
            /// </summary>
            public void Initialize(bool a_bSelect, int a_nInsIndex, int a_nLogicIndex)
            {
                m_nInsIndex = a_nInsIndex;
                m_nLogicIndex = a_nLogicIndex;
                IsSelect = a_bSelect;
            }

            internal void _SetSelect(bool a_bSelect)
            {
                m_bSelect = a_bSelect;
            }
        }

        private List<GuiObject> m_listTabs = new List<GuiObject>();
        private Element m_selected = null;

        public override bool Initialize(GuiObject a_object)
        {
            if (base.Initialize(a_object))
            {
                m_listTabs.Clear();
                foreach (Transform child in transform)
                {
                    GuiObject tab = child.GetComponent<GuiObject>();
                    if (tab != null)
                    {
                        m_listTabs.Add(tab);
                    }
                }
                return true;
            }
            return false;
        }

        public override void Clear()
        {
            m_selected = null;
            base.Clear();
        }

        private GuiObject _GetTab(int a_nIndex)
        {
            return a_nIndex >= 0 && a_nIndex < m_listTabs.Count ? m_listTabs[a_nIndex] : null;
        }

        private void _Select(Element a_element, bool a_bSelect)
        {
            if (a_bSelect)
            {
                if (m_selected != null && m_selected != a_element)
                {
                    m_selected._SetSelect(false);
                }
                m_selected = a_element;
            }
            else if (m_selected == a_element)
            {
                m_selected = null;
            }
            a_element._SetSelect(a_bSelect);
        }
    }
}
