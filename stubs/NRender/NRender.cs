// Stand-in for the NRender namespace that D2Actor imports; nothing of it is used.
namespace NRender
{
}
