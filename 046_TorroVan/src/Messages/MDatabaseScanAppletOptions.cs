using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// scan applet common parameters
   /// </summary>
   [Serializable]
   public class MDatabaseScanAppletOptions : IMessage
   {
      /// <summary>
      /// Constent for property ThumbnailsViewerLocation : SOUTH
      /// </summary>      
      public static readonly string THUMBNAILSVIEWERLOCATION_SOUTH = "SOUTH";
      /// <summary>
      /// Constent for property ThumbnailsViewerLocation : NORTH
      /// </summary>      
      public static readonly string THUMBNAILSVIEWERLOCATION_NORTH = "NORTH";
      /// <summary>
      /// Constent for property ThumbnailsViewerLocation : EAST
      /// </summary>      
      public static readonly string THUMBNAILSVIEWERLOCATION_EAST = "EAST";
      /// <summary>
      /// Constent for property ThumbnailsViewerLocation : WEST
      /// </summary>      
      public static readonly string THUMBNAILSVIEWERLOCATION_WEST = "WEST";
      /// <summary>
      /// Constent for property ThumbnailsViewerLocation list of all value
      /// </summary>      
      public static readonly string[] ALL_THUMBNAILSVIEWERLOCATION = new string[]{THUMBNAILSVIEWERLOCATION_SOUTH, THUMBNAILSVIEWERLOCATION_NORTH, THUMBNAILSVIEWERLOCATION_EAST, THUMBNAILSVIEWERLOCATION_WEST};

      /// <summary>
      /// defines the thumbnail viewer location
      /// </summary>
      [JsonProperty(PropertyName = "thumbnailsViewerLocation")]
      public string ThumbnailsViewerLocation;
      
      
      /// <summary>
      /// defines the thumbnails width
      /// </summary>
      [JsonProperty(PropertyName = "thumbnailsWidth")]
      public int? ThumbnailsWidth;      
      
      /// <summary>
      /// defines the thumbnails height
      /// </summary>
      [JsonProperty(PropertyName = "thumbnailsHeight")]
      public int? ThumbnailsHeight;      
      
      /// <summary>
      /// defines the maximum file size
      /// </summary>
      [JsonProperty(PropertyName = "maxFileSize")]
      public long? MaxFileSize;      
      
      /// <summary>
      /// defines the maximum number of documents
      /// </summary>
      [JsonProperty(PropertyName = "maxNumberOfDocuments")]
      public int? MaxNumberOfDocuments;      
      
      /// <summary>
      /// defines the maximum nulber of pages
      /// </summary>
      [JsonProperty(PropertyName = "maxNumberOfPages")]
      public int? MaxNumberOfPages;      
      
      /// <summary>
      /// defines the maximum number of pages per document
      /// </summary>
      [JsonProperty(PropertyName = "maxNumberOfPagesPerDocument")]
      public int? MaxNumberOfPagesPerDocument;      
      
      /// <summary>
      /// Constent for property ConfigurationStore : local
      /// </summary>      
      public static readonly string CONFIGURATIONSTORE_LOCAL = "local";
      /// <summary>
      /// Constent for property ConfigurationStore : remote
      /// </summary>      
      public static readonly string CONFIGURATIONSTORE_REMOTE = "remote";
      /// <summary>
      /// Constent for property ConfigurationStore list of all value
      /// </summary>      
      public static readonly string[] ALL_CONFIGURATIONSTORE = new string[]{CONFIGURATIONSTORE_LOCAL, CONFIGURATIONSTORE_REMOTE};

      /// <summary>
      /// defines the configuration store
      /// </summary>
      [JsonProperty(PropertyName = "configurationStore")]
      public string ConfigurationStore;
      
      /// <summary>
      /// Constent for property ConfigurationMode : ro
      /// </summary>      
      public static readonly string CONFIGURATIONMODE_READ_ONLY = "ro";
      /// <summary>
      /// Constent for property ConfigurationMode : rw
      /// </summary>      
      public static readonly string CONFIGURATIONMODE_READ_WRITE = "rw";
      /// <summary>
      /// Constent for property ConfigurationMode list of all value
      /// </summary>      
      public static readonly string[] ALL_CONFIGURATIONMODE = new string[]{CONFIGURATIONMODE_READ_ONLY, CONFIGURATIONMODE_READ_WRITE};

      /// <summary>
      /// defines the configuration mode
      /// </summary>
      [JsonProperty(PropertyName = "configurationMode")]
      public string ConfigurationMode;
      
      
      /// <summary>
      /// defines the URL of configurator web site, when configurationStore = remote
      /// </summary>
      [JsonProperty(PropertyName = "configurationURL")]
      public string ConfigurationURL;      
            
      /// <summary>
      /// defines the port on the client where OCR plugin 
      /// sends messages from the desktop widget when import files from local hard disk
      /// </summary>
      [JsonProperty(PropertyName = "desktopClientPort")]
      public int? DesktopClientPort;      
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseScanAppletOptions()
      {
        // The parameterless constructor applies the defaults below. The copy constructor does not,
        // so a copy carries every value of the source, nulls included.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseScanAppletOptions(MDatabaseScanAppletOptions toCopy)
      {
         // Every serialized field is copied one by one. A field added to this class has to be
         // added here too, or copies will leave it at the type default.
         this.ThumbnailsViewerLocation = toCopy.ThumbnailsViewerLocation;
         this.ThumbnailsWidth = toCopy.ThumbnailsWidth;
         this.ThumbnailsHeight = toCopy.ThumbnailsHeight;
         this.MaxFileSize = toCopy.MaxFileSize;
         this.MaxNumberOfDocuments = toCopy.MaxNumberOfDocuments;
         this.MaxNumberOfPages = toCopy.MaxNumberOfPages;
         this.MaxNumberOfPagesPerDocument = toCopy.MaxNumberOfPagesPerDocument;
         this.ConfigurationStore = toCopy.ConfigurationStore;
         this.ConfigurationMode = toCopy.ConfigurationMode;
         this.ConfigurationURL = toCopy.ConfigurationURL;
         this.DesktopClientPort = toCopy.DesktopClientPort;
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
        // The location default is one of the values in ALL_THUMBNAILSVIEWERLOCATION. The field is
        // a plain string, so nothing here stops other values from being assigned or read from
        // JSON.
        ThumbnailsViewerLocation = THUMBNAILSVIEWERLOCATION_SOUTH;
                ThumbnailsWidth = 128;
                ThumbnailsHeight = 128;
                // The three count limits default to -1. MaxFileSize and ConfigurationURL get no
                // default and stay null until set or read from JSON.
                MaxNumberOfDocuments = -1;
                MaxNumberOfPages = -1;
                MaxNumberOfPagesPerDocument = -1;
                // The store defaults to local, so ConfigurationURL, which is described for the
                // remote store, is left unset.
                ConfigurationStore = CONFIGURATIONSTORE_LOCAL;
                ConfigurationMode = CONFIGURATIONMODE_READ_WRITE;
                // This matches the default Port of MDatabaseScanOptions; both default to 9009.
                DesktopClientPort = 9009;
      }
	
   }
}//namespace TorroVan.Messages
