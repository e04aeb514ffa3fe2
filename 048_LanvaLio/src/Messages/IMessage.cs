namespace LanvaLio.Messages
{
    /// <summary>
    /// Interface for any document management system request or response (all request & response classes are part of this interface)
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Part of every request and response contract, so each message type must implement it.
        /// </summary>
        void Initialize();
    }
}
