/*
 * Stat report that adds one authority list code to what MStatReport holds, written to JSON under
 * "authorityList". Initialize and both constructors run the base step first.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MAuthorityListUsageReport : MStatReport
   {
      #region Fields
      [JsonProperty(PropertyName = "authorityList")]
      public MCode AuthorityList;
      #endregion

      #region Constructors
      public MAuthorityListUsageReport() : base()
      {
         InitializeSpecificFields();
      }

      public MAuthorityListUsageReport(MAuthorityListUsageReport toCopy) : base(toCopy)
      {
         // A null code stays null. Otherwise Activator calls the runtime type's constructor that
         // takes the source, so a subclass of MCode is kept as that subclass.
         AuthorityList = (toCopy.AuthorityList == null) ? null :
             (MCode)Activator.CreateInstance(toCopy.AuthorityList.GetType(), toCopy.AuthorityList);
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
