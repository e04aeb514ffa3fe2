/*
 * Declares two routed UI commands, Check-Out and Check-In, created once and exposed through
 * read-only static properties so that every user shares the same instances.
 */
using System.Windows.Input;

namespace IPSxManager
{
    public static class ProjectManagementCommands
    {
        private static readonly ICommand checkOut = new RoutedUICommand("Check-Out", "CheckOut", typeof(ProjectManagementCommands));
        private static readonly ICommand checkIn = new RoutedUICommand("Check-In", "CheckIn", typeof(ProjectManagementCommands));

        public static ICommand CheckOut
        {
            get
            {
                return ProjectManagementCommands.checkOut;
            }
        }
        public static ICommand CheckIn
        {
            get
            {
                return ProjectManagementCommands.checkIn;
            }
        }
    }
}
