/*
 * Passes error messages to subscribers through an event and suppresses repeats.
 */
using IPSxCore;

using System;

namespace CyvaTixApi
{
    /// <summary>
    /// Raises an event whenever the managed project error message changes.
    /// </summary>
    public class ManagedProjectErrorDispatcher : IManagedProjectErrorDispatcher
    {
        private string _previousMessage;

        public event EventHandler<MangedProjectErrorArgs> ManageProjectErrorChanged;

        public void SetMessage(string message)
        {
            // Uses ordinal string equality. Because _previousMessage starts as null, a first call
            // with null raises nothing.
            if (_previousMessage == message)
            {
                return;
            }

            ManageProjectErrorChanged?.Invoke(this, new MangedProjectErrorArgs(message));

            // The message is stored only after the handlers run, so if a handler throws, the same
            // message raises the event again on the next call.
            _previousMessage = message;
        }
    }
}
