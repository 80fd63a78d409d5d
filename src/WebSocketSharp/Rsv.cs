/*
 * An internal byte flag for a reserved frame bit, On (1) or Off (0).
 */
namespace WebSocketSharp
{
  internal enum Rsv : byte
  {
    Off = 0,
    On  = 1
  }
}
