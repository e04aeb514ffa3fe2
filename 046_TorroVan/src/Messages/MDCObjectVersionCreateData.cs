/*
 * Describes a new version to create: its parent version, content, rendition, cut and merge
 * options, a template, and whether a barcode is generated. These come on top of the version type,
 * language and flags of MDCObjectVersionData. Construction runs the base constructor first, so
 * VersionType is already major when GenerateBarcode is set to false here, and Initialize keeps the
 * same order. The copy constructor lets the base copy its four fields, then rebuilds each nested
 * option object through its runtime type's copy constructor.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild

namespace TorroVan.Messages
{
   /* "versionToCreateData" -------------------------------------------- */
   [Serializable]
   public class MDCObjectVersionCreateData : MDCObjectVersionData
   {

      [JsonProperty (PropertyName = "parentVersion" )]
      public MCode ParentVersion ;

      /// <summary>
      /// This is a plain bool, so it is always serialized, and it is false unless set.
      /// </summary>
      [JsonProperty (PropertyName = "generateBarcode" )]
      public bool GenerateBarcode ;

      [JsonProperty (PropertyName =  "data" )]
      public MBinaryContentCreateData Data ;

      [JsonProperty (PropertyName =  "renditionOptions" )]
      public MRenditionOptions RenditionOptions ;

      [JsonProperty (PropertyName =  "cutOptions" )]
      public MDCObjectCutOptions CutOptions ;

      [JsonProperty (PropertyName =  "mergeOptions" )]
      public MDCObjectMergeOptions MergeOptions ;

      [JsonProperty (PropertyName =  "templateCode" )]
      public MCode TemplateCode ;

      /* Constructors --------------------- */

      public MDCObjectVersionCreateData (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDCObjectVersionCreateData (
         MDCObjectVersionCreateData toCopy
      ) : base(toCopy)
      {
         // A null source part stays null. A non-null part keeps its runtime type, as long as that
         // type has a constructor taking its own type.
         ParentVersion = toCopy.ParentVersion == null ? null : (MCode) Activator.CreateInstance (toCopy.ParentVersion.GetType (), toCopy.ParentVersion);
         this.GenerateBarcode = toCopy.GenerateBarcode;
         Data = toCopy.Data == null ? null : (MBinaryContentCreateData) Activator.CreateInstance (toCopy.Data.GetType (), toCopy.Data);
         RenditionOptions = toCopy.RenditionOptions == null ? null : (MRenditionOptions) Activator.CreateInstance (toCopy.RenditionOptions.GetType (), toCopy.RenditionOptions);
         CutOptions = toCopy.CutOptions == null ? null : (MDCObjectCutOptions) Activator.CreateInstance (toCopy.CutOptions.GetType (), toCopy.CutOptions);
         MergeOptions = toCopy.MergeOptions == null ? null : (MDCObjectMergeOptions) Activator.CreateInstance (toCopy.MergeOptions.GetType (), toCopy.MergeOptions);
         TemplateCode = toCopy.TemplateCode == null ? null : (MCode) Activator.CreateInstance (toCopy.TemplateCode.GetType (), toCopy.TemplateCode);
      }

      /* Initialize -------------------------- */

      public override void Initialize (
      )
      {
         // The base reset restores VersionType to VERSIONTYPE_MAJOR before GenerateBarcode is
         // cleared.
         base.Initialize ();
         InitializeSpecificFields();
      }


      private void InitializeSpecificFields ()
      {
         GenerateBarcode = false;
      }

   }
}
