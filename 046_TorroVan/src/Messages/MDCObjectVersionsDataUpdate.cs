/*
 * Groups the version changes of one object update: data for a version to create next to a
 * VersionAdded code, and data for a version to update next to a VersionUpdated code. All four
 * parts are optional with no defaults, so Initialize has nothing to reset. The copy constructor
 * rebuilds each non-null part through its runtime type's copy constructor. For the create data,
 * that constructor also copies the MDCObjectVersionData fields.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild

namespace TorroVan.Messages
{
   /* "versionsData" -------------------------------------------- */
   [Serializable]
   public class MDCObjectVersionsDataUpdate : IMessage
   {

      [JsonProperty (PropertyName = "versionToCreateData" )]
      public MDCObjectVersionCreateData VersionToCreateData ;

      [JsonProperty (PropertyName =  "versionAdded" )]
      public MCode VersionAdded ;

      [JsonProperty (PropertyName = "versionToUpdateData" )]
      public MDCObjectVersionUpdateData VersionToUpdateData ;

      [JsonProperty (PropertyName =  "versionUpdated" )]
      public MCode VersionUpdated ;

      /* Constructors --------------------- */

      public MDCObjectVersionsDataUpdate (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDCObjectVersionsDataUpdate (
         MDCObjectVersionsDataUpdate toCopy
      )
      {
         // A null part stays null. A non-null part needs a constructor of its runtime type taking
         // that same type, which both data classes here provide.
         VersionToCreateData = toCopy.VersionToCreateData == null ? null : (MDCObjectVersionCreateData) Activator.CreateInstance (toCopy.VersionToCreateData.GetType (), toCopy.VersionToCreateData);
         VersionAdded = toCopy.VersionAdded == null ? null : (MCode) Activator.CreateInstance (toCopy.VersionAdded.GetType (), toCopy.VersionAdded);
         VersionToUpdateData = toCopy.VersionToUpdateData == null ? null : (MDCObjectVersionUpdateData) Activator.CreateInstance (toCopy.VersionToUpdateData.GetType (), toCopy.VersionToUpdateData);
         VersionUpdated = toCopy.VersionUpdated == null ? null : (MCode) Activator.CreateInstance (toCopy.VersionUpdated.GetType (), toCopy.VersionUpdated);
      }

      /* Initialize -------------------------- */

      public virtual void Initialize (
      )
      {
         InitializeSpecificFields();
      }


      private void InitializeSpecificFields ()
      {
      }

   }
}
