/*
 * Wraps the remote dcobjectclass resource of a database as typed calls, each in a blocking and a
 * Task-returning form that send identical requests. Every method forwards to the injected
 * connection with a route template, path parameter names and values, and either query parameters
 * for reads or a body for writes. Collection-level calls (create, search, count) use the bare
 * dcobjectclass route. Per-item calls bind the {dcobjectclass} placeholder from the MCode they
 * receive. The class holds no state beyond the connection, so it imposes no order on its calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Connection;
using LanvaLio.Messages;
using LanvaLio.Services.API;

namespace LanvaLio.Services.API
{
    internal sealed class DCObjectClassService : IDCObjectClassService
    {
        /// <summary>
        /// The connection is stored as given with no null check, so a null connection surfaces only
        /// at the first call.
        /// </summary>
        public DCObjectClassService(IConnection pConnection){
			Connection = pConnection;
		}

        public IConnection Connection { get; }

        public MCode Create(MDCObjectClassCreateData pData)
        {
            // The {database} placeholder has no entry in the empty name and value arrays, so this
            // class never binds it and leaves it to the connection; the reply is typed as MCode
            // and returned unchanged.
            return Connection.SendPost<MCode>(
                "/database/code({database})/dcobjectclass",
                new string[]{},
                new IMessage[]{},
                pData
            );
        }

        public Task<MCode> CreateAsync(MDCObjectClassCreateData pData)
        {
            return Connection.SendPostAsync<MCode>(
                "/database/code({database})/dcobjectclass",
                new string[]{},
                new IMessage[]{},
                pData
            );
        }

        /// <summary>
        /// Query names and values line up by index: "format" goes with MCode("info") and "criteria"
        /// with pCriteria, so the two arrays must be edited together.
        /// </summary>
        public IList<MDCObjectClassInfo> Search(MDCObjectClassSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MDCObjectClassInfo>>(
                "/database/code({database})/dcobjectclass",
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

        public Task<IList<MDCObjectClassInfo>> SearchAsync(MDCObjectClassSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MDCObjectClassInfo>>(
                "/database/code({database})/dcobjectclass",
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
        /// Same route and query layout as Search, with only the format value changed from "info" to
        /// "count" and the reply typed as MInteger rather than a list, so one criteria object can
        /// drive both a result list and its total.
        /// </summary>
        public MInteger Count(MDCObjectClassSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>(
                "/database/code({database})/dcobjectclass",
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

        public Task<MInteger> CountAsync(MDCObjectClassSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>(
                "/database/code({database})/dcobjectclass",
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
        /// Here the path arrays are used: the name "dcobjectclass" matches the {dcobjectclass}
        /// placeholder in the template and is paired with pDcobjectclass, and no query parameters
        /// are sent.
        /// </summary>
        public MDCObjectClassInfo Load(MCode pDcobjectclass)
        {
            return Connection.SendGet<MDCObjectClassInfo>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})",
                new string[]{
                    "dcobjectclass"
                },
                new IMessage[]{
                    pDcobjectclass
                },
                new string[]{},
                new IMessage[]{}
            );
        }
        public Task<MDCObjectClassInfo> LoadAsync(MCode pDcobjectclass)
        {
            return Connection.SendGetAsync<MDCObjectClassInfo>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})",
                new string[]{
                    "dcobjectclass"
                },
                new IMessage[]{
                    pDcobjectclass
                },
                new string[]{},
                new IMessage[]{}
            );
        }
        /// <summary>
        /// Updates go out as POST to the same item route that Load reads with GET, not as PUT; the
        /// object type argument means any reply is discarded.
        /// </summary>
        public void Update(MCode pDcobjectclass, MDCObjectClassUpdateData pData)
        {
            Connection.SendPost<object>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})",
                new string[]{
                    "dcobjectclass"
                },
                new IMessage[]{
                    pDcobjectclass
                },
                pData
            );
        }
        public Task UpdateAsync(MCode pDcobjectclass, MDCObjectClassUpdateData pData)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})",
                new string[]{
                    "dcobjectclass"
                },
                new IMessage[]{
                    pDcobjectclass
                },
                pData
            );
        }
        /// <summary>
        /// Passes null as the body because the action is carried by the /desactivate suffix and the
        /// bound code alone; Reactivate mirrors this with /reactivate.
        /// </summary>
        public void Desactivate(MCode pDcobjectclass)
        {
            Connection.SendPost<object>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})/desactivate",
                new string[]{
                    "dcobjectclass"
                },
                new IMessage[]{
                    pDcobjectclass
                },
                null
            );
        }
        public Task DesactivateAsync(MCode pDcobjectclass)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})/desactivate",
                new string[]{
                    "dcobjectclass"
                },
                new IMessage[]{
                    pDcobjectclass
                },
                null
            );
        }
        public void Reactivate(MCode pDcobjectclass)
        {
            Connection.SendPost<object>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})/reactivate",
                new string[]{
                    "dcobjectclass"
                },
                new IMessage[]{
                    pDcobjectclass
                },
                null
            );
        }
        public Task ReactivateAsync(MCode pDcobjectclass)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})/reactivate",
                new string[]{
                    "dcobjectclass"
                },
                new IMessage[]{
                    pDcobjectclass
                },
                null
            );
        }
        /// <summary>
        /// Uses the delete verb on the same item route as Load and Update, and the call takes no
        /// body argument at all.
        /// </summary>
        public void Delete(MCode pDcobjectclass)
        {
            Connection.SendDelete<object>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})",
                new string[]{
                    "dcobjectclass"
                },
                new IMessage[]{
                    pDcobjectclass
                }
            );
        }
        /// <summary>
        /// The connection's Task&lt;object&gt; is returned as a plain Task, so callers can await
        /// completion and observe failure but receive no value.
        /// </summary>
        public Task DeleteAsync(MCode pDcobjectclass)
        {
            return Connection.SendDeleteAsync<object>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})",
                new string[]{
                    "dcobjectclass"
                },
                new IMessage[]{
                    pDcobjectclass
                }
            );
        }
    }
}
