/*
 * Carries one update request for an object: an optional revision check, new base properties, and
 * index card data with a partial or full mode. It also carries a saved query and security,
 * retention and versions updates. Every nested part is optional, and the copy constructor copies
 * each one deeply through that part's own copy constructor. IndexCardUpdateMode defaults to
 * partial from both the constructor and Initialize.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild

namespace TorroVan.Messages
{
   /* "data" -------------------------------------------- */
   [Serializable]
   public class MDCObjectUpdateData : IMessage
   {

      /// <summary>
      /// The field is nullable, so a request can leave out the revision check entirely, and the
      /// copy keeps null as null.
      /// </summary>
      [JsonProperty (PropertyName = "revisionNumberCheck" )]
      public long? RevisionNumberCheck ;

      [JsonProperty (PropertyName = "properties" )]
      public MDCObjectBaseProperties Properties ;

      [JsonProperty (PropertyName = "indexCardUpdateMode" )]
      public int IndexCardUpdateMode ;

      /// <summary>
      /// IndexCardUpdateMode takes 0 or 1, and the defaults pick 0.
      /// </summary>
      public static readonly int INDEXCARDUPDATEMODE_PARTIAL = 0 ; 
      public static readonly int INDEXCARDUPDATEMODE_FULL = 1 ; 

      [JsonProperty (PropertyName =  "indexCard" )]
      public MIndexCard IndexCard ;

      [JsonProperty (PropertyName =  "savedQueryData" )]
      public MDCObjectUnifiedSearchCriteria SavedQueryData ;

      [JsonProperty (PropertyName = "securityData" )]
      public MDCObjectSecurityDataUpdate SecurityData ;

      [JsonProperty (PropertyName =  "retentionData" )]
      public MDCObjectRetentionDataUpdate RetentionData ;

      [JsonProperty (PropertyName =  "versionsData" )]
      public MDCObjectVersionsDataUpdate VersionsData ;

      /* Constructors --------------------- */

      public MDCObjectUpdateData (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDCObjectUpdateData (
         MDCObjectUpdateData toCopy
      )
      {
         this.RevisionNumberCheck = toCopy.RevisionNumberCheck;
         // Each nested part is rebuilt through Activator.CreateInstance on its runtime type, with
         // the source as the single argument, so subclasses keep their type. Each of those types
         // needs a constructor taking its own type, and null parts stay null.
         Properties = toCopy.Properties == null ? null : (MDCObjectBaseProperties) Activator.CreateInstance (toCopy.Properties.GetType (), toCopy.Properties);
         this.IndexCardUpdateMode = toCopy.IndexCardUpdateMode;
         IndexCard = toCopy.IndexCard == null ? null : (MIndexCard) Activator.CreateInstance (toCopy.IndexCard.GetType (), toCopy.IndexCard);
         // This goes through the MDCObjectUnifiedSearchCriteria copy constructor, whose new lists
         // share their elements with the source.
         SavedQueryData = toCopy.SavedQueryData == null ? null : (MDCObjectUnifiedSearchCriteria) Activator.CreateInstance (toCopy.SavedQueryData.GetType (), toCopy.SavedQueryData);
         SecurityData = toCopy.SecurityData == null ? null : (MDCObjectSecurityDataUpdate) Activator.CreateInstance (toCopy.SecurityData.GetType (), toCopy.SecurityData);
         RetentionData = toCopy.RetentionData == null ? null : (MDCObjectRetentionDataUpdate) Activator.CreateInstance (toCopy.RetentionData.GetType (), toCopy.RetentionData);
         VersionsData = toCopy.VersionsData == null ? null : (MDCObjectVersionsDataUpdate) Activator.CreateInstance (toCopy.VersionsData.GetType (), toCopy.VersionsData);
      }

      /* Initialize -------------------------- */

      public virtual void Initialize (
      )
      {
         // Only IndexCardUpdateMode is reset, while the nested parts and RevisionNumberCheck keep
         // their values.
         InitializeSpecificFields();
      }


      private void InitializeSpecificFields ()
      {
         IndexCardUpdateMode = INDEXCARDUPDATEMODE_PARTIAL;
      }

   }
}
