/*
 * Label and items of a chart profile, serving as the base of MChartProfileCreateData and, through
 * it, of MChartProfileInfo. Items starts as an empty list, and the copy constructor gives the copy
 * a new list that holds the same MChartProfileItem objects.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MChartProfileUpdateData : IMessage
   {
      #region Fields
      [JsonProperty(PropertyName = "label")]
      public MCode Label;

      [JsonProperty(PropertyName = "items")]
      public IList<MChartProfileItem> Items = new List<MChartProfileItem>();
      #endregion

      #region Constructors
      public MChartProfileUpdateData()
      {
         InitializeSpecificFields();
      }

      public MChartProfileUpdateData(MChartProfileUpdateData toCopy)
      {
         Label = (toCopy.Label == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.Label.GetType(), toCopy.Label);
         // A null Items on the source makes the List constructor throw ArgumentNullException.
         Items = new List<MChartProfileItem>(toCopy.Items);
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
