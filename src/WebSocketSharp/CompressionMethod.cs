/*
 * A byte-sized enum for no compression (0) or Deflate (1).
 */
namespace WebSocketSharp
{
  public enum CompressionMethod : byte
  {
    None    = 0,
    Deflate = 1
  }
}
