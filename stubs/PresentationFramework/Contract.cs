// Stand-in for the WPF framework library (PresentationFramework), which Mono does not have: only
// the types the plug-in contract's signatures name (PluginFactory.CreateUserInterface returns a
// Control, Plugin.Configure takes a Window), so plug-in classes load under Mono, and Application, whose
// Current the plug-ins' runs ask. They hold nothing:
// what shows a control or a window needs the real WPF.

namespace System.Windows
{
  public class Window
  {
  }

  /// <summary>The running WPF application: none under Mono (the plug-ins' runs check Current to leave out their progress windows).</summary>
  public class Application
  {
    public static Application Current => null;
  }
}

namespace System.Windows.Controls
{
  public class Control
  {
  }

  /// <summary>The print dialog the printer output's settings keep (a field), so they load.</summary>
  public class PrintDialog
  {
  }
}

namespace System.Windows.Documents
{
  /// <summary>The document the printer output's settings build for the spooler (a field), so they load.</summary>
  public class FixedDocument
  {
  }
}
