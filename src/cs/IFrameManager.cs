/*
 * A frame manager contract: start, stop, advance by elapsed milliseconds, send commands, set a Lua
 * callback with a table, and read the current frame.
 */
using LuaInterface;
using System;

namespace cs
{
    public interface IFrameManager
    {
        void StartFrame( FrameData a_data );
        void StopFrame();
        void UpdateFrame( Int32 a_nMillisecondElapsed );
        void SendFrameCommand( FrameCommand a_command );
        void SetFrameUpdateCallback( LuaFunction a_callback, LuaTable a_param );
        Int32 GetCurrentFrame();
    }
}
