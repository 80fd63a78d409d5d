/*
 * An internal byte flag: 1 marks a frame as final, and 0 means more frames follow.
 */
namespace WebSocketSharp
{
  internal enum Fin : byte
  {
    More  = 0,
    Final = 1
  }
}
