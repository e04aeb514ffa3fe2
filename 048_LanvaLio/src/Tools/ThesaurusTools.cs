using System;
using System.Collections.Generic;
using LanvaLio.Enums;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Tools
{
    /// <summary>
    /// Class to manipulate DCThesauri.
    /// </summary>
    public static class ThesaurusTools
    {
        /// <summary>
        /// Find the thesaurus link according to the link.
        /// </summary>
        /// <param name="linkToFind">Link to find.</param>
        /// <param name="linkList">List of link to search in.</param>
        /// <returns>Returned link or null if the link is not found.</returns>
        public static MThesaurusLink FindLink(MThesaurusLink linkToFind, IList<MThesaurusLink> linkList)
        {
            string sourceCode = null;
            string destinationCode = null;
            // A link to find without a type throws here.
            string linkType = linkToFind.Type.Code;
            if (linkToFind.SourceConcept != null)
            {
                sourceCode = linkToFind.SourceConcept.Code;
            }

            if (linkToFind.DestinationConcept != null)
            {
                destinationCode = linkToFind.DestinationConcept.Code;
            }

            foreach (MThesaurusLink link in linkList)
            {
                string listSourceCode = null;
                string listDestinationCode = null;

                // Links of a different type are skipped before their concepts are read. A link in
                // the list without a type throws.
                if (link.Type.Code != linkType)
                {
                    continue;
                }

                if (link.SourceConcept != null)
                {
                    listSourceCode = link.SourceConcept.Code;
                }
                if (link.DestinationConcept != null)
                {
                    listDestinationCode = link.DestinationConcept.Code;
                }

                // A missing concept on one side matches only a missing concept on the same side of
                // the list link. The first match is returned.
                if (sourceCode == listSourceCode && destinationCode == listDestinationCode)
                {
                    return link;
                }
            }
            return null;
        }

        /// <summary>
        /// Search for the DCThesaurusConcept in the given list.
        /// </summary>
        /// <param name="conceptToFind">Concept to search.</param>
        /// <param name="conceptList">List to search in.</param>
        /// <returns>The concept found or null if not found.</returns>
        public static MThesaurusConcept FindConcept(MCode conceptToFind, IList<MThesaurusConcept> conceptList)
        {
            // A null code throws. A null list throws from the foreach instead.
            if (conceptToFind == null)
            {
                throw new Exception("Unable to search for null code");
            }
            foreach (MThesaurusConcept concept in conceptList)
            {
                // Codes are compared ordinally and with case sensitivity, and the first concept
                // with that code is returned.
                if (conceptToFind.Code == concept.Code.Code)
                {
                    return concept;
                }
            }
            return null;
        }

        /// <summary>
        /// Return a list links containing specified concept.
        /// </summary>
        /// <param name="concept">Concept to search for in provided list.</param>
        /// <param name="links">List to search in.</param>
        /// <returns>Extracted list ; empty if no concept is found in provided list.</returns>
        public static IList<MThesaurusLink> GetLinksForConcept(MCode concept, IList<MThesaurusLink> links)
        {
            IList<MThesaurusLink> newLinks = new List<MThesaurusLink>();
            foreach (MThesaurusLink link in links)
            {
                // A link is included if the concept is its source or its destination. Each link is
                // added at most once, in list order.
                if (ComparisonTools.AreMCodeEquals(link.DestinationConcept, concept) || ComparisonTools.AreMCodeEquals(link.SourceConcept, concept))
                {
                    newLinks.Add(link);
                }
            }
            return newLinks;
        }
    }
}
