/*
 * Internal states naming the request-line and header stages of reading input.
 */
namespace WebSocketSharp.Net
{
  internal enum InputState
  {
    RequestLine,
    Headers
  }
}
