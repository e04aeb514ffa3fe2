/*
 * Describes a delegation definition: a supervisor user and group, an Isself flag, localized labels
 * and descriptions, and lists of operator and substitute users and groups. Every list starts
 * empty, and Isself defaults to false from both the constructor and Initialize. The copy
 * constructor copies the two supervisor codes deeply through their runtime types. It copies the
 * six lists shallowly, so the new lists share their elements with the source.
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
   public class MDelegationDefinitionData : IMessage
   {

      [JsonProperty (PropertyName = "supervisorUser" )]
      public MCode SupervisorUser ;

      [JsonProperty (PropertyName =  "supervisorGroup" )]
      public MCode SupervisorGroup ;

      /// <summary>
      /// This is a plain bool, so it is always serialized, and it is false when not set.
      /// </summary>
      [JsonProperty (PropertyName =  "isself" )]
      public bool Isself ;

      [JsonProperty (PropertyName =  "labels" )]
      public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel> ();

      [JsonProperty (PropertyName =  "descriptions" )]
      public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription> ();

      [JsonProperty (PropertyName =  "operatorUsers" )]
      public IList<MCode> OperatorUsers = new List<MCode> ();

      [JsonProperty (PropertyName =  "operatorGroups" )]
      public IList<MCode> OperatorGroups = new List<MCode> ();

      [JsonProperty (PropertyName =  "substituteUsers" )]
      public IList<MCode> SubstituteUsers = new List<MCode> ();

      [JsonProperty (PropertyName =  "substituteGroups" )]
      public IList<MCode> SubstituteGroups = new List<MCode> ();

      /* Constructors --------------------- */

      public MDelegationDefinitionData (
      )
      {
         InitializeSpecificFields();
      }

      /* Copy Constructor ---------------------------- */

      public MDelegationDefinitionData (
         MDelegationDefinitionData toCopy
      )
      {
         // Each new List shares element references with the source list, and the List constructor
         // throws ArgumentNullException if that list is null.
         Labels = new List<MLocalizedLabel> (toCopy.Labels);
         Descriptions = new List<MLocalizedDescription> (toCopy.Descriptions);
         SupervisorUser = toCopy.SupervisorUser == null ? null : (MCode) Activator.CreateInstance (toCopy.SupervisorUser.GetType (), toCopy.SupervisorUser);
         SupervisorGroup = toCopy.SupervisorGroup == null ? null : (MCode) Activator.CreateInstance (toCopy.SupervisorGroup.GetType (), toCopy.SupervisorGroup);
         OperatorUsers = new List<MCode> (toCopy.OperatorUsers);
         OperatorGroups = new List<MCode> (toCopy.OperatorGroups);
         SubstituteUsers = new List<MCode> (toCopy.SubstituteUsers);
         SubstituteGroups = new List<MCode> (toCopy.SubstituteGroups);
         this.Isself = toCopy.Isself;
      }

      /* Initialize -------------------------- */

      public virtual void Initialize (
      )
      {
         // Only Isself is reset, while the lists and supervisor codes keep their contents.
         InitializeSpecificFields();
      }


      private void InitializeSpecificFields ()
      {
         Isself = false;
      }

   }
}
