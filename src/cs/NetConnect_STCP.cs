using System.Net.Sockets;

namespace cs
{
}
