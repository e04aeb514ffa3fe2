namespace CyvaTixApi
{
    /// <summary>
    /// Where a batch stands in an activity. The callers of several generations name one state in
    /// several ways: each other name is an alias of the state it means (Enum.Parse reads any of
    /// them). ToString gives the name a binary search of the values in declared order lands on:
    /// each group is ordered so that it lands on the name the text resources and 011's filters use
    /// (Ready, InProgress, Completed, OnError). Keep the lines in this order.
    /// </summary>
    public enum ActivityStatus
    {
        None = 0,
        /// <summary>Logged by 023's moves on entering an activity, before it is completed.</summary>
        Idle = 1,
        Pending = Ready,
        WaitingForProcess = Ready,
        Pause = Ready,
        /// <summary>Waiting in its activity to be worked.</summary>
        Ready = 2,
        Suspend = Ready,
        Started = InProgress,
        OnGoing = InProgress,
        Working = InProgress,
        Processing = InProgress,
        Start = InProgress,
        /// <summary>Being worked.</summary>
        InProgress = 3,
        Complete = Completed,
        Finished = Completed,
        /// <summary>The activity is done.</summary>
        Completed = 4,
        Finish = Completed,
        Done = Completed,
        Error = OnError,
        OnError = 5,
        InError = OnError,
        Rejected = OnError,
        Discarded = 6,
        OnHold = 7,
        Archived = 8,
        Locked = 9,
    }

    /// <summary>Batch counters kept per project (see BatchCounter).</summary>
    public enum BatchStatus
    {
        Processed = 0,
        OnHold,
        OnError,
        // The counts the service (022) notifies and increments.
        Error,
        Ready,
        Discarded,
        Failed,
        UpdateAvailable,
        Rejected,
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
