/*
 * Same shape as CSNetData, but its static byte array is a separate field.
 */
using System.Net.Sockets;
using LuaInterface;

// byte[]协议数据缓冲区
public static class TestProtol
{
    [LuaByteBuffer]
    public static byte[] data;
}
