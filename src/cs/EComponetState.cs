/*
 * Component interaction states: NONE is 0, and DOWN through SLIDE are 1 to 5.
 */
using UnityEngine;
using UnityEngine.UI;

namespace cs
{
    public enum EComponetState
    {
        NONE = 0,

        DOWN,
        UP,
        RETURN,
        CHANGE,
        SLIDE,
    }
}
