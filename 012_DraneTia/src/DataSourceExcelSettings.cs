/*
 * Exposes a spreadsheet or delimited text file as a data source: a configured file, sheet and
 * column letters are read through Aspose.Cells into value providers, key lists, key/label pairs or
 * single-row lookups. Rows can also be edited, inserted, removed or appended, and the file is then
 * saved back in its own format. Settings round-trip through XML attributes via Write, Read and
 * SetOption, with Criteria stored as a child element. Each public read or write reopens the
 * workbook and, in most paths, resolves the sheet through GetSheet. Read results go into a
 * per-instance cache under "#P:", "#V:" and "#D:" keys, and writes drop entries from it through
 * ClearCache after saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Aspose.Cells;
using IPSxCore;
using IPSxCore.Expression;

namespace DraneTia
{
    /// <summary>
    /// Settings object that also serves as a data source provider; HasError reflects the validity
    /// that GetValuesProvider last set on the base.
    /// </summary>
    public class DataSourceExcelSettings : Settings, IDataSourceProvider
    {
        /// <summary>
        /// Encoding used for text load and save; set by the File setter and copied directly in
        /// Clone.
        /// </summary>
        private Encoding _fileEncoding;

        private bool _firstLineIsHeader;

        private string _delimiter;

        private string _values;

        private string _file;

        /// <summary>
        /// Column letters (for example "A", "B") kept as plain strings; the
        /// Column1/Column2/ColumnSelection properties wrap them in KeyValuePair form.
        /// </summary>
        private string _column1;

        private string _column2;

        private string _sheet;

        private string _columnSelection;

        private StringExpression _criteria;

        private string _message;

        public string Name { get; set; }

        public bool FirstLineIsHeader
        {
            get => _firstLineIsHeader;
            // Used by GetValues, GetDependencies and InsertItem to skip or step over row 0;
            // GetValuesProvider does not consult it.
            set
            {
                _firstLineIsHeader = value;
                OnPropertyChanged("FirstLineIsHeader");
            }
        }

        public bool TextFile { get; set; }

        public string Delimiter
        {
            // A null or empty delimiter reads as ";", but the cache keys and ClearCache use the
            // raw field, so an unset delimiter and an explicit ";" give different keys.
            get
            {
                if (!string.IsNullOrEmpty(_delimiter))
                {
                    return _delimiter;
                }
                return ";";
            }
            set
            {
                _delimiter = value;
                OnPropertyChanged("Delimiter");
            }
        }

        public string Values
        {
            get => _values;
            set
            {
                _values = value;
                OnPropertyChanged("Values");
            }
        }

        public string File
        {
            get => _file;
            // The stored value stays as given; only the encoding probe resolves it against the
            // project directory. Path.Combine returns _file unchanged when it is already rooted.
            set
            {
                _file = value;
                string file = System.IO.Path.Combine(SystemVariables.ProjectDirectory, _file);
                // A missing file falls back to Encoding.Default, so the encoding is fixed at
                // assignment time and is not re-detected if the file appears later.
                _fileEncoding = System.IO.File.Exists(file) ? FileIO.GetFileEncoding(file) : Encoding.Default;
                OnPropertyChanged("File");
            }
        }

        public KeyValuePair<string, string> Column1
        {
            // Returns the ColumnToHeader entry whose key is the stored letter; if ColumnToHeader
            // has no such entry, the result is a default pair with null key and value, even though
            // _column1 is set.
            get
            {
                return ColumnToHeader.FirstOrDefault((KeyValuePair<string, string> x) => x.Key == _column1);
            }
            // Only the key of the pair is kept; the value half is discarded.
            set
            {
                _column1 = value.Key;
                OnPropertyChanged("Column1");
            }
        }

        public KeyValuePair<string, string> Column2
        {
            get
            {
                return ColumnToHeader.FirstOrDefault((KeyValuePair<string, string> x) => x.Key == _column2);
            }
            set
            {
                _column2 = value.Key;
                OnPropertyChanged("Column2");
            }
        }

        public string Sheet
        {
            get => _sheet;
            set
            {
                _sheet = value;
                OnPropertyChanged("Sheet");
            }
        }

        public KeyValuePair<string, string> ColumnSelection
        {
            get
            {
                return ColumnToHeader.FirstOrDefault((KeyValuePair<string, string> x) => x.Key == _columnSelection);
            }
            set
            {
                _columnSelection = value.Key;
                OnPropertyChanged("ColumnSelection");
            }
        }

        public StringExpression Criteria
        {
            get => _criteria;
            set
            {
                _criteria = value;
                OnPropertyChanged("Criteria");
            }
        }

        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        /// <summary>
        /// True whenever the last GetValuesProvider run left IsValid false, including when file,
        /// sheet or Column1 were not set.
        /// </summary>
        public override bool HasError => !base.IsValid;

        /// <summary>
        /// Lookup list that maps column letters to header text for the Column1, Column2 and
        /// ColumnSelection getters; it is not written to XML and not copied by Clone.
        /// </summary>
        public ObservableCollectionEx<KeyValuePair<string, string>> ColumnToHeader { get; set; } = new ObservableCollectionEx<KeyValuePair<string, string>>();


        /// <summary>
        /// Per-instance result cache. Entries are always stored after a successful read, but are
        /// only reused when SystemVariables.CacheDataSource is on.
        /// </summary>
        private readonly Dictionary<string, object> _cache = new Dictionary<string, object>();

        /// <summary>
        /// Internal construction ties the settings to the factory singleton and loads the Aspose
        /// license before any workbook is opened.
        /// </summary>
        internal DataSourceExcelSettings()
            : base(DataSourceExcelFactory.Instance, null)
        {
            License license = new License();
            license.SetLicense("Aspose.Total.NET.lic");
        }

        public override object Clone()
        {
            // Columns are copied through their private fields because the public getters resolve
            // through ColumnToHeader, which is empty in the new instance. Object initializers
            // assign in order, so File first sets an encoding by probing the disk and the later
            // _fileEncoding assignment then overwrites it with the source's value. Criteria is
            // deep-copied when present; Message and ColumnToHeader are not copied.
            return new DataSourceExcelSettings
            {
                Name = Name,
                File = File,
                Sheet = Sheet,
                _column1 = _column1,
                _column2 = _column2,
                _columnSelection = _columnSelection,
                Criteria = Criteria?.Clone() as StringExpression,
                FirstLineIsHeader = FirstLineIsHeader,
                TextFile = TextFile,
                Delimiter = Delimiter,
                _fileEncoding = _fileEncoding
            };
        }

        public override void Write(XmlWriter xml)
        {
            // Booleans are written as "True"/"False", which SetOption reads back through a
            // case-insensitive comparison with "true".
            xml.WriteAttributeString("name", Name);
            xml.WriteAttributeString("file", File);
            xml.WriteAttributeString("column1", _column1);
            xml.WriteAttributeString("column2", _column2);
            xml.WriteAttributeString("sheet", Sheet);
            xml.WriteAttributeString("columnselection", _columnSelection);
            xml.WriteAttributeString("firstlineisheader", FirstLineIsHeader.ToString());
            xml.WriteAttributeString("textfile", TextFile.ToString());
            // Writes the property, not the field, so an unset delimiter is saved as ";".
            xml.WriteAttributeString("delimiter", Delimiter);
            // Criteria is written only when set; Read looks for it as a child element, not an
            // attribute.
            Criteria?.Write(xml, "criteria");
        }

        public override void Read(XmlReader xml)
        {
            // Every attribute is routed through SetOption, so names are matched case-insensitively
            // and unknown attributes are ignored.
            if (xml.HasAttributes)
            {
                for (int i = 0; i < xml.AttributeCount; i++)
                {
                    xml.MoveToAttribute(i);
                    SetOption(xml.Name, xml.Value);
                }
                // Returns the reader from the last attribute to the owning element, so the
                // IsEmptyElement and Depth checks below refer to the element itself.
                xml.MoveToContent();
            }
            if (!xml.IsEmptyElement)
            {
                // Child nodes are consumed until the reader climbs back to this element's depth,
                // leaving it on the end tag or on the next sibling.
                int depth = xml.Depth;
                while (xml.Read())
                {
                    if (xml.Depth <= depth)
                    {
                        break;
                    }
                    if (xml.NodeType == XmlNodeType.Element && xml.Name.Equals("Criteria", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // A later Criteria element replaces an earlier one.
                        Criteria = new StringExpression(xml);
                    }
                }
            }
            else
            {
                // Moves past an empty element so the caller continues with the following node.
                xml.Read();
            }
        }

        public override bool SetOption(string name, string value)
        {
            bool result = false;
            // Matching is case-insensitive; an unrecognized name leaves the object unchanged and
            // returns false.
            switch (name.ToLower())
            {
                case "name":
                    Name = value;
                    result = true;
                    break;
                case "file":
                    File = value;
                    result = true;
                    break;
                case "column1":
                    // Column settings arrive as bare letters, wrapped as a pair whose key and
                    // value are both the letter; only the key is kept.
                    Column1 = new KeyValuePair<string, string>(value, value);
                    result = true;
                    break;
                case "column2":
                    Column2 = new KeyValuePair<string, string>(value, value);
                    result = true;
                    break;
                case "sheet":
                    Sheet = value;
                    result = true;
                    break;
                case "columnselection":
                    ColumnSelection = new KeyValuePair<string, string>(value, value);
                    result = true;
                    break;
                case "firstlineisheader":
                    // Any value other than "true" in any casing, for example "1" or "yes", gives
                    // false.
                    FirstLineIsHeader = value.Equals("true", StringComparison.InvariantCultureIgnoreCase);
                    result = true;
                    break;
                case "textfile":
                    TextFile = value.Equals("true", StringComparison.InvariantCultureIgnoreCase);
                    result = true;
                    break;
                case "delimiter":
                    Delimiter = value;
                    result = true;
                    break;
            }
            return result;
        }

        public bool RegisterDataSources()
        {
            // Registers this instance under Name, then builds the provider once so Message and
            // IsValid reflect the file's current state. The method returns true whatever that
            // build found.
            DataSourceContext.Instance.Register(Name, this);
            GetValuesProvider("");
            return true;
        }

        public IDataSourceValuesProvider GetValuesProvider(string parameter)
        {
            // Returns null with IsValid false when file, sheet or Column1 is missing; in that case
            // Message is left unchanged.
            DataSourceValuesProvider valuesProvider = null;
            bool isValid = false;
            if (!string.IsNullOrEmpty(_file) && !string.IsNullOrEmpty(_sheet) && !string.IsNullOrEmpty(_column1))
            {
                // Criteria is evaluated against the global variables; a non-string result or an
                // unset Criteria gives null, which becomes an empty segment in the key.
                string criteria = Criteria?.Evaluate(GlobalContext.Instance.Variables, false) as string;
                // "#P:" key: file, sheet, raw delimiter, both columns and criteria. ClearCache
                // removes entries by matching the leading part of this layout.
                string key = "#P:" + _file + ":" + _sheet + ":" + _delimiter + ":" + _column1 + ":" + _column2 + ":" + criteria;
                if (SystemVariables.CacheDataSource && _cache.ContainsKey(key))
                {
                    valuesProvider = _cache[key] as DataSourceValuesProvider;
                }
                Workbook workbook = null;
                Worksheet worksheet = null;
                try
                {
                    if (valuesProvider == null)
                    {
                        valuesProvider = new DataSourceValuesProvider();
                        string sourcefile = System.IO.Path.Combine(SystemVariables.ProjectDirectory, _file);
                        workbook = OpenWorkbook(sourcefile);
                        if (workbook != null)
                        {
                            // Uses the configured sheet name directly, without the GetSheet lookup
                            // that the other read and write paths apply.
                            worksheet = workbook.Worksheets.Find((Worksheet s) => s.Name.Equals(_sheet, StringComparison.InvariantCultureIgnoreCase));
                            if (worksheet != null)
                            {
                                // Each range starts at row 0 and spans the sheet's displayed row
                                // count, so header rows are included here.
                                Range keyRange = GetColumnRange(worksheet, _column1);
                                Range labelRange = GetColumnRange(worksheet, _column2);
                                if (keyRange != null)
                                {
                                    for (int i = 0; i < keyRange.RowCount; i++)
                                    {
                                        // Blank keys are skipped. Each entry is "key<TAB>label";
                                        // when Column2 is unset, labelRange is null and the entry
                                        // becomes "key<TAB>" with an empty label.
                                        if (!string.IsNullOrEmpty(keyRange[i, 0].StringValue))
                                        {
                                            valuesProvider.Add(keyRange[i, 0].StringValue + "\t" + labelRange?[i, 0].StringValue);
                                        }
                                    }
                                }
                                // Stored only when the sheet was found; a missing sheet leaves an
                                // empty, uncached provider.
                                _cache[key] = valuesProvider;
                            }
                        }
                    }
                    Friend?.Update();
                    // The localized "RowRetrieved" text is formatted with the number of entries,
                    // for example 12 when twelve non-blank keys were read.
                    Message = string.Format(WPFLocalizeExtension.Engine.Babl.GetString("RowRetrieved"), valuesProvider.Values.Count());
                    // Reached even when the sheet was not found, so an empty provider still counts
                    // as valid.
                    isValid = true;
                }
                catch (Exception ex)
                {
                    Friend?.Update();
                    // The exception text becomes Message, and isValid stays false so HasError
                    // turns true.
                    Message = ex.Message;
                }
                finally
                {
                    Friend?.Update();
                    worksheet = null;
                    workbook = null;
                }
            }
            base.IsValid = isValid;
            return valuesProvider;
        }

        public Workbook OpenWorkbook(string sourcefile)
        {
            // The choice rests only on the extension: ".xls" or ".xlsx" in any casing opens
            // natively, and everything else, such as ".csv" or ".txt", is parsed as delimited
            // text.
            if (!string.IsNullOrEmpty(sourcefile) && (System.IO.Path.GetExtension(sourcefile).Equals(".xls", StringComparison.InvariantCultureIgnoreCase) || System.IO.Path.GetExtension(sourcefile).Equals(".xlsx", StringComparison.InvariantCultureIgnoreCase)))
            {
                return new Workbook(sourcefile);
            }
            // The literal delimiter "Tab", in any casing, maps to a tab character; any other value
            // is used as the separator as it stands. The encoding is the one detected by the File
            // setter.
            TxtLoadOptions loadOptions = new TxtLoadOptions
            {
                SeparatorString = (string.Equals(Delimiter, "Tab", StringComparison.InvariantCultureIgnoreCase) ? "\t" : Delimiter),
                Encoding = _fileEncoding
            };
            return new Workbook(sourcefile, loadOptions);
        }

        public void SaveWorkbook(Workbook wb, string sourcefile)
        {
            // A null workbook or empty path makes this a no-op, so callers still go on to clear
            // the cache and report success.
            if (wb == null || string.IsNullOrEmpty(sourcefile))
            {
                return;
            }
            // Saves in the same format that OpenWorkbook chose for this extension, so a text
            // source keeps its separator and encoding.
            if (!string.IsNullOrEmpty(sourcefile) && (System.IO.Path.GetExtension(sourcefile).Equals(".xls", StringComparison.InvariantCultureIgnoreCase) || System.IO.Path.GetExtension(sourcefile).Equals(".xlsx", StringComparison.InvariantCultureIgnoreCase)))
            {
                wb.Save(sourcefile);
                return;
            }
            TxtSaveOptions saveOptions = new TxtSaveOptions
            {
                SeparatorString = (string.Equals(Delimiter, "Tab", StringComparison.InvariantCultureIgnoreCase) ? "\t" : Delimiter),
                Encoding = _fileEncoding
            };
            wb.Save(sourcefile, saveOptions);
        }

        public object GetValues(string parameter)
        {
            // Without file, sheet and Column1 there is nothing to read, and null is returned.
            if (string.IsNullOrEmpty(_file) || string.IsNullOrEmpty(_sheet) || string.IsNullOrEmpty(_column1))
            {
                return null;
            }
            if (string.IsNullOrEmpty(parameter))
            {
                // An empty parameter becomes "0", which SplitValuesProvider turns into valueIndex
                // 0 and labelIndex -1, giving a plain key list from Column1.
                parameter = "0";
            }
            // The parameter is kept as given, after the empty-to-"0" step, for the cache key;
            // ClearCache rebuilds the same prefix from its own parameter.
            string cacheParameter = parameter;
            int labelIndex = -1;
            int valueIndex;
            // SplitValuesProvider fills valueIndex first and labelIndex second. Index
            // 0 reads Column1 first, and any other index swaps the two columns.
            SplitValuesProvider(parameter, out valueIndex, out labelIndex);
            // Only both indexes negative stops here, for example with a parameter "x:-1:-1".
            if (labelIndex < 0 && valueIndex < 0)
            {
                return null;
            }
            object values = null;
            Workbook workbook = null;
            Worksheet worksheet = null;
            try
            {
                string sourcefile = System.IO.Path.Combine(SystemVariables.ProjectDirectory, _file);
                string criteria = Criteria?.Evaluate(GlobalContext.Instance.Variables, false) as string;
                // "#V:" key layout: parameter, file, raw delimiter, header flag, sheet, both
                // columns, then criteria. ClearCache matches every segment except criteria.
                string key = "#V:" + cacheParameter + ":" + _file + ":" + _delimiter + ":" + _firstLineIsHeader.ToString() + ":" + _sheet + ":" + _column1 + ":" + _column2 + ":" + criteria;
                if (SystemVariables.CacheDataSource && _cache.ContainsKey(key))
                {
                    return _cache[key];
                }
                workbook = OpenWorkbook(sourcefile);
                if (workbook != null)
                {
                    // GetSheet may return a name other than Sheet, so the lookup uses the resolved
                    // name.
                    string sheet = GetSheet(workbook.Worksheets);
                    worksheet = workbook.Worksheets.Find((Worksheet s) => s.Name.Equals(sheet, StringComparison.InvariantCultureIgnoreCase));
                    if (worksheet != null)
                    {
                        // With both indexes set, key/label pairs are returned; otherwise a plain
                        // key list. For "src:1:0", keys come from Column2 and labels from Column1.
                        if (labelIndex > -1 && valueIndex > -1)
                        {
                            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
                            Range keyRange = GetColumnRange(worksheet, (valueIndex == 0) ? _column1 : _column2);
                            Range labelRange = GetColumnRange(worksheet, (valueIndex == 0) ? _column2 : _column1);
                            // Null when no selection column is configured, in which case no row
                            // filtering happens.
                            Range selectionRange = GetColumnRange(worksheet, _columnSelection);
                            // Pairs are only produced when both columns resolve; if Column2 is
                            // unset, the result is an empty pair list rather than a key list.
                            if (keyRange != null && labelRange != null)
                            {
                                for (int i = 0; i < keyRange.RowCount; i++)
                                {
                                    // Row 0 is skipped only when the first line is a header.
                                    if (i != 0 || !FirstLineIsHeader)
                                    {
                                        // When a selection column is set, a row passes only if its
                                        // cell equals the evaluated criteria exactly; with a null
                                        // criteria no row passes.
                                        if (!string.IsNullOrEmpty(keyRange[i, 0].StringValue) && (selectionRange == null || selectionRange[i, 0].StringValue.Equals(criteria)))
                                        {
                                            // Labels are trimmed, keys are not.
                                            list.Add(new KeyValuePair<string, string>(keyRange[i, 0].StringValue, labelRange[i, 0].StringValue.Trim()));
                                        }
                                    }
                                }
                            }
                            values = list;
                        }
                        else
                        {
                            List<string> keys = new List<string>();
                            Range keyRange = GetColumnRange(worksheet, (valueIndex == 0) ? _column1 : _column2);
                            Range selectionRange = GetColumnRange(worksheet, _columnSelection);
                            if (keyRange != null)
                            {
                                for (int j = 0; j < keyRange.RowCount; j++)
                                {
                                    if (j != 0 || !FirstLineIsHeader)
                                    {
                                        if (!string.IsNullOrEmpty(keyRange[j, 0].StringValue) && (selectionRange == null || selectionRange[j, 0].StringValue.Equals(criteria)))
                                        {
                                            keys.Add(keyRange[j, 0].StringValue);
                                        }
                                    }
                                }
                            }
                            values = keys;
                        }
                        // Cached only when the sheet was found; a missing workbook or sheet
                        // returns null uncached.
                        _cache[key] = values;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and null is returned, so callers cannot tell an error from
                // an empty or missing sheet.
                Log.TraceException(ex);
            }
            finally
            {
                workbook = null;
                worksheet = null;
            }
            return values;
        }

        public List<Variable> GetVariables()
        {
            return null;
        }

        /// <summary>
        /// Looks up the first row whose key cell equals value and returns its key under "0" and its
        /// label under "1". The label argument only feeds the cache key.
        /// </summary>
        public Dictionary<string, object> GetDependencies(string parameter, string label, string value)
        {
            if (string.IsNullOrEmpty(_file) || string.IsNullOrEmpty(_sheet) || string.IsNullOrEmpty(_column1))
            {
                return null;
            }
            if (string.IsNullOrEmpty(parameter))
            {
                parameter = "0";
            }
            string param = parameter;
            int colon = parameter.IndexOf(":", StringComparison.InvariantCultureIgnoreCase);
            // Keeps the segment between the first and second colon: "src:1:0" gives "1", "src:0"
            // gives "0", and a parameter with no colon after its first character gives "0". Only
            // the exact text "0" selects Column1; anything else searches Column2.
            parameter = ((colon > 0) ? parameter.Substring(colon + 1) : "0");
            colon = parameter.IndexOf(":", StringComparison.InvariantCultureIgnoreCase);
            if (colon > 0)
            {
                parameter = parameter.Substring(0, colon);
            }
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            Timer timer = Log.Start("Odbc.GetDependencies");
            Workbook workbook = null;
            Worksheet worksheet = null;
            try
            {
                string criteria = Criteria?.Evaluate(GlobalContext.Instance.Variables, false) as string;
                // "#D:" key: original parameter, label, value and criteria. It holds no file or
                // sheet, and ClearCache never removes these entries.
                string key = "#D:" + param + ":" + label + ":" + value + ":" + criteria;
                if (SystemVariables.CacheDataSource && _cache.ContainsKey(key))
                {
                    return _cache[key] as Dictionary<string, object>;
                }
                string sourcefile = System.IO.Path.Combine(SystemVariables.ProjectDirectory, _file);
                workbook = OpenWorkbook(sourcefile);
                if (workbook != null)
                {
                    string sheet = GetSheet(workbook.Worksheets);
                    worksheet = workbook.Worksheets.Find((Worksheet s) => s.Name.Equals(sheet, StringComparison.InvariantCultureIgnoreCase));
                    if (worksheet != null)
                    {
                        Range keyRange = GetColumnRange(worksheet, parameter.Equals("0") ? _column1 : _column2);
                        Range labelRange = GetColumnRange(worksheet, parameter.Equals("0") ? _column2 : _column1);
                        Range selectionRange = GetColumnRange(worksheet, _columnSelection);
                        if (keyRange != null)
                        {
                            for (int i = 0; i < keyRange.RowCount; i++)
                            {
                                if (i != 0 || !FirstLineIsHeader)
                                {
                                    // The match is exact and case-sensitive, and the loop stops at
                                    // the first row that matches.
                                    if (!string.IsNullOrEmpty(keyRange[i, 0].StringValue) && keyRange[i, 0].StringValue == value && (selectionRange == null || selectionRange[i, 0].StringValue.Equals(criteria)))
                                    {
                                        dictionary["0"] = keyRange[i, 0].StringValue;
                                        if (labelRange == null)
                                        {
                                            // With no label column, only "0" is filled.
                                            break;
                                        }
                                        dictionary["1"] = labelRange[i, 0].StringValue;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Cached even when the sheet was missing or nothing matched, so an empty
                    // dictionary is served again until the cache is dropped.
                    _cache[key] = dictionary;
                }
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
            }
            finally
            {
                workbook = null;
                worksheet = null;
            }
            Log.Stop(timer);
            // An empty dictionary means no match or a failure; null only comes from missing
            // configuration.
            return dictionary;
        }

        public bool EditItem(string parameter, string oldKey, string key, string value)
        {
            if (string.IsNullOrEmpty(_file) || string.IsNullOrEmpty(_sheet))
            {
                return false;
            }
            // Only the label index is kept: a negative value leaves the label column untouched.
            // Non-numeric label text parses as 0, which still allows the write.
            SplitValuesProvider(parameter, out int _, out int label);
            // FindRow always searches Column1 for oldKey, whatever the parameter says, and reopens
            // the file on its own before this method opens it again.
            int row = FindRow(parameter, oldKey);
            if (row >= 0)
            {
                Workbook workbook = null;
                Worksheet worksheet = null;
                try
                {
                    string sourcefile = System.IO.Path.Combine(SystemVariables.ProjectDirectory, _file);
                    workbook = OpenWorkbook(sourcefile);
                    if (workbook != null)
                    {
                        string sheet = GetSheet(workbook.Worksheets);
                        worksheet = workbook.Worksheets.Find((Worksheet s) => s.Name.Equals(sheet, StringComparison.InvariantCultureIgnoreCase));
                        if (worksheet != null)
                        {
                            // Writes the new key into Column1 of the found row.
                            Cell cell = GetColumnRange(worksheet, _column1)[row, 0];
                            if (cell != null)
                            {
                                cell.Value = key;
                            }
                            if (!string.IsNullOrEmpty(_column2) && label >= 0)
                            {
                                cell = GetColumnRange(worksheet, _column2)[row, 0];
                                if (cell != null)
                                {
                                    cell.Value = value;
                                }
                            }
                            // Saves first and then drops the cached entries, so the next read
                            // reloads the edited file.
                            SaveWorkbook(workbook, sourcefile);
                            ClearCache(parameter);
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.TraceException(ex);
                }
                finally
                {
                    worksheet = null;
                    workbook = null;
                }
            }
            return false;
        }

        public bool RemoveItem(string parameter, string id)
        {
            if (string.IsNullOrEmpty(_file) || string.IsNullOrEmpty(_sheet))
            {
                return false;
            }
            // The id is looked up in Column1; a missing id returns false without opening the
            // workbook.
            int row = FindRow(parameter, id);
            if (row >= 0)
            {
                Workbook workbook = null;
                Worksheet worksheet = null;
                try
                {
                    string sourcefile = System.IO.Path.Combine(SystemVariables.ProjectDirectory, _file);
                    workbook = OpenWorkbook(sourcefile);
                    if (workbook != null)
                    {
                        string sheet = GetSheet(workbook.Worksheets);
                        worksheet = workbook.Worksheets.Find((Worksheet s) => s.Name.Equals(sheet, StringComparison.InvariantCultureIgnoreCase));
                        if (worksheet != null)
                        {
                            // Deletes the whole sheet row, so rows below move up and cached row
                            // positions elsewhere no longer hold.
                            worksheet.Cells.DeleteRow(row);
                            SaveWorkbook(workbook, sourcefile);
                            ClearCache(parameter);
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.TraceException(ex);
                }
                finally
                {
                    worksheet = null;
                    workbook = null;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns up to two ";"-joined lines: row 0 first, then the row where id was found in
        /// Column1. If id is not found, only row 0 is returned, and if both are blank, the result
        /// is null.
        /// </summary>
        public IList<string> GetRow(string parameter, string id)
        {
            if (string.IsNullOrEmpty(_file) || string.IsNullOrEmpty(_sheet))
            {
                return null;
            }
            int row = FindRow(parameter, id);
            Workbook workbook = null;
            Worksheet worksheet = null;
            try
            {
                string sourcefile = System.IO.Path.Combine(SystemVariables.ProjectDirectory, _file);
                workbook = OpenWorkbook(sourcefile);
                if (workbook != null)
                {
                    string sheet = GetSheet(workbook.Worksheets);
                    worksheet = workbook.Worksheets.Find((Worksheet s) => s.Name.Equals(sheet, StringComparison.InvariantCultureIgnoreCase));
                    if (worksheet != null)
                    {
                        // Row 0 is read whether or not FirstLineIsHeader is set.
                        Range rowRange = GetRowRange(worksheet, 0);
                        List<string> list = new List<string>();
                        if (rowRange != null)
                        {
                            string text = ConcatenateRange(rowRange);
                            if (!string.IsNullOrEmpty(text))
                            {
                                list.Add(text);
                            }
                            if (row >= 0)
                            {
                                rowRange = GetRowRange(worksheet, row);
                                text = ConcatenateRange(rowRange);
                                if (!string.IsNullOrEmpty(text))
                                {
                                    list.Add(text);
                                }
                            }
                        }
                        return (list.Count > 0) ? list : null;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
            }
            finally
            {
                worksheet = null;
                workbook = null;
            }
            return null;
        }

        /// <summary>
        /// Two modes. With uniqueColumnIndex below zero, the row found for id in Column1 is
        /// overwritten with content and 0 is returned. With uniqueColumnIndex at zero or above, a
        /// new row is appended with a generated id and that id is returned. Any failure returns -1.
        /// </summary>
        public int SetRow(string parameter, string id, string[] content, int uniqueColumnIndex)
        {
            if (string.IsNullOrEmpty(_file) || string.IsNullOrEmpty(_sheet))
            {
                return -1;
            }
            // In append mode the id lookup is skipped; in update mode a missing id means nothing
            // is opened.
            int row = (uniqueColumnIndex >= 0) ? (-1) : FindRow(parameter, id);
            if (row >= 0 || uniqueColumnIndex >= 0)
            {
                Workbook workbook = null;
                Worksheet worksheet = null;
                try
                {
                    string sourcefile = System.IO.Path.Combine(SystemVariables.ProjectDirectory, _file);
                    workbook = OpenWorkbook(sourcefile);
                    if (workbook != null)
                    {
                        string sheet = GetSheet(workbook.Worksheets);
                        worksheet = workbook.Worksheets.Find((Worksheet s) => s.Name.Equals(sheet, StringComparison.InvariantCultureIgnoreCase));
                        if (worksheet != null)
                        {
                            int cellIndex = 0;
                            int nextId = 0;
                            // An index outside content leaves nextId at 0, so append mode then
                            // writes nothing and returns -1.
                            if (uniqueColumnIndex >= 0 && uniqueColumnIndex < content.Length)
                            {
                                // Covers the unique column so each sheet row can be read in turn
                                // as range[row, 0], up to the displayed row count.
                                Range range = worksheet.Cells.CreateRange(uniqueColumnIndex, worksheet.Cells.MaxDisplayRange.RowCount, isVertical: true);
                                if (range != null)
                                {
                                    cellIndex = 0;
                                    while (cellIndex < worksheet.Cells.MaxDisplayRange.RowCount)
                                    {
                                        int result = 0;
                                        if (int.TryParse(range[cellIndex, 0].StringValue, out result))
                                        {
                                            // Next id = largest integer found + 1. With cells "3",
                                            // "x" and "7", nextId becomes 8. Non-numeric cells are
                                            // ignored.
                                            nextId = Math.Max(nextId, result + 1);
                                        }
                                        cellIndex++;
                                    }
                                    // The generated id overwrites the caller's array element, so
                                    // the caller sees the value that was written.
                                    content[uniqueColumnIndex] = nextId.ToString();
                                }
                            }
                            // If no numeric id exists, nextId stays 0 and the new row is not
                            // written.
                            if (row >= 0 || (nextId > 0 && uniqueColumnIndex >= 0))
                            {
                                if (row < 0)
                                {
                                    // Appends just below the displayed area, which also becomes
                                    // the row index that is written.
                                    row = worksheet.Cells.MaxDisplayRange.RowCount;
                                    worksheet.Cells.InsertRow(row);
                                }
                                Range rowRange = GetRowRange(worksheet, row);
                                cellIndex = 0;
                                foreach (string value in content)
                                {
                                    // Content fills cells left to right from column A: content[0]
                                    // into A, content[1] into B, and so on.
                                    rowRange[0, cellIndex].Value = value;
                                    cellIndex++;
                                }
                                SaveWorkbook(workbook, sourcefile);
                                ClearCache(parameter);
                                // In update mode nextId is still 0, so a successful update returns
                                // 0.
                                return nextId;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.TraceException(ex);
                }
                finally
                {
                    worksheet = null;
                    workbook = null;
                }
            }
            return -1;
        }

        public bool InsertItem(string parameter, string afterKey, string key, string value)
        {
            if (string.IsNullOrEmpty(_file) || string.IsNullOrEmpty(_sheet))
            {
                return false;
            }
            // As in EditItem, only the label index decides whether Column2 is written.
            SplitValuesProvider(parameter, out int _, out int label);
            // When afterKey is not found, FindRow returns -1 and row becomes 0, so the row is
            // inserted at the top.
            int row = FindRow(parameter, afterKey) + 1;
            if (row >= 0)
            {
                Workbook workbook = null;
                Worksheet worksheet = null;
                // With a header row, an item placed at the top goes below the header, in row 1.
                if (row == 0 && FirstLineIsHeader)
                {
                    row++;
                }
                try
                {
                    string sourcefile = System.IO.Path.Combine(SystemVariables.ProjectDirectory, _file);
                    workbook = OpenWorkbook(sourcefile);
                    if (workbook != null)
                    {
                        string sheet = GetSheet(workbook.Worksheets);
                        worksheet = workbook.Worksheets.Find((Worksheet s) => s.Name.Equals(sheet, StringComparison.InvariantCultureIgnoreCase));
                        if (worksheet != null)
                        {
                            // Inserting shifts the existing row and everything below it down by
                            // one, then the new key goes into Column1 of the freed row.
                            worksheet.Cells.InsertRow(row);
                            Cell cell = GetColumnRange(worksheet, _column1)[row, 0];
                            if (cell != null)
                            {
                                cell.Value = key;
                            }
                            if (!string.IsNullOrEmpty(_column2) && label >= 0)
                            {
                                cell = GetColumnRange(worksheet, _column2)[row, 0];
                                if (cell != null)
                                {
                                    cell.Value = value;
                                }
                            }
                            SaveWorkbook(workbook, sourcefile);
                            ClearCache(parameter);
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.TraceException(ex);
                }
                finally
                {
                    worksheet = null;
                    workbook = null;
                }
            }
            return false;
        }

        /// <summary>
        /// Parses "name:value[:label]". The part before the first colon is dropped; without a colon
        /// after position 0, the result is value 0, label -1. "src:1:0" gives value 1, label 0, and
        /// "src:1" gives value 1, label -1. A failed int.TryParse sets its output to 0, so
        /// "src:a:b" gives value 0, label 0. An empty parameter leaves both at -1.
        /// </summary>
        private void SplitValuesProvider(string parameter, out int value, out int label)
        {
            label = -1;
            value = -1;
            if (!string.IsNullOrEmpty(parameter))
            {
                int colon = parameter.IndexOf(":", StringComparison.InvariantCultureIgnoreCase);
                parameter = ((colon > 0) ? parameter.Substring(colon + 1) : "0");
                // Parses the whole remainder first so a lone number such as "1" works; when a
                // second colon exists this parse fails and the next lines overwrite it.
                int.TryParse(parameter, out value);
                colon = parameter.IndexOf(":", StringComparison.InvariantCultureIgnoreCase);
                if (colon > 0)
                {
                    int.TryParse(parameter.Substring(0, colon), out value);
                    int.TryParse(parameter.Substring(colon + 1), out label);
                }
            }
        }

        /// <summary>
        /// Chooses the sheet name. Normally this is the configured Sheet. In VelvaNia mode, a
        /// "sheet=" line in VelvaNiaFileConfig.txt takes precedence, then a sheet named after the
        /// user's culture, then one named after its region part.
        /// </summary>
        private string GetSheet(WorksheetCollection sheets)
        {
            if (sheets == null || !SystemVariables.VelvaNia())
            {
                return _sheet;
            }
            try
            {
                string file = System.IO.Path.Combine(SystemVariables.ProjectDirectory, "VelvaNiaFileConfig.txt");
                if (System.IO.File.Exists(file))
                {
                    string text = System.IO.File.ReadAllLines(file).FirstOrDefault((string l) => l.StartsWith("sheet=", StringComparison.CurrentCultureIgnoreCase));
                    if (!string.IsNullOrEmpty(text))
                    {
                        // Returns the text after "sheet=" as it stands, even if no sheet has that
                        // name; the caller's lookup then finds nothing.
                        return text.Substring(6, text.Length - 6);
                    }
                }
                System.Globalization.CultureInfo userDefaultCulture = Culture.GetUserDefaultCulture();
                Worksheet worksheet = sheets.Find((Worksheet s) => s.Name.Equals(userDefaultCulture.Name, StringComparison.InvariantCultureIgnoreCase));
                if (worksheet != null)
                {
                    return worksheet.Name;
                }
                // Takes two characters from position 3 of the culture name, for example "US" from
                // "en-US", and compares them case-sensitively. A culture name shorter than five
                // characters throws, which the empty catch turns into the configured Sheet.
                worksheet = sheets.Find((Worksheet s) => s.Name.Equals(userDefaultCulture.Name.Substring(3, 2)));
                if (worksheet != null)
                {
                    return worksheet.Name;
                }
            }
            catch
            {
            }
            return _sheet;
        }

        /// <summary>
        /// Drops the cached key list for this parameter and the cached provider list after a write.
        /// The prefixes must match the "#V:" and "#P:" key layouts built in GetValues and
        /// GetValuesProvider, so an empty parameter is "0" here as there. "#D:" entries are not
        /// touched.
        /// </summary>
        private void ClearCache(string parameter)
        {
            if (string.IsNullOrEmpty(parameter))
            {
                parameter = "0";
            }
            // Only the first matching "#V:" entry is removed. Criteria is not part of the prefix,
            // so an entry for any criteria value can match.
            KeyValuePair<string, object> keyValuePair = _cache.FirstOrDefault((KeyValuePair<string, object> i) => i.Key.StartsWith("#V:" + parameter + ":" + _file + ":" + _delimiter + ":" + _firstLineIsHeader.ToString() + ":" + _sheet + ":" + _column1 + ":" + _column2));
            if (keyValuePair.Key != null)
            {
                _cache.Remove(keyValuePair.Key);
            }
            // The "#P:" prefix ignores the parameter, so any write clears a provider entry for
            // these file, sheet and column settings.
            keyValuePair = _cache.FirstOrDefault((KeyValuePair<string, object> i) => i.Key.StartsWith("#P:" + _file + ":" + _sheet + ":" + _delimiter + ":" + _column1 + ":" + _column2));
            if (keyValuePair.Key != null)
            {
                _cache.Remove(keyValuePair.Key);
            }
        }

        public string GetProviderName()
        {
            // The provider name is the base DisplayName, not Name.
            return DisplayName;
        }

        private string ConcatenateRange(Range range)
        {
            string text = string.Empty;
            if (range != null)
            {
                // Cells are joined with ";" whatever Delimiter is set to, so "a", empty and "c"
                // give "a;;c".
                for (int i = 0; i < range.ColumnCount; i++)
                {
                    if (i != 0)
                    {
                        text += ";";
                    }
                    text += range[0, i].StringValue;
                }
            }
            return text;
        }

        /// <summary>
        /// Returns the zero-based sheet row of the first cell in Column1 whose displayed value
        /// equals id exactly, or -1 when it is absent, on missing configuration or on failure. The
        /// parameter has no effect on the search.
        /// </summary>
        private int FindRow(string parameter, string id)
        {
            if (string.IsNullOrEmpty(_file) || string.IsNullOrEmpty(_sheet) || string.IsNullOrEmpty(_column1))
            {
                return -1;
            }
            if (string.IsNullOrEmpty(parameter))
            {
                parameter = "0";
            }
            Workbook workbook = null;
            Worksheet worksheet = null;
            try
            {
                string sourcefile = System.IO.Path.Combine(SystemVariables.ProjectDirectory, _file);
                workbook = OpenWorkbook(sourcefile);
                if (workbook != null)
                {
                    string sheet = GetSheet(workbook.Worksheets);
                    worksheet = workbook.Worksheets.Find((Worksheet s) => s.Name.Equals(sheet, StringComparison.InvariantCultureIgnoreCase));
                    if (worksheet != null)
                    {
                        FindOptions findOptions = new FindOptions();
                        CellArea range = default(CellArea);
                        // The search covers every row from 0 to the last data row, header
                        // included, and only Column1's column.
                        range.StartRow = 0;
                        range.StartColumn = CellsHelper.ColumnNameToIndex(_column1);
                        range.EndRow = worksheet.Cells.MaxDataRow;
                        range.EndColumn = range.StartColumn;
                        findOptions.SetRange(range);
                        findOptions.SearchNext = true;
                        findOptions.SeachOrderByRows = true;
                        // Matches against values as shown and the entire cell content, so "1" does
                        // not match "10".
                        findOptions.LookInType = LookInType.Values;
                        findOptions.LookAtType = LookAtType.EntireContent;
                        Cell cell = worksheet.Cells.Find(id, null, findOptions);
                        if (cell != null)
                        {
                            return cell.Row;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
            }
            finally
            {
                workbook = null;
                worksheet = null;
            }
            return -1;
        }

        private static Range GetColumnRange(Worksheet worksheet, string column1)
        {
            // A null worksheet or a blank letter gives null, which callers read as "column not
            // configured".
            if (worksheet == null || string.IsNullOrEmpty(column1) || string.IsNullOrWhiteSpace(column1))
            {
                return null;
            }
            // Converts a column letter to a zero-based index, for example "A" to 0 and "C" to 2.
            int columnIndex = CellsHelper.ColumnNameToIndex(column1);
            if (columnIndex < 0)
            {
                return null;
            }
            // One column wide, starting at row 0 and as tall as the displayed area, so range[i, 0]
            // lines up with sheet row i.
            return worksheet.Cells.CreateRange(0, columnIndex, worksheet.Cells.MaxDisplayRange.RowCount, 1);
        }

        private static Range GetRowRange(Worksheet worksheet, int row)
        {
            if (worksheet == null || row < 0)
            {
                return null;
            }
            // One row wide, starting at column A and as wide as the displayed area, so range[0, j]
            // lines up with sheet column j.
            return worksheet.Cells.CreateRange(row, 0, 1, worksheet.Cells.MaxDisplayRange.ColumnCount);
        }
    }
}
