using LanvaLio.Connection;

namespace LanvaLio.Services
{
    /// <summary>
    /// Represents an interface to a service.
    /// </summary>
    public interface IService
    {
        /// <summary>
        /// Gets the connection that will be used when calling service methods.
        /// </summary>
        IConnection Connection { get; }
    }
}
