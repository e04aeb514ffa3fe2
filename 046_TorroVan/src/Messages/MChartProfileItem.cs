/*
 * One item of a chart profile, pairing a code with a node code; MChartProfileUpdateData holds a
 * list of these. The copy constructor builds both codes anew as objects of their runtime types, so
 * the copy holds its own code objects, and a null code stays null.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MChartProfileItem : IMessage
   {
      #region Fields
      [JsonProperty(PropertyName = "code")]
      public MCode Code;

      [JsonProperty(PropertyName = "nodeCode")]
      public MCode NodeCode;
      #endregion

      #region Constructors
      public MChartProfileItem()
      {
         InitializeSpecificFields();
      }

      public MChartProfileItem(MChartProfileItem toCopy)
      {
         Code = (toCopy.Code == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
         NodeCode = (toCopy.NodeCode == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.NodeCode.GetType(), toCopy.NodeCode);
      }
      #endregion

      #region Methods
      public virtual void Initialize()
      {
         InitializeSpecificFields();
      }

      private void InitializeSpecificFields() { }
      #endregion
   }
}
