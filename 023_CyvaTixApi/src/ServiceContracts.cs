namespace CyvaTixApi
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using IPSxCore;

    /// <summary>Hands on the message of a managed-project error.</summary>
    public class MangedProjectErrorArgs : EventArgs
    {
        public MangedProjectErrorArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }

    /// <summary>Tells listeners when the error of the managed project changes.</summary>
    public interface IManagedProjectErrorDispatcher
    {
        event EventHandler<MangedProjectErrorArgs> ManageProjectErrorChanged;

        void SetMessage(string message);
    }

    /// <summary>The security lists of a project server (users, groups, permissions, recipients).</summary>
    public interface IProjectManagerRemoteService : IManagedProjectService
    {
        UserCollection GetUserCollection();
        GroupCollection GetGroupCollection();
        PermissionCollection GetPermissionCollection();
        RecipientCollection GetRecipientCollection();
        User GetUser(string username);
    }

    /// <summary>Items cut or copied to the clipboard.</summary>
    public class ClippedItemCollection : ObservableCollection<IHierarchicalData>
    {
    }

    /// <summary>Raised when the clipboard's items change.</summary>
    public class ClippedItemEventArgs : RoutedEventArgs
    {
        public ClippedItemEventArgs(RoutedEvent routedEvent, ClippedItemCollection items) : base(routedEvent)
        {
            Items = items;
        }

        public ClippedItemCollection Items { get; }
    }

    public delegate void ClippedItemsChangedEventHandler(object sender, ClippedItemEventArgs e);

    /// <summary>The view whose selected items the clipboard works on.</summary>
    public interface IHierarchicalDataClipBoardHost
    {
        IList<IHierarchicalData> ClipboardItems { get; }

        /// <summary>The host's command and key bindings, where the clipboard's commands are bound.</summary>
        System.Windows.Input.CommandBindingCollection CommandBindings { get; }

        System.Windows.Input.InputBindingCollection InputBindings { get; }
    }

    /// <summary>An error found while compiling a project's scripts.</summary>
    public class CompilationError
    {
        public CompilationError(string message)
        {
            Message = message;
        }

        public string Message { get; }

        public override string ToString() => Message;
    }
}
