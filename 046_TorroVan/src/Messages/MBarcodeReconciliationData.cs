/*
 * Reconciliation payload that adds a barcode text and binary content to the base's source and
 * rendition options. Default construction runs the base's private setup, then this class's.
 * Copying runs the base copy first, then duplicates Data.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBarcodeReconciliationData : MBarcodeBaseReconciliationData
   {
      #region Fields
      [JsonProperty(PropertyName = "text")]
      public string Text;

      [JsonProperty(PropertyName = "data")]
      public MBinaryContentCreateData Data;
      #endregion

      #region Constructors
      public MBarcodeReconciliationData() : base()
      {
         InitializeSpecificFields();
      }

      public MBarcodeReconciliationData(MBarcodeReconciliationData toCopy) : base(toCopy)
      {
         Text = toCopy.Text;
         // When Data is exactly MBinaryContentCreateData, its copy constructor shares
         // DataAsRawBinary and the check data items with the source.
         Data = (toCopy.Data == null) ? null :
             (MBinaryContentCreateData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data);
      }
      #endregion

      #region Methods
      public override void Initialize()
      {
         base.Initialize();
         InitializeSpecificFields();
      }

      private void InitializeSpecificFields() { }
      #endregion
   }
}
