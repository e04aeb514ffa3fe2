using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IPSxCore;
using IPSxCore.Exceptions;
using DrareNo.Api;

namespace DraneTia
{
  /// <summary>
  /// The connector host's run: the batch goes to the chosen connector (DrareNo.Api.Output) as it
  /// streams through, page by page. The batch and each document hand on their fields (as
  /// "Kind.Name", "Kind.Type", "Type.Field" and "Field"), the targets that take signals get
  /// StartBatch, StartDocument, EndDocument and EndBatch, and each document is added as an object
  /// of its type and name with its files: its page images in image mode, else the documents its
  /// output type wrote for it. A document of no kind goes as "Document". IRISXtract takes the page
  /// images one by one instead, each page after its StartPage, typed by side and kind
  /// ("FrontBitonal").
  /// </summary>
  class ConnectorDrareNo : Plugin
  {
    public override PluginFactory Factory
    {
      get { return ConnectorDrareNoFactory.Instance; }
    }

    /// <summary>Only a licensed target runs: the connector's registration or the product's feature.</summary>
    public override IPluginContext Begin(Settings settings)
    {
      var connector = (ConnectorDrareNoSettings)settings;
      if (!connector.IsRegistered())
        throw new UserException("{0} is not licensed", connector.RUIName);
      return new Context(connector);
    }

    public override void Run(IPluginContext context)
    {
      ((Context)context).Run();
    }

    public override void End(IPluginContext context)
    {
      ((Context)context).End();
    }

    public override void Free(IPluginContext context)
    {
      ((Context)context).Free();
    }

    internal class Context : IPluginContext
    {
      readonly Output _output = new Output();
      readonly List<string> _files = new List<string>();
      // 0 before the batch, 1 in the batch, 2 in a document.
      int _state;
      Folder _batch;
      Folder _document;
      Page _page;
      // The output documents already handed on.
      int _written;
      // The configuration written for this run from the settings (none with a configuration file).
      string _config;

      /// <summary>Loads the settings' connector.</summary>
      public Context(ConnectorDrareNoSettings settings) : base(settings)
      {
        if (!string.IsNullOrEmpty(settings.BaseDirectory) && Directory.Exists(settings.BaseDirectory))
          _output.SetParameter("baseDirectory", settings.BaseDirectory);
        Check(_output.Load(settings.GetTarget()));
      }

      ConnectorDrareNoSettings Connector
      {
        get { return (ConnectorDrareNoSettings)Settings; }
      }

      public void Run()
      {
        var page = Stream.Global.Page;
        if (page == null)
          return;

        var document = page.Node.Parent?.Item as Folder;
        if (_state == 0)
          StartBatch(document?.Node.Parent?.Item as Folder);
        if (_state == 1 || document != _document)
          StartDocument(document);

        if (Connector.ImageMode && !Stream.IsSkipped() && Stream.Global.Image?.PathOnDisk != null)
        {
          if (Connector.Target.Is(Targets.BrarozoXtract))
            AddPage(page);
          else
            _files.Add(Stream.Global.Image.PathOnDisk);
        }

        if (Stream.IsLastImage())
          EndDocument();
      }

      public void End()
      {
        if (_state == 2)
          EndDocument();
        if (_state == 1)
          Signal("EndBatch", _batch?.Name);
        _state = 0;
      }

      public void Free()
      {
        if (_config != null)
          File.Delete(_config);
        _config = null;
      }

      /// <summary>
      /// Initializes the connector with the settings' configuration file, else with the
      /// configuration they write for this batch, then hands on the batch.
      /// </summary>
      void StartBatch(Folder batch)
      {
        var config = string.IsNullOrEmpty(Connector.ConfigFile) ? null : Connector.GetConfigFile();
        if (config == null)
        {
          Directory.CreateDirectory(SystemVariables.TempDir);
          _config = config = Path.Combine(SystemVariables.TempDir, Guid.NewGuid() + ".xml");
          Connector.WriteConfig(config, Stream.Global.Variables);
        }
        Check(_output.Initialize(config, Connector.LogFile ?? "", ""));

        _state = 1;
        _batch = batch;
        SetFields("Batch", batch);
        Signal("StartBatch", batch?.Name);
      }

      void StartDocument(Folder document)
      {
        if (_state == 2)
          EndDocument();
        _state = 2;
        _document = document;
        _files.Clear();
        SetFields("Document", document);
        Signal("StartDocument", document?.Name);
      }

      void EndDocument()
      {
        if (!Connector.ImageMode)
        {
          _files.AddRange(Stream.Global.OutputDocuments.Skip(_written).Where(Stream.Global.IsForOutputType));
          _written = Stream.Global.OutputDocuments.Count;
        }
        Check(_output.AddObject(_document?.IndexingType?.DisplayName ?? "Document", _document?.Name, _files.ToList()));
        Signal("EndDocument", _document?.Name);
        _files.Clear();
        _state = 1;
      }

      void AddPage(Page page)
      {
        if (page != _page)
          Signal("StartPage", page.Name);
        _page = page;
        var image = Stream.Global.Image;
        // IRISXtract names a bitonal page .tif and a grey or colour one .jpg: a page kept in another
        // format goes as a copy in that format, written by the OCR engine.
        bool bitonal = image.ImageType == ImageType.Bitonal;
        string file = image.PathOnDisk, extension = image.Extension.ToLowerInvariant();
        if (bitonal ? extension != ".tif" && extension != ".tiff" : extension != ".jpg" && extension != ".jpeg")
        {
          file = Path.GetTempFileName();
          using (var engineImage = image.IdrsImage)
          using (var io = new IDRSNET.CImageIO(Idrs.Instance))
            io.SaveImage(engineImage, file, bitonal ? IDRSNET.ImageFormat.Tiff : IDRSNET.ImageFormat.Jpeg);
        }
        // The side is the image's own.
        bool added = _output.AddObject((image.Node.IsFront ? "Front" : "Rear") + image.ImageType, page.Name, new[] { file });
        if (file != image.PathOnDisk)
          File.Delete(file);
        Check(added);
      }

      void SetFields(string kind, Folder folder)
      {
        if (folder == null)
          return;
        _output.SetField(kind + ".Name", folder.Name);
        _output.SetField(kind + ".Type", folder.IndexingType?.DisplayName ?? kind);
        foreach (var field in folder.Fields ?? Enumerable.Empty<Field>())
        {
          _output.SetField(folder.IndexingType.DisplayName + "." + field.Name, field.GetValue());
          _output.SetField(field.Name, field.GetValue());
        }
      }

      void Signal(string type, string name)
      {
        if (Connector.Target.UsesSignals())
          Check(_output.AddSignal(type, name));
      }

      void Check(bool success)
      {
        if (!success)
          throw new UserException("{0}: {1}", Connector.RUIName, Connector.GetErrorMessage(_output.GetLastError() ?? new DrareNo.ErrorMessage()));
      }
    }
  }
}
