/*
 * Base for barcode reconciliation payloads: a source tag and rendition options, extended by
 * MBarcodeReconciliationData and MBarcodeReconciliationDataWithRecognition. The copy constructor
 * assigns the tag and builds the options anew as an object of their runtime type.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBarcodeBaseReconciliationData : IMessage
   {
      #region Constants
      public static readonly string SOURCE_UPLOAD = "UPLOAD";
      public static readonly string SOURCE_IMPORT = "IMPORT";
      /// <summary>
      /// ALL_SOURCE lists UPLOAD, then IMPORT. Source is a plain string, and nothing in this class
      /// checks it against this list.
      /// </summary>
      public static readonly string[] ALL_SOURCE = new string[] { SOURCE_UPLOAD, SOURCE_IMPORT };
      #endregion

      #region Fields
      [JsonProperty(PropertyName = "source")]
      public string Source;

      [JsonProperty(PropertyName = "renditionOptions")]
      public MRenditionOptions RenditionOptions;
      #endregion

      #region Constructors
      public MBarcodeBaseReconciliationData()
      {
         InitializeSpecificFields();
      }

      public MBarcodeBaseReconciliationData(MBarcodeBaseReconciliationData toCopy)
      {
         Source = toCopy.Source;
         RenditionOptions = (toCopy.RenditionOptions == null) ? null :
             (MRenditionOptions)Activator.CreateInstance(toCopy.RenditionOptions.GetType(), toCopy.RenditionOptions);
      }
      #endregion

      #region Methods
      /// <summary>
      /// Virtual so the derived Initialize overrides can call this first and then run their own
      /// step.
      /// </summary>
      public virtual void Initialize()
      {
         InitializeSpecificFields();
      }

      private void InitializeSpecificFields() { }
      #endregion
   }
}
