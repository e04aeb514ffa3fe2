/*
 * Describes a change to an existing version, named by VersionToUpdate: an optional
 * work-in-progress flag, new content, rendition options, and whether a barcode is generated.
 * Unlike the create data, it does not derive from MDCObjectVersionData, so it carries no version
 * type or language. GenerateBarcode defaults to false from both the constructor and Initialize.
 * The copy constructor rebuilds its three object fields through their runtime types' copy
 * constructors.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild

namespace TorroVan.Messages
{
   /* "versionToUpdateData" -------------------------------------------- */
   [Serializable]
   public class MDCObjectVersionUpdateData : IMessage
   {

      [JsonProperty (PropertyName = "versionToUpdate" )]
      public MCode VersionToUpdate ;

      /// <summary>
      /// The flag is nullable and never defaulted, so it stays null unless set, and the copy keeps
      /// it as is.
      /// </summary>
      [JsonProperty (PropertyName = "workInProgress" )]
      public bool? WorkInProgress ;

      [JsonProperty (PropertyName =  "generateBarcode" )]
      public bool GenerateBarcode ;

      [JsonProperty (PropertyName =  "data" )]
      public MBinaryContentCreateData Data ;

      [JsonProperty (PropertyName =  "renditionOptions" )]
      public MRenditionOptions RenditionOptions ;

      /* Constructors --------------------- */

      public MDCObjectVersionUpdateData (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDCObjectVersionUpdateData (
         MDCObjectVersionUpdateData toCopy
      )
      {
         VersionToUpdate = toCopy.VersionToUpdate == null ? null : (MCode) Activator.CreateInstance (toCopy.VersionToUpdate.GetType (), toCopy.VersionToUpdate);
         this.WorkInProgress = toCopy.WorkInProgress;
         this.GenerateBarcode = toCopy.GenerateBarcode;
         Data = toCopy.Data == null ? null : (MBinaryContentCreateData) Activator.CreateInstance (toCopy.Data.GetType (), toCopy.Data);
         RenditionOptions = toCopy.RenditionOptions == null ? null : (MRenditionOptions) Activator.CreateInstance (toCopy.RenditionOptions.GetType (), toCopy.RenditionOptions);
      }

      /* Initialize -------------------------- */

      public virtual void Initialize (
      )
      {
         InitializeSpecificFields();
      }


      private void InitializeSpecificFields ()
      {
         GenerateBarcode = false;
      }

   }
}
