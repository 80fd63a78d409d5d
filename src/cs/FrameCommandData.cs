/*
 * One frame command: a seat, a 64-bit send time, a type and three integer parameters.
 */
using Debugger;
using LuaInterface;
using System;

namespace cs
{
    public struct FrameCommandData
    {
        public Int32 seat;
        public Int64 sendTime;
        public Int32 type;
        public Int32 param1;
        public Int32 param2;
        public Int32 param3;
    }
}
