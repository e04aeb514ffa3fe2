/*
 * Asks for one web link to an object, given by its MCode, with a one-letter link type and an
 * optional validity. No field has a default, so Type and Validity stay null until set. The copy
 * constructor rebuilds Object through its runtime type's copy constructor and copies Type and
 * Validity by value.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild
 
namespace TorroVan.Messages 
{
   /* "links" -------------------------------------------- */
   [Serializable]

   public class MDCObjectWebLinkGenerationRequest:IMessage
   {
   
      [JsonProperty (PropertyName = "object" )]
      public MCode Object ;

      [JsonProperty (PropertyName =  "type" )]
      public String Type ;

      public static readonly String TYPE_APPLICATION = "A" ; 
      public static readonly String TYPE_DIRECT = "D" ; 
      public static readonly String TYPE_BINARY = "O" ; 
      public static readonly String TYPE_TEMPORARY = "T" ; 
      /// <summary>
      /// Static initializers run in textual order, so this array must follow the four codes it
      /// lists, or it would hold nulls.
      /// </summary>
      public static readonly String[] ALL_TYPE = {TYPE_APPLICATION, TYPE_DIRECT, TYPE_BINARY, TYPE_TEMPORARY} ; 

      [JsonProperty (PropertyName =  "validity" )]
      public int? Validity ;

      /* Constructors --------------------- */

      public MDCObjectWebLinkGenerationRequest (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDCObjectWebLinkGenerationRequest (
         MDCObjectWebLinkGenerationRequest toCopy
      )
      {
         Object = toCopy.Object == null ? null : (MCode) Activator.CreateInstance (toCopy.Object.GetType (), toCopy.Object);
         this.Type = toCopy.Type;
         this.Validity = toCopy.Validity;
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
