using System.Windows.Threading;
using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
  /// <summary>
  /// The object type the documents are stored as (output) or read from (input), from the types
  /// the target offers in the chosen database; the first is taken when none was chosen.
  /// </summary>
  public partial class ObjectTypeSelection : WizardPageControl
  {
    public ConnectorDrareNoSettings Settings { get; set; }

    public bool Output { get; }

    public ObjectTypeSelection(ConnectorDrareNoSettings settings, bool output)
    {
      Settings = settings;
      Output = output;
      DataContext = this;
      InitializeComponent();
    }

    public override string GetDescription()
    {
      return Babl.GetString("SelectObjectType");
    }

    public override bool Load(Dispatcher dispatcher, out string error)
    {
      error = null;
      var success = Settings.GetObjectTypesFromAsync(Settings.Database != null ? Settings.Database.Id : "", dispatcher);
      if (Settings.ObjectType == null && Settings.ObjectTypes.Count > 0)
        Settings.ObjectType = Settings.ObjectTypes[0];
      return success;
    }

    public override bool IsValid()
    {
      return Settings?.ObjectType != null;
    }

    public override bool Validate()
    {
      return IsValid();
    }
  }
}
