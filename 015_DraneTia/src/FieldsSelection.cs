/*
 * Provides a wizard page that maps each index field of the chosen object type or class to a source
 * value from the current project. Load fetches the index fields for that boundary and, through the
 * dispatcher, rebuilds the Mapping list, seeding each field's choice from Settings.FieldsMapping.
 * Save and Validate write the non-empty choices back into FieldsMapping. The page never offers
 * Next and can finish only when its mappings are valid.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using WPFLocalizeExtension.Engine;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using CyvaTixApi;

// ReSharper disable CheckNamespace
namespace DraneTia
// ReSharper restore CheckNamespace
{
  /// <summary>
  /// Interaction logic for FieldsSelection.xaml
  /// </summary>
  public partial class FieldsSelection : WizardPageControl
  {
    public ConnectorDrareNoSettings Settings { get; set; }

    public ObservableCollection<Mapping> Mapping
    {
      get
      {
        return _mapping;
      }
    }

    readonly ObservableCollection<Mapping> _mapping = new ObservableCollection<Mapping>();

    /// <summary>
    /// DataContext is set to the page before InitializeComponent so bindings resolve against
    /// Settings and Mapping.
    /// </summary>
    public FieldsSelection(ConnectorDrareNoSettings settings)
    {
      Settings = settings;
      DataContext = this;
      InitializeComponent();
    }

    /// <summary>
    /// Shows either the field list or the no-fields notice, then builds one Mapping per index
    /// field. A field's existing source is the first FieldsMapping whose target equals its
    /// normalized name, id or raw name; an unmatched field gets an empty source.
    /// </summary>
    private void Fill()
    {
      if (Settings == null)
      {
        return;
      }

      _mapping.Clear();
      Fields.Visibility = (Settings.IndexFields.Count > 0) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
      NoFields.Visibility = (Settings.IndexFields.Count < 1) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
      foreach (var indexField in Settings.IndexFields)
      {
        var source = "";
        var indexFieldName = Settings.Normalize(indexField.Name);
        foreach (var fieldMapping in Settings.FieldsMapping)
        {
          if (fieldMapping.Target == indexFieldName || fieldMapping.Target == indexField.Id || fieldMapping.Target == indexField.Name)
          {
            source = Settings.Normalize(fieldMapping.Source);
            break;
          }
        }

        _mapping.Add(new Mapping(indexField, source, Settings.Target));
      }
    }

    public override string GetDescription()
    {
      return Babl.GetString("DefineFieldMapping");
    }

    /// <summary>
    /// The boundary is the object type id, except for the FileNet, M-Files and CMIS targets, which
    /// use the object class id. With no boundary there is nothing to load and the page succeeds;
    /// otherwise the index field fetch decides the result. Fill runs on the dispatcher only after
    /// success, so a null dispatcher skips it.
    /// </summary>
    public override bool Load(Dispatcher dispatcher, out string error)
    {
      error = null;

      var boundary = Settings.ObjectType != null ? Settings.ObjectType.Id : "";
      if (Settings.Target.Equals("DrareNo.FileNet.dll", StringComparison.InvariantCultureIgnoreCase)
       || Settings.Target.Equals("DrareNo.MFiles.dll", StringComparison.InvariantCultureIgnoreCase)
        || Settings.Target.Equals("DrareNo.CMIS.dll", StringComparison.InvariantCultureIgnoreCase))
      {
        boundary = Settings.ObjectClass != null ? Settings.ObjectClass.Id : "";
      }
      
      if (string.IsNullOrEmpty(boundary))
      {
        return true;
      }

      var result = Settings.GetIndexFieldsFromAsync(boundary, dispatcher);
      if (result)
      {
        dispatcher?.Invoke(Fill);
        return true;
      }

      return false;
    }

    public override bool Save(Dispatcher dispatcher, out string error)
    {
      error = null;
      UpdateFieldsMapping();
      return true;
    }

    public override bool IsValid()
    {
      // Fails on a null entry or a required field without a source; an empty list is valid.
      return !_mapping.Any(mapping => mapping == null || !mapping.IsValid);
    }

    public override bool CanNext()
    {
      return false;
    }

    public override bool CanFinish()
    {
      return IsValid();
    }

    public override bool Validate()
    {
      UpdateFieldsMapping();
      return true;
    }

    private void UpdateFieldsMapping()
    {
      Settings.FieldsMapping.Clear();

      foreach (var item in _mapping)
      {
        if (string.IsNullOrEmpty(item.MappingValue?.Code))
        {
          continue;
        }

        foreach (var indexField in Settings.IndexFields)
        {
          if (indexField.Name == item.IndexField.Name)
          {
            var fieldMapping = new FieldMapping(item.MappingValue.Code, indexField.Id)
            {
              Name = indexField.Name,
              Type = indexField.Type
            };
            var exists = false;
            foreach (var field in Settings.FieldsMapping)
            {
              if (field.Target == fieldMapping.Target)
              {
                field.Source = fieldMapping.Source;
                exists = true;
                break;
              }
            }

            if (!exists)
            {
              Settings.FieldsMapping.Add(fieldMapping);
            }
          }
        }
      }
    }
  }
}
