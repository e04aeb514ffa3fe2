/*
 * Bundles several web link requests into one message under "links". The list starts empty. The
 * copy constructor builds a new list holding the same request objects, so changing a request
 * through the copy also changes it in the source. A null source list makes the List constructor
 * throw ArgumentNullException.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild
 
namespace TorroVan.Messages 
{
   /* "data" -------------------------------------------- */
   [Serializable]

   public class MDCObjectWebLinksGenerationRequest:IMessage
   {
   
      [JsonProperty (PropertyName = "links" )]
      public IList<MDCObjectWebLinkGenerationRequest> Links = new List<MDCObjectWebLinkGenerationRequest> ();

      /* Constructors --------------------- */

      public MDCObjectWebLinksGenerationRequest (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDCObjectWebLinksGenerationRequest (
         MDCObjectWebLinksGenerationRequest toCopy
      )
      {
         Links = new List<MDCObjectWebLinkGenerationRequest> (toCopy.Links);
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
