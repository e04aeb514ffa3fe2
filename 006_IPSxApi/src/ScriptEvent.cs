using System.Collections.Generic;

namespace IPSx.Api
{
    /// <summary>
    /// A default instance leaves content and node null. node is untyped, so handlers cast it.
    /// </summary>
    public struct ScriptEventArg
    {
        public ScriptEvent eventType;
        public Dictionary<string, object> content;
        public object node;
    }

    /// <summary>
    /// Values are implicit and follow declaration order, so inserting a member shifts every later
    /// number if values are stored as integers.
    /// </summary>
    public enum ScriptEvent
    {
        //Scanning
        StartScanning,
        FinishScanning,

        //Processing
        StartProcessing,
        FinishProcessing,


        //Creating
        NewBatch,
        NewDocument,
        NewPage,

        //Opening
        OpenBatch,
        OpenDocument,
        OpenPage,

        //Editing (fields)
        UpdateBatch,
        UpdateDocument,
        UpdatePage,


        //Deleting
        DeleteBatch,
        DeleteDocument,
        DeletePage,

        //Closing
        CloseBatch,
        CloseDocument,
        ClosePage,
        /// <summary>
        /// CloseImage is the only event for images rather than batches, documents or pages.
        /// </summary>
        CloseImage,


        //Selecting
        SelectBatch,
        SelectDocument,
        SelectPage,


        //Validation
        ValidateBatch,
        ValidateDocument,
        ValidatePage,

        //Recognition and the state changes the project hands on to its event-handler plug-ins
        PageDetected,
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

        //A scan session of the worker console starts and ends; a batch is complete and exported
        Reset,
        CleanUp,
        BatchCompleted,
        PersistentData,
    }
}
