/*
 * Enums for step mode, log rate, log importance, log color and network status. ELogColor's twenty
 * colors sit between Invalid (0) and Count (21), and ENetStatus starts at UNKNOWN (-1), so OPEN is
 * 0 and CLOSE is 3.
 */
using UnityEngine;
using LuaInterface;
using System.Net.Sockets;

namespace cs
{
    public enum EStep
    {
        NONE = 0,
        ADD = 1,
    }

    public enum ELogRate
    {
        Once        = 0,
        Normal      = 1,
        EveryFrame  = 2,
    }

    public enum ELogImportance
    {
        Temp        = 0,
        Normal      = 1,
        Important   = 2,
    }

    public enum ELogColor
    {
        Invalid     = 0,

        Aqua,
        Black,
        Blue,
        Brown,
        DarkBlue,
        Fuchsia,
        Green,
        Grey,
        LightBlue,
        Lime,
        Maroon,
        Navy,
        Olive,
        Orange,
        Purple,
        Red,
        Silver,
        Teal,
        White,
        Yellow,

        Count
    }

    public enum ENetStatus
    {
        UNKNOWN = -1,
        OPEN,
        CONNECTED,
        ERROR,
        CLOSE,
    }
}
