/*
 * Declares a contract with two parameterless, void operations: Start and Stop.
 */
namespace Obnotec.TISIS.Service
{
    public interface IService
    {
        void Start();
        void Stop();
    }
}
