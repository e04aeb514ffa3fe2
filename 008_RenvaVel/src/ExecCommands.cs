/*
 * Declares one routed command, CheckOut, which the static constructor creates once and binds to
 * F11 with no modifier.
 */
namespace RenvaVel
{
    using System.Windows.Input;

    /// <summary>
    /// Exec commands.
    /// 
    /// </summary>
    public static class ExecCommands
    {
        public static RoutedCommand CheckOut { get; }
        static ExecCommands()
        {
            ExecCommands.CheckOut = new RoutedCommand("CheckOut", typeof(ExecCommands));

            CheckOut.InputGestures.Add(new KeyGesture(Key.F11, ModifierKeys.None, "F11"));
        }
    }
}
