/*
 * Internal states for reading chunked input: none, body, body finished and trailer.
 */
namespace WebSocketSharp.Net
{
  internal enum InputChunkState
  {
    None,
    Body,
    BodyFinished,
    Trailer
  }
}
