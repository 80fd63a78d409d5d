/*
 * Holds one process-wide static byte array, marked LuaByteBuffer, that any caller may read or
 * replace.
 */
using System.Net.Sockets;
using LuaInterface;

// byte[]协议数据缓冲区
public static class CSNetData
{
    [LuaByteBuffer]
    public static byte[] data;
}
