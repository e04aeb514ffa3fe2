/*
 * Contract for receiving a named event with one untyped parameter.
 */
namespace IPSx.Api
{
    public interface IEventListener
    {
        bool OnEvent(string name, object parameter);
    }
}
