/*
 * Carries a search filter made of two optional codes, a thesaurus and a concept, either of which
 * may be null.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexCardConceptSearchCriteria : IMessage
    {

        [JsonProperty(PropertyName = "thesaurus")]
        public MCode Thesaurus;

        [JsonProperty(PropertyName = "concept")]
        public MCode Concept;

        public MIndexCardConceptSearchCriteria()
        {
            InitializeSpecificFields();
        }

        public MIndexCardConceptSearchCriteria(MIndexCardConceptSearchCriteria toCopy)
        {
            // Each code is rebuilt through Activator, which passes the original to a constructor
            // of its runtime type, so a subclass of MCode keeps its type. Null stays null, and
            // Activator throws if that type has no constructor taking the original.
            Thesaurus = (toCopy.Thesaurus != null ? (MCode)Activator.CreateInstance(toCopy.Thesaurus.GetType(), toCopy.Thesaurus) : null);
            Concept = (toCopy.Concept != null ? (MCode)Activator.CreateInstance(toCopy.Concept.GetType(), toCopy.Concept) : null);
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MIndexCardConceptSearchCriteria
} // namespace TorroVan.Messages
