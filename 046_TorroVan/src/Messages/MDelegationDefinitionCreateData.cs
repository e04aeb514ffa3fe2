/*
 * Extends delegation definition data with the code of the definition to create. The copy
 * constructor lets MDelegationDefinitionData copy its lists and fields first, then rebuilds Code
 * through its runtime type's copy constructor. Initialize resets the base field Isself to false
 * and adds nothing else.
 */
using Newtonsoft.Json;
using System;
using TorroVan.LowLevel;
// ExcludeFromCodeBuild
 
namespace TorroVan.Messages 
{
   /* "delegationData" -------------------------------------------- */
   [Serializable]

   public class MDelegationDefinitionCreateData:MDelegationDefinitionData
   {
   
      [JsonProperty (PropertyName = "code" )]
      public MCode Code ;

      /* Constructors --------------------- */

      public MDelegationDefinitionCreateData (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDelegationDefinitionCreateData (
         MDelegationDefinitionCreateData toCopy
      ) : base(toCopy)
      {
         Code = toCopy.Code == null ? null : (MCode) Activator.CreateInstance (toCopy.Code.GetType (), toCopy.Code);
      }

      /* Initialize -------------------------- */

      public override void Initialize (
      )
      {
         base.Initialize ();
         InitializeSpecificFields();
      }


      private void InitializeSpecificFields ()
      {
      }

   }
}
