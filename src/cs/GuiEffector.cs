/*
 * GuiControl subclass whose Unity Reset hook does nothing extra.
 */
using UnityEngine;
using UnityEngine.Timeline;
using LuaInterface;

namespace cs
{
    public class GuiEffector : GuiControl
    {
        private void Reset()
        {
        }
    }
}
