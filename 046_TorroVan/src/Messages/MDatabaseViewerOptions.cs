using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// defines database document viewers options
   /// </summary>
   [Serializable]
   public class MDatabaseViewerOptions : IMessage
   {
      /// <summary>
      /// defines the name of the default document viewer
      /// </summary>
      [JsonProperty(PropertyName = "defaultViewer")]
      public string DefaultViewer;
      
      /// <summary>
      /// defines whether to display (True) or not (False) document browse buttons 
      /// </summary>
      [JsonProperty(PropertyName = "showDocumentBrowseButtons")]
      public bool ShowDocumentBrowseButtons;
      
      /// <summary>
      /// defines whether to display (True) or not (False) pages browse buttons
      /// </summary>
      [JsonProperty(PropertyName = "showPageBrowseButtons")]
      public bool ShowPageBrowseButtons;
      
      /// <summary>
      /// defines whether to display (True) or not (False) versions browse buttons
      /// </summary>
      [JsonProperty(PropertyName = "showVersionBrowseButtons")]
      public bool ShowVersionBrowseButtons;
      
      /// <summary>
      /// defines whether to display (True) or not (False) renditions browse buttons
      /// </summary>
      [JsonProperty(PropertyName = "showRenditionBrowseButtons")]
      public bool ShowRenditionBrowseButtons;
      
      /// <summary>
      /// when True, defines whether to display mail buttons whenever mail information is present in document as note contents to send mail about the current document
      /// </summary>
      [JsonProperty(PropertyName = "showMailButtons")]
      public bool ShowMailButtons;
      
      /// <summary>
      /// defines if most recent notes are to be displayed first (True) or not (False)
      /// </summary>
      [JsonProperty(PropertyName = "mostRecentNotesFirst")]
      public bool MostRecentNotesFirst;
      
      /// <summary>
      /// defines whether to convert TIFF file format to PDF one (True) or not (False)
      /// </summary>
      [JsonProperty(PropertyName = "convertTiffToPDFformat")]
      public bool ConvertTiffToPDFformat;
      
      /// <summary>
      /// defines whether to convert JPG file format to PDF one (True) or not (False)
      /// </summary>
      [JsonProperty(PropertyName = "convertJpgToPDFformat")]
      public bool ConvertJpgToPDFformat;
      
      /// <summary>
      /// define the path in the database to the custom script for document viewer
      /// </summary>
      [JsonProperty(PropertyName = "relativeScriptPath")]
      public string RelativeScriptPath;
      
      /// <summary>
      /// define the maximum file size accepted to be displayed
      /// </summary>
      [JsonProperty(PropertyName = "fileMaxSize")]
      public long? FileMaxSize;
      
      /// <summary>
      /// list special parameters for viewer depending on the file extension
      /// </summary>
      [JsonProperty(PropertyName = "extensionsConfig")]
      public IList<MDatabaseViewerExtensionsOptions> ExtensionsConfig = new List<MDatabaseViewerExtensionsOptions>();
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseViewerOptions()
      {
        // ExtensionsConfig starts as an empty list from its field initializer. DefaultViewer and
        // RelativeScriptPath stay null.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseViewerOptions(MDatabaseViewerOptions toCopy)
      {
         this.DefaultViewer = toCopy.DefaultViewer;
         this.ShowDocumentBrowseButtons = toCopy.ShowDocumentBrowseButtons;
         this.ShowPageBrowseButtons = toCopy.ShowPageBrowseButtons;
         this.ShowVersionBrowseButtons = toCopy.ShowVersionBrowseButtons;
         this.ShowRenditionBrowseButtons = toCopy.ShowRenditionBrowseButtons;
         this.ShowMailButtons = toCopy.ShowMailButtons;
         this.MostRecentNotesFirst = toCopy.MostRecentNotesFirst;
         this.ConvertTiffToPDFformat = toCopy.ConvertTiffToPDFformat;
         this.ConvertJpgToPDFformat = toCopy.ConvertJpgToPDFformat;
         // The list itself is new, but its MDatabaseViewerExtensionsOptions entries are the same
         // objects as in the source. Editing an entry changes both instances. This throws if the
         // source list is null.
         this.ExtensionsConfig = new List<MDatabaseViewerExtensionsOptions>(toCopy.ExtensionsConfig);
         this.RelativeScriptPath = toCopy.RelativeScriptPath;
         this.FileMaxSize = toCopy.FileMaxSize;
      }

      /// <summary>
      /// To Implement in subclass if C# is not the main language
      /// </summary>
      public virtual void Initialize()
      {
        InitializeSpecificFields();
      }

      ///<summary>
      /// initialize a parameter
      ///</summary>
      private void InitializeSpecificFields()
      {
        ShowDocumentBrowseButtons = false;
                ShowPageBrowseButtons = false;
                ShowVersionBrowseButtons = false;
                ShowRenditionBrowseButtons = false;
                // Mail buttons and the TIFF and JPG conversions default to true. The other display
                // flags default to false.
                ShowMailButtons = true;
                MostRecentNotesFirst = false;
                ConvertTiffToPDFformat = true;
                ConvertJpgToPDFformat = true;
                // 104857600 is 100 × 1024 × 1024.
                FileMaxSize = 104857600;
      }
	
   }
}//namespace TorroVan.Messages
