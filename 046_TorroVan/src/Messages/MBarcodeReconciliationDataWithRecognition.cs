/*
 * Reconciliation payload that carries only binary content beyond the base's source and rendition
 * options, without the Text field of MBarcodeReconciliationData. Copying runs the base copy first,
 * then builds Data anew as an object of its runtime type, or leaves it null.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBarcodeReconciliationDataWithRecognition : MBarcodeBaseReconciliationData
   {
      #region Fields
      [JsonProperty(PropertyName = "data")]
      public MBinaryContentCreateData Data;
      #endregion

      #region Constructors
      public MBarcodeReconciliationDataWithRecognition() : base()
      {
         InitializeSpecificFields();
      }

      public MBarcodeReconciliationDataWithRecognition(MBarcodeReconciliationDataWithRecognition toCopy) : base(toCopy)
      {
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
