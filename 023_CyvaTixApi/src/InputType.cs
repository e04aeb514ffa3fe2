/*
 * Describes one document input source: a plugin name, an internal name, a display name, an icon
 * key and the plugin's Settings object, which the plugin's factory creates. Instances come from a
 * project's InputType XML element through Read and go back through Write, from the shared
 * sources.xml catalogue loaded into the static AllInputTypes list, or from GetDefaultInputTypes.
 * Among siblings under one parent, IsDefault keeps a single default and makes it the project's
 * input type. Changes to the settings' HasError are re-raised so that views bound to HasError and
 * WarningOverlay refresh.
 */
namespace CyvaTixApi
{
  using IPSxCore;
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Windows;
  using System.Windows.Media;
  using System.Windows.Media.Imaging;
  using System.Xml;
  using WPFLocalizeExtension.Engine;

  /// <summary>
  /// Input type configuration class.
  /// </summary>
  public class InputType : HierarchicalData
  {
    /// <summary>
    /// Icon resource key; it stays "Custom" unless Read, Clone or a caller assigns another.
    /// </summary>
    private string _iconName = "Custom";
    private string _displayName;
    private Settings _settings;
    private bool _isDefault;
    /// <summary>
    /// Shared catalogue of sources, filled by the static Read and handed out by AllInputTypes.
    /// </summary>
    private static ObservableCollection<InputType> _allInputTypes;

    /// <summary>
    /// Initializes a new instance of the <see cref="InputType"/> class.
    /// </summary>
    /// <param name="xml">The XML.</param>
    /// <param name="parent">The parent.</param>
    public InputType(XmlReader xml, InputTypeCollection parent = null)
    {
      // Read runs before Parent is assigned, so a default="true" attribute sets IsDefault with no
      // parent, and the sibling reset and project update in that setter are skipped while loading.
      this.Read(xml);
      this.Parent = parent;
    }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the plugin.
    /// </summary>
    public string Plugin { get; set; }

    /// <inheritdoc />
    public override string DisplayName
    {
      get
      {
        return _displayName;
      }

      set
      {
        _displayName = value;
        OnPropertyChanged("DisplayName");
      }
    }

