/*
 * An internal byte flag for whether a frame is masked (1) or not (0).
 */
namespace WebSocketSharp
{
  internal enum Mask : byte
  {
    Unmask = 0,
    Mask   = 1
  }
}
