/*
 * A contract for objects ticked with the elapsed time as a float.
 */
namespace cs
{
    public interface IUpdate
    {
        void Tick( float a_fElapsed );
    }
}
