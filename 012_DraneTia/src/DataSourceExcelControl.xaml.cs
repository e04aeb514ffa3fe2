/*
 * Edits a DataSourceExcelSettings object, which it binds as its DataContext, and keeps its sheet
 * list, column-to-header list and preview values in step with the chosen spreadsheet. A new file
 * path, whether typed or browsed, reloads the sheet list and blanks the three column selectors. A
 * new sheet or delimiter reloads the columns, and toggling the header option rebuilds the header
 * labels. Workbooks are opened through the settings object, with paths combined against the
 * project directory, and load errors are shown through the settings' Message rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using Microsoft.Win32;
using WPFLocalizeExtension.Engine;
using Aspose.Cells;
using System.Text.RegularExpressions;

namespace DraneTia
{
  /// <summary>
  /// Espone lÂ´interfaccia per la generazione di un DataSource tipo Excel
  /// </summary>
  public partial class DataSourceExcelControl : EditableControl
  {
    #region Private Properties

    private DataSourceExcelSettings _settings { get; }

    #endregion Private Properties

    #region Constructor

    /// <summary>
    /// Costruisce un DraneTia.DataSourceExcelControl (eredia da UserControl)
    /// </summary>
    /// <param name="settings">Impostazioni del mapping XML</param>
    public DataSourceExcelControl(DataSourceExcelSettings settings)
    {
      InitializeComponent();

      // A null settings leaves the control unbound, with no DataContext and no sheet or column
      // loading.
      if (settings is null)
        return;

      _settings = settings;

      // An empty expression is put in place so that CtlColumn3_OnLostFocus can set
      // Criteria.Expression directly.
      if (_settings.Criteria is null)
        _settings.Criteria = new StringExpression();

      DataContext = _settings;
      // Sheets are loaded first because a single-sheet workbook sets settings.Sheet there, and the
      // column load on the next line reads that value.
      UpdateExcelSheets(settings.File);
      UpdateExcelColumns(settings.File, settings.Sheet);
      UpdateValues();
    }

    #endregion Constructor

    #region Base Method

    public override void EndEdit()
    {
      if (Core.Context is not null)
        Core.Context.UpdateDataContext();
    }

    #endregion Base Method

    #region Event Control

    private void Button_Click(object sender, RoutedEventArgs e)
    {
      UpdateValues();
    }

    private void ctlFile_LostFocus(object sender, RoutedEventArgs e)
    {
      // The file is reloaded only when the typed path differs, so leaving the box unchanged keeps
      // the current sheet and column choices.
      if (_settings.File != ctlFile.Text)
        UpdateFilePath(ctlFile.Text);
    }

    private void ctlSheet_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Clearing the sheet list raises this event with no added items, and that case is skipped.
      if (string.IsNullOrEmpty(ctlFile.Text) || e.AddedItems.Count == 0)
        return;

      UpdateExcelColumns(ctlFile.Text, e.AddedItems[0] as string);
      CleanColumns();
    }
    #endregion

    #region Private Methods

    private void UpdateFilePath(string path)
    {
      ctlSheet.Text = string.Empty;
      UpdateExcelSheets(path);
      CleanColumns();
    }

    private void CleanColumns()
    {
      // A single space matches the " " placeholder entry that UpdateExcelColumns always adds, so
      // each selector shows the blank choice.
      ctlColumn1.Text = " ";
      ctlColumn2.Text = " ";
      ctlColumn3.Text = " ";
    }

    private void UpdateExcelColumns(string sourcefile, string sheet)
    {
      // The " " entry is added before any loading, so an empty path or a failed load still leaves
      // the blank choice.
      _settings.ColumnToHeader.Clear();
      _settings.ColumnToHeader.Add(new KeyValuePair<string, string>(" ", " "));

      if (string.IsNullOrEmpty(sourcefile))
        return;

      Worksheet ws = null;
      try
      {
        var fullPath = Path.Combine(SystemVariables.ProjectDirectory, sourcefile);
        // Sheet names are matched case-insensitively; if none matches, ws stays null, and the
        // exception from the next line is caught below and shown as Message.
        ws = _settings.OpenWorkbook(fullPath).Worksheets.Find(s => s.Name.Equals(sheet, StringComparison.InvariantCultureIgnoreCase));
        int Cols = ws.Cells.MaxDisplayRange.ColumnCount;
        var headerRange = GetRowRange(ws, 0, 1);

        for (var i = 0; i < Cols; i++)
        {
          // The cell name at row index 1 gives the column letters, for example "C2" for i = 2,
          // which the regex reduces to "C". With FirstLineIsHeader the label is the text of C1,
          // otherwise it is "C".
          string name = ws.Cells[1, i].Name;
          Regex r = new Regex("[A-Za-z]+");
          if (r.IsMatch(name))
          {
            var match = r.Match(name);
            string headerColumn = _settings.FirstLineIsHeader ? headerRange[0, i].StringValue : match.Value;
            _settings.ColumnToHeader.Add(new KeyValuePair<string, string>(match.Value, headerColumn));
          }
        }
      }
      catch (Exception ex)
      {
        _settings.Message = ex.Message;
      }
      finally
      {
        ws = null;
      }
    }

    private void UpdateExcelSheets(string source)
    {
      ctlSheet.Items.Clear();
      _settings.ColumnToHeader.Clear();
      if (string.IsNullOrEmpty(source))
        return;

      var fullPath = Path.Combine(SystemVariables.ProjectDirectory, source);
      try
      {
        foreach (Worksheet ws in _settings.OpenWorkbook(fullPath).Worksheets)
          ctlSheet.Items.Add(ws.Name);
        // A workbook with exactly one sheet selects it automatically.
        if (ctlSheet.Items.Count == 1)
          _settings.Sheet = ctlSheet.Items.GetItemAt(0).ToString();
      }
      catch (Exception ex)
      {
        _settings.Message = ex.Message;
      }
      finally
      {
      }
    }

    private void UpdateValues()
    {
      var values = string.Empty;
      // Provider values are joined with "\n", and the first one is dropped when it is the header
      // row; for example "Name", "A", "B" with the header option set give "A\nB".
      var provider = _settings.GetValuesProvider(string.Empty);
      if (provider is DataSourceValuesProvider)
      {
        var tmp = provider as DataSourceValuesProvider;
        var first = true;
        foreach (var i in tmp.Values)
        {
          if (first && _settings.FirstLineIsHeader)
          {
            first = false;
            continue;
          }

          if (!string.IsNullOrEmpty(values))
            values += "\n";
          values += i;
        }
      }

      _settings.Values = values;
    }

    /// <summary>
    /// Returns null for a null sheet, a negative first row, or more rows than the displayed range
    /// holds. Otherwise it covers totalrows rows starting at firstrow, across all displayed
    /// columns.
    /// </summary>
    private static Range GetRowRange(Worksheet worksheet, int firstrow, int totalrows)
    {
      if (worksheet is null || firstrow < 0 || totalrows > worksheet.Cells.MaxDisplayRange.RowCount)
        return null;

      return worksheet.Cells.CreateRange(firstrow, 0, totalrows, worksheet.Cells.MaxDisplayRange.ColumnCount);
    }

    #endregion Private Methods

    #region Private Event

    private void ButtonBrowse_Click(object sender, RoutedEventArgs e)
    {
      // The dialog opens in the folder of the current path when that file exists, and in the
      // user's documents otherwise.
      var dlg = new OpenFileDialog
      {
        Title = Babl.GetString("SelectFile"),
        RestoreDirectory = true,
        InitialDirectory = (string.IsNullOrWhiteSpace(ctlFile.Text) || !System.IO.File.Exists(ctlFile.Text)) ? SystemVariables.UserDocuments : Path.GetDirectoryName(ctlFile.Text)
      };

      if (_settings.TextFile)
        dlg.Filter = Babl.GetString("FileFilterTXT") + "|" + Babl.GetString("FileFilterCSV");
      else
        dlg.Filter = Babl.GetString("FileFilterEXCEL");

      if (dlg.ShowDialog() != true)
        return;

      // Choosing the same file again keeps the current sheet and column selections.
      if (dlg.FileName != ctlFile.Text)
      {
        _settings.File = dlg.FileName;
        UpdateFilePath(dlg.FileName);
      }
    }

    private void Delimiter_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (!string.IsNullOrEmpty(ctlFile.Text) && e.AddedItems.Count > 0)
      {
        // The new delimiter is stored first, and then sheets and columns are reloaded from the
        // same file.
        _settings.Delimiter = (e.AddedItems[0] as ComboBoxItem)?.Content as string;
        UpdateExcelSheets(ctlFile.Text);
        UpdateExcelColumns(ctlFile.Text, ctlSheet.Text);
        CleanColumns();
      }
    }

    private void ctlFirstlineIsHeader_Checked(object sender, RoutedEventArgs e)
    {
      UpdateExcelColumns(ctlFile.Text, _settings.Sheet);

      // The header labels have just been rebuilt, so each selected pair's label is reset to its
      // column key; for example ("B", "Price") becomes ("B", "B").
      _settings.Column1 = new KeyValuePair<string, string>(_settings.Column1.Key, _settings.Column1.Key);
      _settings.Column2 = new KeyValuePair<string, string>(_settings.Column2.Key, _settings.Column2.Key);
      _settings.ColumnSelection = new KeyValuePair<string, string>(_settings.ColumnSelection.Key, _settings.ColumnSelection.Key);
    }

    private void CtlColumn3_OnLostFocus(object sender, RoutedEventArgs e)
    {
      // Emptying the third column box also clears the filter criteria.
      if (string.IsNullOrWhiteSpace(ctlColumn3.Text))
      {
        _settings.Criteria.Expression = string.Empty;
      }
    }
    #endregion

  }
}
