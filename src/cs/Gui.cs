/*
 * GUI enums: window states from Invalid (-1) and Closed (0) through FadeOut, layers from 1
 * (Bottom) to 6 (TopMost), and object types 1 to 3.
 */
using UnityEngine;
using LuaInterface;
using UnityEngine.UI;
using Debugger;

namespace cs
{
    public enum EGuiState
    {
        Invalid = -1,
        Closed = 0,
        FadeIn,
        Opened,
        FadeOut
    }

    public enum EGuiLayer
    {
        Bottom  = 1,
        Low     = 2,
        Middle  = 3,
        High    = 4,
        Top     = 5,
        TopMost = 6,
    }

    public enum EGuiObjectType
    {
        UI      = 1,
        Node    = 2,
        SceneUI = 3,
    }
}
