namespace CyvaTixApi
{
    /// <summary>
    /// Where a batch stands in an activity. The callers of several generations name one state in
    /// several ways: each other name is an alias of the state it means (Enum.Parse reads any of
    /// them; ToString gives one name of the group).
    /// </summary>
    public enum ActivityStatus
    {
        None = 0,
        /// <summary>Logged by 023's moves on entering an activity, before it is completed.</summary>
        Idle,
        /// <summary>Waiting in its activity to be worked.</summary>
        Ready,
        Pending = Ready,
        WaitingForProcess = Ready,
        Pause = Ready,
        Suspend = Ready,
        /// <summary>Being worked.</summary>
        InProgress,
        Started = InProgress,
        OnGoing = InProgress,
        Working = InProgress,
        Processing = InProgress,
        Start = InProgress,
        Complete,
        Completed = Complete,
        Finished = Complete,
        Finish = Complete,
        Done = Complete,
        Error,
        InError = Error,
        OnError = Error,
        Rejected = Error,
        Discarded,
        OnHold,
        Archived,
        Locked,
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
