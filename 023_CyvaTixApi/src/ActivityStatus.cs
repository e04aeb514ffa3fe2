namespace CyvaTixApi
{
    /// <summary>
    /// Where a batch stands in an activity (the members the callers use; Complete/Completed and
    /// Error/InError are the names the two generations of callers use for the same state).
    /// </summary>
    public enum ActivityStatus
    {
        None = 0,
        Idle,
        Ready,
        Started,
        OnGoing,
        Complete,
        Completed = Complete,
        Error,
        InError = Error,
        Discarded,
    }

    /// <summary>Batch counters kept per project (see BatchCounter).</summary>
    public enum BatchStatus
    {
        Processed = 0,
        OnHold,
        OnError,
    }

    /// <summary>How a project is archived (see ArchiveFormat).</summary>
    public enum ArchiveFormats
    {
        Undefined = 0,
    }
}

namespace CyvaTixApi
{
    /// <summary>Events the project sends to its native event-handler plug-ins.</summary>
    public enum CsEventCode
    {
        PageDetected = 1,
        DocumentDetected,
        DocumentOpen,
        DocumentClose,
        DocumentValid,
        DocumentOpenRejected,
        DocumentCloseRejected,
        DocumentValidRejected,
        BatchOpen,
        BatchClose,
        BatchValid,
        PageOpen,
        PageClose,
        PageValid,
        PageOpenRejected,
        PageCloseRejected,
        PageValidRejected,
    }

    /// <summary>What a handler asks the project to do after an event.</summary>
    public enum CsAction
    {
        None = 0,
    }

    /// <summary>One event as handed to the handlers (they may change it).</summary>
    public struct CsEvent
    {
        public int code;
        public int action;
        public string data;
    }
}
