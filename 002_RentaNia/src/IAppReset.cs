/*
 * A single Reset method that any implementing type can provide.
 */
namespace RentaNia
{
    public interface IAppReset
    {
        void Reset();
    }
}
