namespace IPSxCore
{
    public delegate void ExceptionEventHandler(AppEvent appEvent);

    /// <summary>The part of the program that shows errors to the user (the main window).</summary>
    public interface IException
    {
        event ExceptionEventHandler ExceptionEvent;

        void SendExceptionEvent(AppEvent appEvent);
    }
}
