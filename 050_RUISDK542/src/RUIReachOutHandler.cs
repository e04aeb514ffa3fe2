namespace RUISDK_5_4_2
{
    /// <summary>
    /// RUIReachOutHandler provides a way for the in-meeting-channel to relay
    /// onto the reach-out-channel if and only if the backend sends reach-out
    /// messages in-meeting-channel.
    /// </summary>
    public abstract class RUIReachOutHandler
    {
        /// <summary>
        /// Width and height arrive as strings and position as an int; the base class neither parses
        /// nor checks them, so validation falls to each subclass.
        /// </summary>
        public abstract void Handle(string width,
                                    string height,
                                    int position,
                                    string message);

        public abstract void Close();

        public abstract int GetReadyForNext();

        public RUIReachOutHandler()
        {
        }

        ~RUIReachOutHandler()
        {
        }
    }
}
