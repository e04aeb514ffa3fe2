// Stand-in for the WPF framework library (PresentationFramework), which Mono does not have: only
// the types the plug-in contract's signatures name (PluginFactory.CreateUserInterface returns a
// Control, Plugin.Configure takes a Window), so plug-in classes load under Mono. They hold nothing:
// what shows a control or a window needs the real WPF.

namespace System.Windows
{
  public class Window
  {
  }
}

namespace System.Windows.Controls
{
  public class Control
  {
  }
}
