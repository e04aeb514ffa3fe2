/*
 * Records, as a logging detail, what an object update changed: base properties, index card
 * changes, the saved query and security changes. The copy constructor lets MLoggingDetail copy its
 * fields first. It then rebuilds each of the four parts through its runtime type's copy
 * constructor. Nothing here has a default, so Initialize only forwards to the base.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild

namespace TorroVan.Messages
{
   /* "logInfos" -------------------------------------------- */
   [Serializable]
   public class MDCObjectUpdateLogInfo : MLoggingDetail
   {

      [JsonProperty (PropertyName = "basePropertiesUpdated" )]
      public MDCObjectBasePropertiesLogInfo BasePropertiesUpdated ;

      [JsonProperty (PropertyName = "indexCardChanges" )]
      public MIndexCardChangeInfo IndexCardChanges ;

      [JsonProperty (PropertyName = "savedQueryData" )]
      public MDCObjectUnifiedSearchCriteria SavedQueryData ;

      [JsonProperty (PropertyName = "securityChanges" )]
      public MDCObjectSecurityChangeLogInfo SecurityChanges ;

      /* Constructors --------------------- */

      public MDCObjectUpdateLogInfo (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDCObjectUpdateLogInfo (
         MDCObjectUpdateLogInfo toCopy
      ) : base(toCopy)
      {
         // A null part stays null. A non-null part needs a constructor of its runtime type that
         // takes that same type, or Activator.CreateInstance throws.
         BasePropertiesUpdated = toCopy.BasePropertiesUpdated == null ? null : (MDCObjectBasePropertiesLogInfo) Activator.CreateInstance (toCopy.BasePropertiesUpdated.GetType (), toCopy.BasePropertiesUpdated);
         IndexCardChanges = toCopy.IndexCardChanges == null ? null : (MIndexCardChangeInfo) Activator.CreateInstance (toCopy.IndexCardChanges.GetType (), toCopy.IndexCardChanges);
         SavedQueryData = toCopy.SavedQueryData == null ? null : (MDCObjectUnifiedSearchCriteria) Activator.CreateInstance (toCopy.SavedQueryData.GetType (), toCopy.SavedQueryData);
         SecurityChanges = toCopy.SecurityChanges == null ? null : (MDCObjectSecurityChangeLogInfo) Activator.CreateInstance (toCopy.SecurityChanges.GetType (), toCopy.SecurityChanges);
      }

      /* Initialize -------------------------- */

      public override void Initialize (
      )
      {
         // This call is kept so the base fields are reset, even though this class adds no defaults
         // of its own.
         base.Initialize ();
         InitializeSpecificFields();
      }


      private void InitializeSpecificFields ()
      {
      }

   }
}
