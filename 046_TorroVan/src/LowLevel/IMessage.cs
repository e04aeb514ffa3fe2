namespace TorroVan.LowLevel
{
    /// <summary>
    /// Interface of every request and response message sent to or read from the REST API.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Resets the members of the message to their defaults.
        /// </summary>
        void Initialize();
    }
}
