/*
 * Timer statuses, with Distroy at 0, Runing at 1 and Pause at 2.
 */
using UnityEngine;
using LuaInterface;

namespace cs
{
    public enum ETimerStatus
    {
        Distroy,
        Runing,
        Pause
    }
}
