/*
 * Defines four named values for operation stack events.
 */
namespace DraneTia
{
    public enum OperationStackEvent
    {
        Delete,
        Select,
        Expand,
        Collapse
    }
}
