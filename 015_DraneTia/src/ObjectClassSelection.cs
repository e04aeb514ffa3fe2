using System.Windows.Threading;
using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
  /// <summary>
  /// The class of the chosen object type the documents are stored as; its index fields are the
  /// ones mapped next. The first is taken when none was chosen.
  /// </summary>
  public partial class ObjectClassSelection : WizardPageControl
  {
    public ConnectorDrareNoSettings Settings { get; set; }

    public ObjectClassSelection(ConnectorDrareNoSettings settings)
    {
      Settings = settings;
      DataContext = this;
      InitializeComponent();
    }

    public override string GetDescription()
    {
      return Babl.GetString("SelectObjectClass");
    }

    public override bool Load(Dispatcher dispatcher, out string error)
    {
      error = null;
      var success = Settings.GetObjectClassesFromAsync(Settings.ObjectType != null ? Settings.ObjectType.Id : "", dispatcher);
      if (Settings.ObjectClass == null && Settings.ObjectClasses.Count > 0)
        Settings.ObjectClass = Settings.ObjectClasses[0];
      return success;
    }

    public override bool IsValid()
    {
      return Settings?.ObjectClass != null;
    }

    public override bool Validate()
    {
      return IsValid();
    }
  }
}
