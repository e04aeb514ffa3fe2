/*
 * Linear lookups over in-memory thesaurus lists. These find a link by type and endpoint codes,
 * find a concept by code, or collect the links touching a concept.
 */
using System;
using System.Collections.Generic;
using TorroVan.Messages;


namespace TorroVan.Tools
{
    public static class ThesaurusTools
    {

        public static MThesaurusLink FindLink(MThesaurusLink linkToFind, IList<MThesaurusLink> linkList)
        {
            string linkToFindSourceCode = null;
                string linkToFindDestinationCode  = null;
            // `linkToFind.Type` and every `link.Type` are dereferenced without a check, so each
            // link needs a non-null `Type`.
            string linkToFindType = linkToFind.Type.Code;
            if (linkToFind.SourceConcept != null)
            {
                linkToFindSourceCode = linkToFind.SourceConcept.Code;
            }
            if (linkToFind.DestinationConcept != null)
            {
                linkToFindDestinationCode = linkToFind.DestinationConcept.Code;
            }

            foreach (MThesaurusLink link  in linkList)
            {
                String currentSourceCode = null;
                String currentDestinationCode = null;
            
                // Links of another type are skipped before their concepts are read.
                if (link.Type.Code != linkToFindType)
                    continue;

                if (link.SourceConcept != null)
                {
                    currentSourceCode = link.SourceConcept.Code;
                }
                if (link.DestinationConcept != null)
                {
                    currentDestinationCode = link.DestinationConcept.Code;
                }

                // A missing concept gives a null code, and null equals null here. A link with no
                // source therefore matches only links with no source, with destinations compared
                // the same way. The first match in list order is returned.
                if (linkToFindSourceCode == currentSourceCode && linkToFindDestinationCode == currentDestinationCode)
                    return link;
            }
            return null;
        }

        public static MThesaurusConcept FindConcept(MCode conceptToFind, IList<MThesaurusConcept> conceptList)
        {
            // A null code throws instead of returning null; each concept in the list must also
            // have a non-null `Code`.
            if (conceptToFind == null)
                throw new Exception("Unable to search for null code");

            foreach (MThesaurusConcept concept in conceptList)
            {
                // Codes are compared by string value, and the first equal concept in list order
                // wins.
                if (conceptToFind.Code == concept.Code.Code)
                    return concept;
            }
            return null;
        }


        public static IList<MThesaurusLink> GetLinksForConcept(MCode concept, IList<MThesaurusLink> links)
        {
            IList<MThesaurusLink> linksFound = new List<MThesaurusLink>();

            foreach (MThesaurusLink link in links)
            {
                // A link matches if either end equals the concept. A link whose source and
                // destination are both the concept is added once, since the `||` stops at the
                // first true test.
                if (ComparisonTools.AreMCodeEquals(link.DestinationConcept, concept) || ComparisonTools.AreMCodeEquals( link.SourceConcept, concept))
                {
                    linksFound.Add(link);
                }
            }

            // Returns an empty list, never null, when nothing matches.
            return linksFound;
            

        }
    }
}
