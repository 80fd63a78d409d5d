/*
 * Bridges a Unity InputField to a Lua callback: Initialize finds the InputField on the same object
 * and subscribes OnValueChanged, which passes each new string to whatever LuaFunction is stored in
 * onValueChanged. Text reads and writes the field directly, so Initialize must have succeeded
 * before it is used.
 */
namespace cs
{

    using UnityEngine;
    using UnityEngine.UI;
    using LuaInterface;

    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(Image))]
    [RequireComponent(typeof(InputField))]
    public class GuiInputFiled : GuiControl
    {
        private InputField m_inputFiled = null;

        private GameObject m_placeHode = null;

        private Text m_text = null;

        LuaFunction m_onValueChanged = null;

        public LuaFunction onValueChanged
        {
            get { return m_onValueChanged; }
            // Disposes the LuaFunction held so far before storing the new one, so the control owns
            // the callback it holds, and assigning null just releases the old one.
            set
            {
                if (m_onValueChanged != null)
                {
                    m_onValueChanged.Dispose();
                    m_onValueChanged = null;
                }
                m_onValueChanged = value;
            }
        }

        public override bool Initialize(GuiObject a_object)
        {
            if (base.Initialize(a_object))
            {
                m_inputFiled = GetComponent<InputField>();
                // Initialization fails when no InputField is found, and no listener is registered
                // in that case.
                if (m_inputFiled == null)
                {
                    return false;
                }
                
                m_inputFiled.onValueChanged.AddListener(OnValueChanged);
                
                return true;
            }
            return false;
        }

        public override void Clear()
        {
            base.Clear();
        }

        public void Show()
        {
            Show(false, null);
        }

        public void Hide()
        {
            Hide(false, null);
        }

        public void OnValueChanged(string a_str)
        {
            if (onValueChanged != null)
            {
                onValueChanged.Call(a_str);
            }
        }

        public string Text
        {
            get { return m_inputFiled.text; }
            set { m_inputFiled.text = value; }
        }
    }
}
