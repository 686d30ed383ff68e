/*
 * Marks objects that a caller can switch between active and inactive.
 */
namespace Renrebex.Core
{
    public interface IDeactivatable
    {
        void Activate();

        void Deactivate();
    }
}
