/*
 * Manages the databases known to the server: counting and searching them, loading one,
 * registering, updating, toggling active state, unregistering, managing languages, and installing
 * or upgrading. Each operation comes as a blocking call and a Task-returning call that pass the
 * same arguments to the injected connection. Unlike the dcobjectclass and file generation
 * services, this class supplies {database} itself: every per-item method names "database" in its
 * path arrays and pairs it with its MCode argument. Searches share the bare /database route and
 * pick their reply shape through the "format" query value. Write operations post a body, or null,
 * to an action suffix under /database/code(...).
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Connection;
using LanvaLio.Messages;
using LanvaLio.Services.API;

namespace LanvaLio.Services.API
{
    internal sealed class DatabaseService : IDatabaseService
    {
        /// <summary>
        /// Stores the connection without checking it, so a null value fails only on the first
        /// request.
        /// </summary>
        public DatabaseService(IConnection pConnection){
			Connection = pConnection;
		}

        public IConnection Connection { get; }

        /// <summary>
        /// With no path parameters the route is the plain /database collection; the query pairs
        /// "format" with MCode("count") and "criteria" with pCriteria by index, and the reply is
        /// typed as a single MInteger.
        /// </summary>
        public MInteger Count(MDatabaseSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>(
                "/database",
                new string[]{},
                new IMessage[]{},
                new string[]{
                    "format",
                    "criteria"
                },
                new IMessage[]{
                    new MCode("count"),
                    pCriteria
                }
            );
        }
        public Task<MInteger> CountAsync(MDatabaseSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>(
                "/database",
                new string[]{},
                new IMessage[]{},
                new string[]{
                    "format",
                    "criteria"
                },
                new IMessage[]{
                    new MCode("count"),
                    pCriteria
                }
            );
        }
        /// <summary>
        /// Same request as Count except for the format value "info", so the reply is typed as a
        /// list of MDatabaseInfo instead of a number.
        /// </summary>
        public IList<MDatabaseInfo> Search(MDatabaseSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MDatabaseInfo>>(
                "/database",
                new string[]{},
                new IMessage[]{},
                new string[]{
                    "format",
                    "criteria"
                },
                new IMessage[]{
                    new MCode("info"),
                    pCriteria
                }
            );
        }
        public Task<IList<MDatabaseInfo>> SearchAsync(MDatabaseSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MDatabaseInfo>>(
                "/database",
                new string[]{},
                new IMessage[]{},
                new string[]{
                    "format",
                    "criteria"
                },
                new IMessage[]{
                    new MCode("info"),
                    pCriteria
                }
            );
        }
        /// <summary>
        /// A third format, "fullinfo", goes to the same route with the same criteria, and the reply
        /// is typed as MDatabaseFullInfo entries; Count, Search and SearchFullInfo differ only in
        /// this one query value and the type they expect back.
        /// </summary>
        public IList<MDatabaseFullInfo> SearchFullInfo(MDatabaseSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MDatabaseFullInfo>>(
                "/database",
                new string[]{},
                new IMessage[]{},
                new string[]{
                    "format",
                    "criteria"
                },
                new IMessage[]{
                    new MCode("fullinfo"),
                    pCriteria
                }
            );
        }
        public Task<IList<MDatabaseFullInfo>> SearchFullInfoAsync(MDatabaseSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MDatabaseFullInfo>>(
                "/database",
                new string[]{},
                new IMessage[]{},
                new string[]{
                    "format",
                    "criteria"
                },
                new IMessage[]{
                    new MCode("fullinfo"),
                    pCriteria
                }
            );
        }
        /// <summary>
        /// Binds {database} from pDatabase through the path arrays and sends no query, so the reply
        /// is typed as a single MDatabaseInfo for that code.
        /// </summary>
        public MDatabaseInfo Load(MCode pDatabase)
        {
            return Connection.SendGet<MDatabaseInfo>(
                "/database/code({database})",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase
                },
                new string[]{},
                new IMessage[]{}
            );
        }
        public Task<MDatabaseInfo> LoadAsync(MCode pDatabase)
        {
            return Connection.SendGetAsync<MDatabaseInfo>(
                "/database/code({database})",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase
                },
                new string[]{},
                new IMessage[]{}
            );
        }
        /// <summary>
        /// Registration posts to the fixed /database/register route rather than to /database
        /// itself. The reply is typed as MCode, the same type every per-database method here takes
        /// as its key.
        /// </summary>
        public MCode Register(MDatabaseCreateData pData)
        {
            return Connection.SendPost<MCode>(
                "/database/register",
                new string[]{},
                new IMessage[]{},
                pData
            );
        }
        public Task<MCode> RegisterAsync(MDatabaseCreateData pData)
        {
            return Connection.SendPostAsync<MCode>(
                "/database/register",
                new string[]{},
                new IMessage[]{},
                pData
            );
        }
        /// <summary>
        /// Posts the new MDatabaseData straight to the item route, so one path serves Load through
        /// GET and Update through POST.
        /// </summary>
        public void Update(MCode pDatabase, MDatabaseData pData)
        {
            Connection.SendPost<object>(
                "/database/code({database})",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase
                },
                pData
            );
        }
        public Task UpdateAsync(MCode pDatabase, MDatabaseData pData)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase
                },
                pData
            );
        }
        /// <summary>
        /// Reactivate, Desactivate, Unregister and Upgrade all post a null body, and the operation
        /// is chosen solely by the suffix after the database code.
        /// </summary>
        public void Reactivate(MCode pDatabase)
        {
            Connection.SendPost<object>(
                "/database/code({database})/reactivate",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase
                },
                null
            );
        }
        /// <summary>
        /// Returns the connection's Task&lt;object&gt; as a plain Task, so awaiting it reports
        /// completion or failure but gives no value.
        /// </summary>
        public Task ReactivateAsync(MCode pDatabase)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/reactivate",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase        
                },
                null
            );
        }
        public void Desactivate(MCode pDatabase)
        {
            Connection.SendPost<object>(
                "/database/code({database})/desactivate",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase
                },
                null
            );
        }
        public Task DesactivateAsync(MCode pDatabase)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/desactivate",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase        
                },
                null
            );
        }
        /// <summary>
        /// Unregistering is a POST to its own suffix rather than a delete verb, unlike Delete in
        /// the dcobjectclass service.
        /// </summary>
        public void Unregister(MCode pDatabase)
        {
            Connection.SendPost<object>(
                "/database/code({database})/unregister",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase
                },
                null
            );
        }
        public Task UnregisterAsync(MCode pDatabase)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/unregister",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase        
                },
                null
            );
        }
        /// <summary>
        /// The three language calls share the item route plus an action suffix and differ in body
        /// type: MDatabaseLanguageToAdd, MDatabaseLanguageToUpdate, and MDatabaseLanguage for
        /// removal, which is also posted rather than sent with the delete verb.
        /// </summary>
        public void AddLanguage(MCode pDatabase, MDatabaseLanguageToAdd pLanguageToAdd)
        {
            Connection.SendPost<object>(
                "/database/code({database})/addlanguage",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase
                },
                pLanguageToAdd
            );
        }
        public Task AddLanguageAsync(MCode pDatabase, MDatabaseLanguageToAdd pLanguageToAdd)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/addlanguage",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase        
                },
                pLanguageToAdd
            );
        }
        public void UpdateLanguage(MCode pDatabase, MDatabaseLanguageToUpdate pLanguageToUpdate)
        {
            Connection.SendPost<object>(
                "/database/code({database})/updatelanguage",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase
                },
                pLanguageToUpdate
            );
        }
        public Task UpdateLanguageAsync(MCode pDatabase, MDatabaseLanguageToUpdate pLanguageToUpdate)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/updatelanguage",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase        
                },
                pLanguageToUpdate
            );
        }
        public void DeleteLanguage(MCode pDatabase, MDatabaseLanguage pLanguageToDelete)
        {
            Connection.SendPost<object>(
                "/database/code({database})/deletelanguage",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase
                },
                pLanguageToDelete
            );
        }
        public Task DeleteLanguageAsync(MCode pDatabase, MDatabaseLanguage pLanguageToDelete)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/deletelanguage",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase        
                },
                pLanguageToDelete
            );
        }
        /// <summary>
        /// Install is the only call in this lifecycle group that carries a body, the install
        /// options; Reactivate, Desactivate, Unregister and Upgrade send null.
        /// </summary>
        public void Install(MCode pDatabase, MDatabaseConfigurationInstallOptions pInstallOptions)
        {
            Connection.SendPost<object>(
                "/database/code({database})/install",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase
                },
                pInstallOptions
            );
        }  
        public Task InstallAsync(MCode pDatabase, MDatabaseConfigurationInstallOptions pInstallOptions)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/install",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase        
                },
                pInstallOptions
            );
        }
        /// <summary>
        /// Besides the bound database code, Upgrade takes no input.
        /// </summary>
        public void Upgrade(MCode pDatabase)
        {
            Connection.SendPost<object>(
                "/database/code({database})/upgrade",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase
                },
                null
            );
        }
        public Task UpgradeAsync(MCode pDatabase)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/upgrade",
                new string[]{
                    "database"
                },
                new IMessage[]{
                    pDatabase        
                },
                null
            );
        }
    }
}
