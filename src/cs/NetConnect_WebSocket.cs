using WebSocketSharp;

namespace cs
{
}
