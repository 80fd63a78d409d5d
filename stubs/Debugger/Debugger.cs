// Stand-in for the tolua debugger's namespace: the project imports it, and uses none of its members.
namespace Debugger
{
}
