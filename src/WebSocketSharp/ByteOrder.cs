/*
 * A byte-sized enum naming little-endian (0) and big-endian (1) order.
 */
namespace WebSocketSharp
{
  public enum ByteOrder : byte
  {
    Little = 0,
    Big    = 1
  }
}
