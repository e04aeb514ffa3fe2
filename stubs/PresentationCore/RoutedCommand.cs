// Stand-in for the WPF graphics library (PresentationCore), which Mono does not have: the commands
// RenvaVel's command catalogue creates in its static fields, so the plug-in settings that read the
// catalogue load under Mono. They hold their name; nothing here executes them (that needs WPF's
// command routing).
namespace System.Windows.Input
{
  public class RoutedCommand : ICommand
  {
    public RoutedCommand()
    {
    }

    public RoutedCommand(string name, Type ownerType)
    {
      Name = name;
      OwnerType = ownerType;
    }

    public string Name { get; }

    public Type OwnerType { get; }

    public event EventHandler CanExecuteChanged { add { } remove { } }

    public bool CanExecute(object parameter) => false;

    public void Execute(object parameter)
    {
    }
  }

  public class RoutedUICommand : RoutedCommand
  {
    public RoutedUICommand(string text, string name, Type ownerType)
      : base(name, ownerType)
    {
      Text = text;
    }

    public string Text { get; }
  }
}

namespace System.Windows.Input
{
  /// <summary>What the designer's output type pane answers of its commands, so that it runs off Windows.</summary>
  public class CanExecuteRoutedEventArgs : RoutedEventArgs
  {
    public bool CanExecute { get; set; }
  }
}
