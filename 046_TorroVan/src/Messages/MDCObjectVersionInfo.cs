/*
 * Describes a stored version as read back: its code, number, creation date, creator, binary
 * content, renditions and nested child versions. It also inherits the type, language and flags of
 * MDCObjectVersionData. The copy constructor copies the base fields, then each reference field
 * through its runtime type's copy constructor. For Versions that constructor is this one, so a
 * whole tree of versions is copied level by level. Construction and Initialize set only the
 * inherited VersionType default.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild
 
namespace TorroVan.Messages 
{
   /* "version" -------------------------------------------- */
   [Serializable]

   public class MDCObjectVersionInfo:MDCObjectVersionData
   {
   
      [JsonProperty (PropertyName = "code" )]
      public MCode Code ;

      [JsonProperty (PropertyName = "versionNumber" )]
      public String VersionNumber ;

      /// <summary>
      /// This is not nullable, so an unset date is default(DateTime), not null.
      /// </summary>
      [JsonProperty (PropertyName =  "creationDate" )]
      public DateTime CreationDate ;

      [JsonProperty (PropertyName = "creator" )]
      public MCode Creator ;

      [JsonProperty (PropertyName =  "binaryInfo" )]
      public MBinaryContentInfo BinaryInfo ;

      [JsonProperty (PropertyName =  "renditions" )]
      public IList<MDCObjectRenditionInfo> Renditions = new List<MDCObjectRenditionInfo> ();

      /// <summary>
      /// Each child is itself an MDCObjectVersionInfo and can hold further children.
      /// </summary>
      [JsonProperty (PropertyName =  "versions" )]
      public IList<MDCObjectVersionInfo> Versions = new List<MDCObjectVersionInfo> ();

      /* Constructors --------------------- */

      public MDCObjectVersionInfo (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDCObjectVersionInfo (
         MDCObjectVersionInfo toCopy
      ) : base(toCopy)
      {
         this.Code = toCopy.Code == null ? null : (MCode) Activator.CreateInstance (toCopy.Code.GetType (), toCopy.Code);
         this.VersionNumber = toCopy.VersionNumber;
         this.CreationDate = toCopy.CreationDate;
         Creator = toCopy.Creator == null ? null : (MCode) Activator.CreateInstance (toCopy.Creator.GetType (), toCopy.Creator);
         BinaryInfo = toCopy.BinaryInfo == null ? null : (MBinaryContentInfo) Activator.CreateInstance (toCopy.BinaryInfo.GetType (), toCopy.BinaryInfo);
         // Renditions and child Versions are new lists of copied elements; a null list stays null.
         Renditions = toCopy.Renditions?.Select (r => (MDCObjectRenditionInfo) Activator.CreateInstance (r.GetType (), r)).ToList ();
         // Copying each child calls this constructor again for it. For example, a version with two
         // children that each have one child yields five copied objects in all.
         Versions = toCopy.Versions?.Select (v => (MDCObjectVersionInfo) Activator.CreateInstance (v.GetType (), v)).ToList ();
      }

      /* Initialize -------------------------- */

      public override void Initialize (
      )
      {
         // Only the inherited VersionType is reset, while Renditions, Versions and the other
         // fields keep their values.
         base.Initialize ();
         InitializeSpecificFields();
      }


      private void InitializeSpecificFields ()
      {
      }

   }
}
