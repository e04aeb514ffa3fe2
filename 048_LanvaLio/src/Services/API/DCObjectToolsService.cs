/*
 * Turns a group of server routes under "/database/code({database})/dcobjecttools/" into counting
 * and lookup calls, each sent as a GET through the injected IConnection. Every operation has a
 * blocking method and an Async twin with the same route and arguments; the only difference is
 * whether SendGet or SendGetAsync is called. Each call passes two empty arrays, then a names array
 * and a message array that pair by position, so the one argument is sent under its name, such as
 * "objtype" with pObjtype. The only state is the connection set in the constructor, so the calls
 * can be made in any order.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Sealed and internal, so callers outside the assembly reach it only through
    /// IDCObjectToolsService.
    /// </summary>
    internal sealed class DCObjectToolsService : IDCObjectToolsService
    {
        /// <summary>
        /// The connection is stored as given, without a null check; a null here fails only when a
        /// method first reads Connection, with a NullReferenceException.
        /// </summary>
        public DCObjectToolsService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        #region Properties and fields
        /// <summary>
        /// Gets the connection to the iris server
        /// </summary>
        public IConnection Connection { get; }

        #endregion
        #region Methods of IDCObjectToolsService

        /// <summary>
        /// Returns the count from the conceptusedinindexcard route, with the whole criteria message
        /// sent under the name "criteria".
        /// </summary>
        public MLong CountConceptUsedInIndexCard(MIndexCardConceptSearchCriteria pCriteria)
        {
            // The third and fourth arrays must keep the same length and order, since the name at
            // index 0 belongs to the message at index 0; a new parameter has to go into both
            // arrays at the same index.
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/conceptusedinindexcard", new string[] { }, new IMessage[] { }, new string[] { "criteria" }, new IMessage[] { pCriteria });
        }

        /// <summary>
        /// Returns the connection's task without awaiting it, so an exception thrown synchronously
        /// by SendGetAsync reaches the caller at call time rather than through the task.
        /// </summary>
        public Task<MLong> CountConceptUsedInIndexCardAsync(MIndexCardConceptSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/conceptusedinindexcard", new string[] { }, new IMessage[] { }, new string[] { "criteria" }, new IMessage[] { pCriteria });
        }
        /// <summary>
        /// Same shape as the concept count, but sent to the entryusedinindexcard route with an
        /// authority-list-entry criteria message.
        /// </summary>
        public MLong CountEntryUsedInIndexCard(MIndexCardAuthorityListEntrySearchCriteria pCriteria)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/entryusedinindexcard", new string[] { }, new IMessage[] { }, new string[] { "criteria" }, new IMessage[] { pCriteria });
        }

        public Task<MLong> CountEntryUsedInIndexCardAsync(MIndexCardAuthorityListEntrySearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/entryusedinindexcard", new string[] { }, new IMessage[] { }, new string[] { "criteria" }, new IMessage[] { pCriteria });
        }
        /// <summary>
        /// Sends a single MCode under the name "object" instead of a criteria message; the route is
        /// objectusedinindexcard.
        /// </summary>
        public MLong CountObjectUsedInIndexCard(MCode pObject)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectusedinindexcard", new string[] { }, new IMessage[] { }, new string[] { "object" }, new IMessage[] { pObject });
        }

        public Task<MLong> CountObjectUsedInIndexCardAsync(MCode pObject)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/objectusedinindexcard", new string[] { }, new IMessage[] { }, new string[] { "object" }, new IMessage[] { pObject });
        }
        /// <summary>
        /// Counts on the objectsoftype route, with the type code under the name "objtype"; several
        /// methods below reuse this argument name with other routes.
        /// </summary>
        public MLong CountObjectsOfType(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftype", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public Task<MLong> CountObjectsOfTypeAsync(MCode pObjtype)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/objectsoftype", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }
        /// <summary>
        /// The route here is objectsofclass, and the argument is sent under the name "objclass";
        /// the method name does not match the route text, so the route string decides what is
        /// counted.
        /// </summary>
        public MLong CountObjectsTypesOfClass(MCode pObjclass)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsofclass", new string[] { }, new IMessage[] { }, new string[] { "objclass" }, new IMessage[] { pObjclass });
        }

        public Task<MLong> CountObjectsTypesOfClassAsync(MCode pObjclass)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/objectsofclass", new string[] { }, new IMessage[] { }, new string[] { "objclass" }, new IMessage[] { pObjclass });
        }
        /// <summary>
        /// Sends the object code under "object" to the tasksforobject route.
        /// </summary>
        public MLong CountTasksForObject(MCode pObject)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/tasksforobject", new string[] { }, new IMessage[] { }, new string[] { "object" }, new IMessage[] { pObject });
        }

        public Task<MLong> CountTasksForObjectAsync(MCode pObject)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/tasksforobject", new string[] { }, new IMessage[] { }, new string[] { "object" }, new IMessage[] { pObject });
        }
        /// <summary>
        /// Same argument pattern as the task count, but on the barcodesforobject route.
        /// </summary>
        public MLong CountBarcodesForObject(MCode pObject)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/barcodesforobject", new string[] { }, new IMessage[] { }, new string[] { "object" }, new IMessage[] { pObject });
        }

        public Task<MLong> CountBarcodesForObjectAsync(MCode pObject)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/barcodesforobject", new string[] { }, new IMessage[] { }, new string[] { "object" }, new IMessage[] { pObject });
        }
        /// <summary>
        /// Sends the type code to the objectsoftypereserved route.
        /// </summary>
        public MLong CountObjectsOfTypeReserved(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypereserved", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public Task<MLong> CountObjectsOfTypeReservedAsync(MCode pObjtype)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/objectsoftypereserved", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }
        /// <summary>
        /// Sends the type code to the objectsoftypewithlink route.
        /// </summary>
        public MLong CountObjectsOfTypeWithLink(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithlink", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public Task<MLong> CountObjectsOfTypeWithLinkAsync(MCode pObjtype)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithlink", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }
        /// <summary>
        /// Unlike the other objtype counts, takes a criteria message and sends it under "criteria"
        /// to the objectsoftypewithlinkcategory route.
        /// </summary>
        public MLong CountObjectsOfTypeWithLinkOfCategory(MDCObjectOfTypeWithLinkSearchCriteria pCriteria)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithlinkcategory", new string[] { }, new IMessage[] { }, new string[] { "criteria" }, new IMessage[] { pCriteria });
        }

        public Task<MLong> CountObjectsOfTypeWithLinkOfCategoryAsync(MDCObjectOfTypeWithLinkSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithlinkcategory", new string[] { }, new IMessage[] { }, new string[] { "criteria" }, new IMessage[] { pCriteria });
        }
        /// <summary>
        /// Sends the type code to the objectsoftypenotified route.
        /// </summary>
        public MLong CountObjectsOfTypeNotified(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypenotified", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public Task<MLong> CountObjectsOfTypeNotifiedAsync(MCode pObjtype)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/objectsoftypenotified", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }
        /// <summary>
        /// The method name says Markups, but the route segment is the singular
        /// objectsoftypewithmarkup.
        /// </summary>
        public MLong CountObjectsOfTypeWithMarkups(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithmarkup", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public Task<MLong> CountObjectsOfTypeWithMarkupsAsync(MCode pObjtype)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithmarkup", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }
        /// <summary>
        /// Sends the type code to the objectsoftypewithbinarycontent route; the name in the route
        /// is what the server sees, not the method name.
        /// </summary>
        public MLong CountObjectsOfTypeWithBC(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithbinarycontent", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public Task<MLong> CountObjectsOfTypeWithBCAsync(MCode pObjtype)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithbinarycontent", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }
        /// <summary>
        /// The route segment is objectsoftypewithtask, in the singular.
        /// </summary>
        public MLong CountObjectsOfTypeWithTasks(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithtask", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public Task<MLong> CountObjectsOfTypeWithTasksAsync(MCode pObjtype)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithtask", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }
        /// <summary>
        /// The route spells savedquerydata in full; the method name differs from it, and callers
        /// bind to the method name.
        /// </summary>
        public MLong CountObjectsOfTypeWithSavedQueyData(MCode pObjtype)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithsavedquerydata", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }

        public Task<MLong> CountObjectsOfTypeWithSavedQueyDataAsync(MCode pObjtype)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/objectsoftypewithsavedquerydata", new string[] { }, new IMessage[] { }, new string[] { "objtype" }, new IMessage[] { pObjtype });
        }
        /// <summary>
        /// Sends the category code under "category" to the transversallinksofcategory route.
        /// </summary>
        public MLong CountTLinksOfCategory(MCode pCategory)
        {
            return Connection.SendGet<MLong>("/database/code({database})/dcobjecttools/transversallinksofcategory", new string[] { }, new IMessage[] { }, new string[] { "category" }, new IMessage[] { pCategory });
        }

        public Task<MLong> CountTLinksOfCategoryAsync(MCode pCategory)
        {
            return Connection.SendGetAsync<MLong>("/database/code({database})/dcobjecttools/transversallinksofcategory", new string[] { }, new IMessage[] { }, new string[] { "category" }, new IMessage[] { pCategory });
        }
        /// <summary>
        /// One of two methods here that return a list instead of a count: the response is read as
        /// IList&lt;MLinkCategoryRule&gt; from the rulesforlinkcategory route.
        /// </summary>
        public IList<MLinkCategoryRule> GetExistingRulesForLinkCategory(MCode pCategory)
        {
            return Connection.SendGet<IList<MLinkCategoryRule>>("/database/code({database})/dcobjecttools/rulesforlinkcategory", new string[] { }, new IMessage[] { }, new string[] { "category" }, new IMessage[] { pCategory });
        }

        /// <summary>
        /// The generic argument must stay IList&lt;MLinkCategoryRule&gt; so that it matches the
        /// task type in the signature.
        /// </summary>
        public Task<IList<MLinkCategoryRule>> GetExistingRulesForLinkCategoryAsync(MCode pCategory)
        {
            return Connection.SendGetAsync<IList<MLinkCategoryRule>>("/database/code({database})/dcobjecttools/rulesforlinkcategory", new string[] { }, new IMessage[] { }, new string[] { "category" }, new IMessage[] { pCategory });
        }
        /// <summary>
        /// Reads the shortcutforobject route as a list of codes, with the object code sent under
        /// "object".
        /// </summary>
        public IList<MCode> GetShortcutsForObject(MCode pObject)
        {
            return Connection.SendGet<IList<MCode>>("/database/code({database})/dcobjecttools/shortcutforobject", new string[] { }, new IMessage[] { }, new string[] { "object" }, new IMessage[] { pObject });
        }

        /// <summary>
        /// Async twin of the shortcut lookup; it uses the same route and argument pairing as the
        /// blocking form.
        /// </summary>
        public Task<IList<MCode>> GetShortcutsForObjectAsync(MCode pObject)
        {
            return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/dcobjecttools/shortcutforobject", new string[] { }, new IMessage[] { }, new string[] { "object" }, new IMessage[] { pObject });
        }

        #endregion
    }
}
