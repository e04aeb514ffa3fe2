/*
 * Asks the server, through the shared ConnectionWeb, for counts and short lists about objects,
 * object types, link categories and index cards in a database. Every method sends one GET to a
 * path under /database/code({database})/dcobjecttools. It supplies no path values and exactly one
 * query parameter, whose name and value arrays are paired by position. The generic argument picks
 * the result type: MLong for the counts, lists for the rules and shortcuts. The class holds
 * nothing but the connection, so its calls may come in any order.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services.Proprietary;
using TorroVan.Types;
using System.Collections.Generic;


namespace TorroVan.Services.Proprietary
{
    /// <remarks>
    /// Code généré, ne pas éditer manuellement !
    /// </remarks>
    internal sealed class DCObjectToolsProprietaryService : IDCObjectToolsService
    {
        /// <summary>
        /// Stores the connection without checking it. A null here shows up only when a method first
        /// calls through Connection.
        /// </summary>
        public DCObjectToolsProprietaryService(ConnectionWeb pConnection)
        {
            this.Connection = pConnection;
        }

        /// <summary>
        /// Read-only after construction, so every request from this instance goes over the same
        /// connection.
        /// </summary>
        public ConnectionWeb Connection { get; }

        public MLong CountConceptUsedInIndexCard(MIndexCardConceptSearchCriteria pCriteria)
        {
            // The empty arrays supply no path values. The query name "criteria" is matched to
            // pCriteria by index, so both query arrays must keep the same length and order if a
            // parameter is added.
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/conceptusedinindexcard", new string[] { }, new IMessage[] { }, new string[] { "criteria" }, new IMessage[] { pCriteria });
        }

        public MLong CountEntryUsedInIndexCard(MIndexCardAuthorityListEntrySearchCriteria pCriteria)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/entryusedinindexcard", new string[] { }, new IMessage[] { }, new string[] { "criteria" }, new IMessage[] { pCriteria });
        }

        public MLong CountObjectUsedInIndexCard(MCode pObject)
        {
            // Uses the query name "object", as CountTasksForObject, CountBarcodesForObject and
            // GetShortcutsForObject do.
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectusedinindexcard", new string[] { }, new IMessage[] { }, new string[] { "object" }, new IMessage[] { pObject });
        }

        public MLong CountObjectsOfType(MCode pObjtype)
        {
            // CountObjectsOfType, Reserved, WithLink, Notified, WithMarkups, WithBC, WithTasks and
            // WithSavedQueyData all send the same "objtype" parameter. They differ only in the
            // last path segment, so a wrong segment quietly asks for a different count.
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftype", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public MLong CountObjectsOfTypeReserved(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypereserved", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }
        public MLong CountObjectsOfTypeWithLink(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithlink", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }
        public MLong CountObjectsOfTypeWithLinkOfCategory(MDCObjectOfTypeWithLinkSearchCriteria pCriteria)
        {
            // The only type-based count that takes a criteria object instead of a bare type code.
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithlinkcategory", new string[] { }, new IMessage[] { }, new string[] { "criteria" }, new IMessage[] { pCriteria });
        }
        public MLong CountObjectsOfTypeNotified(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypenotified", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public MLong CountObjectsOfTypeWithMarkups(MCode pObjtype)
        {
            // The server route is chosen by the path text alone, so it is the path, not the method
            // name, that must stay in step with the server.
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithmarkup", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public MLong CountObjectsOfTypeWithBC(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithbinarycontent", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public MLong CountObjectsOfTypeWithTasks(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithtask", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public MLong CountObjectsOfTypeWithSavedQueyData(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithsavedquerydata", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }
        public MLong CountTLinksOfCategory(MCode pCategory)
        {
            // Sends the query name "category", the same name GetExistingRulesForLinkCategory uses.
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/transversallinksofcategory", new string[] { }, new IMessage[] { }, new string[] { "category" }, new IMessage[] { pCategory });
        }
        public MLong CountObjectsTypesOfClass(MCode pObjclass)
        {
            // Queries the objectsofclass segment with the "objclass" parameter, keyed by a class
            // code instead of a type code.
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsofclass", new string[] { }, new IMessage[] { }, new string[] { "objclass" }, new IMessage[] { pObjclass });
        }
        public MLong CountTasksForObject(MCode pObject)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/tasksforobject", new string[] { }, new IMessage[] { }, new string[] { "object" }, new IMessage[] { pObject });
        }
        public MLong CountBarcodesForObject(MCode pObject)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/barcodesforobject", new string[] { }, new IMessage[] { }, new string[] { "object" }, new IMessage[] { pObject });
        }

        public IList<MLinkCategoryRule> GetExistingRulesForLinkCategory(MCode pCategory)
        {
            // The generic argument sets the shape the response is read into. Changing it changes
            // how the answer is parsed, not the request that is sent.
            return Connection.SendGet<IList<MLinkCategoryRule>>("/database/code({database})/dcobjecttools/rulesforlinkcategory", new string[] { }, new IMessage[] { }, new string[] { "category" }, new IMessage[] { pCategory });
        }

        public IList<MCode> GetShortcutsForObject(MCode pObject)
        {
            // Returns a list of codes, not a count, for the given object.
            return Connection.SendGet<IList<MCode>>("/database/code({database})/dcobjecttools/shortcutforobject", new string[] { }, new IMessage[] { }, new string[] { "object" }, new IMessage[] { pObject });
        }

    }
}
