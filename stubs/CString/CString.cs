// Stand-in for tolua's string library namespace: the socket clients import it and use none of its members.
namespace CString
{
}