    /// <summary>
    /// Gets or sets the settings.
    /// </summary>
    public Settings Settings
    {
      get
      {
        return _settings;
      }

      set
      {
        _settings = value;
        OnPropertyChanged("Settings");
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has error.
    /// </summary>
    /// <value><c>true</c> if this instance has error; otherwise, <c>false</c>.</value>
    public override bool HasError
    {
      get
      {
        // No settings counts as no error; settings that fail IsValid count as an error whatever
        // their own HasError says.
        if (this.Settings == null)
        {
          return false;
        }

        if (!this.Settings.IsValid)
        {
          return true;
        }

        return this.Settings.HasError;
      }
    }

    /// <inheritdoc />
    public override bool WarningOverlay => false;

    /// <summary>
    /// Clones this instance.
    /// </summary>
    /// <returns>
    /// Returns a new cloned <see cref="InputType"/> object.
    /// </returns>
    public override object Clone()
    {
      // The cloned settings are hooked to
      // Settings_PropertyChanged.
      var inputType = new InputType(this.Plugin, this.Name, DisplayName) { Settings = (Settings)this.Settings?.Clone(), IconName = this.IconName };
      if (inputType.Settings != null)
        inputType.Settings.PropertyChanged += inputType.Settings_PropertyChanged;
      return inputType;
    }

    public override string ToString()
    {
      return DisplayName;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="InputType"/> class.
    /// </summary>
    /// <param name="plugin">The plugin.</param>
    /// <param name="name">The name.</param>
    /// <param name="displayName">Display name.</param>
    public InputType(string plugin, string name, string displayName)
    {
      this.Name = name;
      this.Plugin = plugin;
      this.DisplayName = displayName;

      // An unknown plugin leaves Settings null; otherwise the new settings get the option
      // copy=True before any caller replaces them.
      PluginFactory factory = PluginManager.GetFactory(plugin);
      if (factory != null)
      {
        this.Settings = factory.CreateSettings();
        this.Settings?.SetOption("copy", "True");
      }
    }

    /// <summary>
    /// Gets or sets the name of the icon representing this <see cref="InputType"/>.
    /// </summary>
    public string IconName
    {
      get => _iconName;
      set
      {
        _iconName = value;
        // Raises Icon rather than IconName, since Icon is the bound value derived from this key.
        OnPropertyChanged("Icon");
      }
    }

    public override ImageSource Icon => Application.Current.TryFindResource(IconName) as ImageSource;

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="InputType"/> is the default one.
    /// </summary>
    public bool IsDefault
    {
      get
      {
        return _isDefault;
      }

      set
      {
        // The old value decides the branch below: clearing a flag that was already false changes
        // nothing else.
        bool oldValue = _isDefault;
        _isDefault = value;

        if (Parent != null)
        {
          if (value)
          {
            // Siblings are cleared through SetIsDefault, which only sets the field and raises
            // notifications, so this loop does not recurse back into this setter.
            foreach (InputType inputType in Parent.Children)
            {
              if (inputType == this)
              {
                continue;
              }

              inputType.SetIsDefault(false);
            }

            // Pushes the new default onto the owning project; the inequality check avoids
            // assigning the same input type again.
            Project project = this.GetProject() as Project;
            if (project != null && project.InputType != this)
            {
              project.InputType = this;
            }
          }
          else if (oldValue)
          {
            // Clearing the current default hands it to the first InputType child through this
            // setter, which then clears every other sibling. If this instance is that first child,
            // it ends up default again.
            Parent.Children.OfType<InputType>().First().IsDefault = true;
          }
        }

        OnPropertyChanged("IsDefault");
        OnPropertyChanged("IconOverlay");
      }
    }

    /// <summary>
    /// Overlay image shown only on the default input type; null hides it.
    /// </summary>
    public BitmapImage IconOverlay => IsDefault ? Application.Current.TryFindResource("DefaulOverlayImage") as BitmapImage : null;

    /// <summary>
    /// Sets the is default.
    /// </summary>
    /// <param name="value">if set to <c>true</c> [value].</param>
    private void SetIsDefault(bool value)
    {
      _isDefault = value;
      OnPropertyChanged("IsDefault");
      OnPropertyChanged("IconOverlay");
    }

    /// <summary>
    /// Reads the input type XML.
    /// </summary>
    /// <param name="xml">The XML.</param>
    public void Read(XmlReader xml)
    {
      int depth = xml.Depth;

      var attribute = xml.GetAttribute("name");

      if (!string.IsNullOrEmpty(attribute))
      {
        // The legacy name Watched Folders, matched without case, is stored as Folders; displayName
        // gets the same mapping, and an icon of WatchedFolderLargeImage becomes Folder.
        Name = string.Equals(attribute, "Watched Folders", StringComparison.InvariantCultureIgnoreCase) ? "Folders" : attribute;
      }

      attribute = xml.GetAttribute("plugin");

      if (!string.IsNullOrEmpty(attribute))
      {
        Plugin = attribute;
      }

      attribute = xml.GetAttribute("displayName");

      if (!string.IsNullOrEmpty(attribute))
      {
        DisplayName = string.Equals(attribute, "Watched Folders", StringComparison.InvariantCultureIgnoreCase) ? "Folders" : attribute;
      }

      // The icon is held in a local and applied only at the end, after the Plugin element may have
      // created new Settings that must receive it.
      string iconName = xml.GetAttribute("icon");
      if (iconName != null && string.Equals(iconName, "WatchedFolderLargeImage", StringComparison.InvariantCultureIgnoreCase))
        iconName = "Folder";

      attribute = xml.GetAttribute("default");

      if (!string.IsNullOrEmpty(attribute) && bool.TryParse(attribute, out bool value) && value)
      {
        IsDefault = true;
      }

      // Steps past the InputType start element; the loop then consumes child nodes until the
      // reader comes back to the starting depth, that is, reaches the end tag or a following node.
      xml.Read();

      while (xml.Depth > depth)
      {
        if (xml.NodeType == XmlNodeType.Element && string.Equals(xml.Name, "Plugin", StringComparison.InvariantCultureIgnoreCase))
        {
          // Each Plugin element gets fresh settings from the factory; if no factory is found, the
          // existing Settings, if any, read the element instead.
          PluginFactory factory = PluginManager.GetFactory(Plugin);
          if (factory != null)
          {
            Settings = factory.CreateSettings();
          }

          if (Settings != null)
          {
            Settings.Read(xml);
            Settings.PropertyChanged += this.Settings_PropertyChanged;
          }

          xml.Read();
        }
        else if (xml.Depth > depth)
        {
          xml.Read();
        }
      }

      // Without an icon attribute, IconName keeps its current value and Settings.IconString is
      // left as read.
      if (string.IsNullOrEmpty(iconName))
        return;

      if (Settings != null)
        Settings.IconString = iconName;

      IconName = iconName;
    }

    private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only HasError changes are forwarded; for them both HasError and WarningOverlay are raised.
      if (!e.PropertyName.Equals("HasError"))
      {
        return;
      }

      OnPropertyChanged("HasError");
      OnPropertyChanged("WarningOverlay");
    }

    /// <summary>
    /// Writes the input type XML.
    /// </summary>
    /// <param name="xml">The XML.</param>
    public void Write(XmlWriter xml)
    {
      xml.WriteStartElement("InputType");

      if (!string.IsNullOrEmpty(Name))
      {
        xml.WriteAttributeString("name", Name);
      }

      if (!string.IsNullOrEmpty(Plugin))
      {
        xml.WriteAttributeString("plugin", Plugin);
      }

      if (!string.IsNullOrEmpty(DisplayName))
      {
        xml.WriteAttributeString("displayName", DisplayName);
      }

      // The default flag is always written, as True or False, so Read can restore it; the icon is
      // taken from Settings.IconString, not IconName, and is omitted when there are no settings.
      xml.WriteAttributeString("default", IsDefault.ToString());

      if (this.Settings != null)
      {
        if (!string.IsNullOrEmpty(this.Settings.IconString))
          xml.WriteAttributeString("icon", this.Settings.IconString);

        this.Settings.WriteSettings(xml);
      }

      xml.WriteEndElement();
    }

    /// <summary>
    /// Gets all input types.
    /// </summary>
    /// <value>All input types.</value>
    public static ObservableCollection<InputType> AllInputTypes
    {
      get
      {
        // The catalogue is loaded lazily and reloaded on each access while it is null or empty;
        // when sources.xml is absent from the common settings folder, an empty list is returned.
        if ((_allInputTypes == null) || (_allInputTypes.Count == 0))
        {
#pragma warning disable IDE0001 // Simplify Names
          string configFileFullPath = Path.Combine(IPSxCore.SystemVariables.CommonSettingsDir, "sources.xml");
#pragma warning restore IDE0001 // Simplify Names

          if (!string.IsNullOrEmpty(configFileFullPath) && File.Exists(configFileFullPath))
          {
            Read(configFileFullPath);
          }
          else if (_allInputTypes == null)
          {
            _allInputTypes = new ObservableCollection<InputType>();
          }
        }

        return _allInputTypes;
      }
    }

    /// <summary>
    /// Reads all input types from the specified sources file.
    /// </summary>
    /// <param name="path">The path of the sources file.</param>
    [SuppressMessage("Style", "IDE0017: Simplify object initialization", Justification = "<Pending>")]
    public static void Read(string path)
    {
      // The previous catalogue is replaced at once, so a failed load leaves only the entries added
      // before the failure.
      _allInputTypes = new ObservableCollection<InputType>();

      using (XmlReader reader = XmlReader.Create(path))
      {
        try
        {
          reader.Read();

          // Walks the whole file; every Source element, at any depth, becomes a candidate input
          // type whose name and display name both come from the name attribute.
          while (!reader.EOF)
          {
            if (reader.NodeType == XmlNodeType.Element && string.Equals(reader.Name, "Source", StringComparison.InvariantCultureIgnoreCase))
            {
              string sourceId = reader.GetAttribute("id");
              string displayName = reader.GetAttribute("name");
              string iconName = reader.GetAttribute("icon");
              string pluginName = reader.GetAttribute("plugin");
              bool inputIsVisible;

              string attribute = reader.GetAttribute("isVisible");
              if (!string.IsNullOrEmpty(attribute))
                bool.TryParse(attribute, out inputIsVisible);

              var sourceType = new InputType(pluginName, displayName, displayName);

              if (!string.IsNullOrEmpty(iconName))
              {
#pragma warning disable SA1130 // Use lambda syntax
                sourceType.IconName = iconName;
#pragma warning restore SA1130 // Use lambda syntax
              }

              int depth = reader.Depth;

              Dictionary<string, string> options = new Dictionary<string, string>();
              string description = null;

              reader.Read();
              // Collects Option values by id and the Description text from the Source's children;
              // ReadElementContentAsString moves past the element itself, so no extra Read follows
              // it. A repeated option id makes Add throw, which ends the load in the catch below.
              while (reader.Depth > depth)
              {
                if (reader.NodeType == XmlNodeType.Element)
                {
                  if (string.Equals(reader.Name, "Option", StringComparison.InvariantCultureIgnoreCase))
                  {
                    string optionId = reader.GetAttribute("id");
                    if (!string.IsNullOrEmpty(optionId))
                    {
                      string optionValue = reader.ReadElementContentAsString();
                      options.Add(optionId, optionValue);
                    }
                    else
                    {
                      reader.Read();
                    }
                  }
                  else if (string.Equals(reader.Name, "Description", StringComparison.InvariantCultureIgnoreCase))
                  {
                    description = reader.ReadElementContentAsString();
                  }
                  else
                  {
                    reader.Read();
                  }
                }
                else
                {
                  reader.Read();
                }
              }

              Settings pluginSettings = null;

              // A source whose plugin has no factory gets no settings and is never added to the
              // catalogue.
              if (!string.IsNullOrEmpty(pluginName))
              {
                PluginFactory factory = PluginManager.GetFactory(pluginName);
                if (factory != null)
                {
                  pluginSettings = factory.CreateSettings();

                  for (int i = 0; i < options.Keys.Count; ++i)
                  {
                    string optionId = options.Keys.ElementAt(i);
                    pluginSettings.SetOption(optionId, options[optionId]);
                  }
                }
              }

              if (pluginSettings != null)
              {
                if (!string.IsNullOrEmpty(displayName))
                  pluginSettings.DisplayName = displayName;

                if (!string.IsNullOrEmpty(iconName))
                  pluginSettings.IconString = iconName;

                if (!string.IsNullOrEmpty(description))
                  pluginSettings.Description = description;

                sourceType.Settings = pluginSettings;

                // Visibility starts true and is narrowed: a feature mapped from the source id must
                // be activated, and under the IPSxForXtract assembly only the isis, folder and
                // scanner ids remain.
                inputIsVisible = true;

                string featureName = Feature.MapToFeature(sourceId);
                if (!string.IsNullOrEmpty(featureName))
                  inputIsVisible &= Feature.IsActivated(featureName);

                if (SystemVariables.AssemblyName == "IPSxForXtract")
                  inputIsVisible &= "isis".Equals(sourceId) || "folder".Equals(sourceId) || "scanner".Equals(sourceId);

                if (inputIsVisible)
                  _allInputTypes.Add(sourceType);
              }
            }
            else
            {
              reader.Read();
            }
          }
        }
        catch (Exception ex)
        {
          // Errors are logged and not rethrown; callers see the entries read so far.
          Log.TraceException(ex);
        }
      }
    }

    [SuppressMessage("Design", "MA0051: Method is too long", Justification = "<Pending>")]
    public static InputTypeCollection GetDefaultInputTypes()
    {
      // Builds the built-in pair: a scanner type, added only when the InputScan factory exists,
      // followed by a folders type. Neither is marked default.
      InputTypeCollection inputTypes = new InputTypeCollection();

      var inputType = new InputType("InputScan", "Scanner", Babl.GetString("Scanner")) { IconName = "ScannerLargeImage" };
      var factory = PluginManager.GetFactory("InputScan");

      if (factory != null)
      {
        var scannerSettings = factory.CreateSettings();

        scannerSettings.SetOption("SourceName", string.Empty);
        scannerSettings.SetOption("Programmatic", "True");
        scannerSettings.SetOption("CustomDSPath", string.Empty);
        scannerSettings.SetOption("ShowUI", "False");
        scannerSettings.SetOption("PixelType", "RGB");
        scannerSettings.SetOption("Feederenabled", "True");
        scannerSettings.SetOption("Duplex", "False");
        scannerSettings.SetOption("ScanDir", SystemVariables.GetScanningDir());
        scannerSettings.SetOption("XferMech", "memory");
        scannerSettings.SetOption("Compression", "True");
        scannerSettings.SetOption("JpegQuality", "80");
        scannerSettings.SetOption("PaperSize", "A4");
        scannerSettings.SetOption("Orientation", "Portrait");
        scannerSettings.SetOption("Rotation", "0");
        scannerSettings.SetOption("PageCount", "-1");
        scannerSettings.SetOption("XResolution", "200");
        scannerSettings.SetOption("YResolution", "200");
        scannerSettings.SetOption("Printer", "ImprinterTopBefore");
        scannerSettings.SetOption("PrinterEnabled", "False");
        scannerSettings.SetOption("PrinterString", string.Empty);
        scannerSettings.SetOption("PrinterMaxLength", "0");
        scannerSettings.SetOption("PauseEnabled", "False");
        scannerSettings.SetOption("PauseDelay", "5");

        scannerSettings.DisplayName = Babl.GetString("Scanner");
        scannerSettings.IconString = "ScannerLargeImage";
        scannerSettings.Description = Babl.GetString("GetDocScan");

        // Replaces the settings the constructor created, so only the options set here apply.
        inputType.Settings = scannerSettings;

        inputTypes.Add(inputType);
      }

      inputType = new InputType("InputFile", "Folders", Babl.GetString("Folders")) { IconName = "Folder" };
      factory = PluginManager.GetFactory("InputFile");
      var folderSettings = factory.CreateSettings();

      folderSettings.SetOption("interactive", "False");
      folderSettings.SetOption("readFolder", "True");
      folderSettings.SetOption("duplex", "False");
      folderSettings.SetOption("recurse", "True");
      folderSettings.SetOption("hierarchical", "False");
      folderSettings.SetOption("flattree", "True");
      folderSettings.SetOption("sorting", "Unsorted");
      folderSettings.SetOption("folderList", "$(Samples)");
      folderSettings.SetOption("wildcard", "*.tif");
      folderSettings.SetOption("excludeFileList", ".bak");
      folderSettings.SetOption("PDFImageAA", "0");
      folderSettings.SetOption("PDFTextAA", "1");
      folderSettings.SetOption("PDFTextAA", "2");
      folderSettings.SetOption("PDFResolution", "200");
      folderSettings.SetOption("PDFPassword", string.Empty);
      folderSettings.SetOption("PDFJPEGQuality", "80");
      folderSettings.SetOption("PDFFormat", "jpeg");
      folderSettings.SetOption("TIFFPages", "All");
      folderSettings.SetOption("TIFFSkipFirst", "0");
      folderSettings.SetOption("TIFFSkipLast", "0");

      folderSettings.DisplayName = Babl.GetString("Folders");
      folderSettings.IconString = "Folder";
      folderSettings.Description = Babl.GetString("GetDocFolder");

      inputType.Settings = folderSettings;

      inputTypes.Add(inputType);

      return inputTypes;
    }
  }
}
