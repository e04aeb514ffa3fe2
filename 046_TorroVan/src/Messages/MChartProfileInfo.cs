/*
 * A stored chart profile: the creation data of MChartProfileCreateData plus an id code. Copying
 * chains through both bases, so the label, items, user and type are copied before Id is built anew
 * as an object of its runtime type.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MChartProfileInfo : MChartProfileCreateData
   {
      #region Fields
      [JsonProperty(PropertyName = "id")]
      public MCode Id;
      #endregion

      #region Constructors
      public MChartProfileInfo() : base()
      {
         InitializeSpecificFields();
      }

      public MChartProfileInfo(MChartProfileInfo toCopy) : base(toCopy)
      {
         Id = (toCopy.Id == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id);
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
