/*
 * Summary of one object type: its code, its label and a long ObjectNumber, mapped to camelCase
 * JSON keys. The private setup sets ObjectNumber to 0 both on default construction and on
 * Initialize. The copy constructor takes ObjectNumber from the source instead.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MBaseSummaryInfo : IMessage
   {
      #region Fields
      [JsonProperty(PropertyName = "objectTypeCode")]
      public MCode ObjectTypeCode;

      [JsonProperty(PropertyName = "objectTypeLabel")]
      public string ObjectTypeLabel;

      [JsonProperty(PropertyName = "objectNumber")]
      public long ObjectNumber;
      #endregion

      #region Constructors
      public MBaseSummaryInfo()
      {
         InitializeSpecificFields();
      }

      public MBaseSummaryInfo(MBaseSummaryInfo toCopy)
      {
         ObjectTypeCode = (toCopy.ObjectTypeCode == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.ObjectTypeCode.GetType(), toCopy.ObjectTypeCode);
         ObjectTypeLabel = toCopy.ObjectTypeLabel;
         ObjectNumber = toCopy.ObjectNumber;
      }
      #endregion

      #region Methods
      public virtual void Initialize()
      {
         InitializeSpecificFields();
      }

      private void InitializeSpecificFields()
      {
         // Initialize can run on an instance already in use; this puts ObjectNumber back to 0 and
         // leaves ObjectTypeCode and ObjectTypeLabel as they are.
         ObjectNumber = 0;
      }
      #endregion
   }
}
