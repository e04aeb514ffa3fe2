/*
 * Wraps the index-model routes of a connection so callers can create, load, count, search, update,
 * deactivate, reactivate and delete index model definitions, each in a synchronous and an
 * asynchronous form. Each request uses a route template under
 * /database/code({database})/indexmodel and binds the {indexmodel} placeholder by pairing the name
 * "indexmodel" with the given code at the same array position. The filtered count and searches
 * share one route and pass a format query value of count, code or info next to the criteria, which
 * selects the shape of the answer. The unfiltered search uses a separate /all route.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Administrate index model definitions
    /// </summary>
    internal sealed class IndexModelService : IIndexModelService
    {
        /// <summary>
        /// Keeps the connection as given; a null value only shows up when the first request is sent
        /// through it.
        /// </summary>
        public IndexModelService(
           IConnection pConnection)
        {
            this.Connection = pConnection;
        }

        /// <summary>
        /// Set only in the constructor and shared by every request method.
        /// </summary>
        public IConnection Connection { get; }

        /// <summary>
        /// Posts the creation data as the body to the collection route, with no placeholders of its
        /// own, and returns the MCode from the response.
        /// </summary>
        public MCode Create(MIndexModelCreateData pDefinition)
        {
            return this.Connection.SendPost<MCode>(
                "/database/code({database})/indexmodel",

                new string[0],
                new IMessage[0],
                    pDefinition);
        }
        public Task<MCode> CreateAsync(MIndexModelCreateData pDefinition)
        {
            return this.Connection.SendPostAsync<MCode>(
                "/database/code({database})/indexmodel",

                new string[0],
                new IMessage[0],
                    pDefinition);
        }

        /// <summary>
        /// Binds pIndexmodel to {indexmodel} by position and sends no query parameters. Update and
        /// Delete target the same route with other HTTP methods.
        /// </summary>
        public MIndexModelInfo Load(MCode pIndexmodel)
        {
            return this.Connection.SendGet<MIndexModelInfo>(
                "/database/code({database})/indexmodel/code({indexmodel})",
                    
                new string[] { "indexmodel" },
                new IMessage[] { pIndexmodel },
                new string[0],
                new IMessage[0]);
        }
        public Task<MIndexModelInfo> LoadAsync(MCode pIndexmodel)
        {
            return this.Connection.SendGetAsync<MIndexModelInfo>(
                "/database/code({database})/indexmodel/code({indexmodel})",

                new string[] { "indexmodel" },
                new IMessage[] { pIndexmodel },
                new string[0],
                new IMessage[0]);
        }

        /// <summary>
        /// GET on the collection route with format set to count and the criteria message. The two
        /// query arrays are matched by index, so their order must agree.
        /// </summary>
        public MInteger Count(MIndexModelSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<MInteger>(
                "/database/code({database})/indexmodel",
                
                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }
        public Task<MInteger> CountAsync(MIndexModelSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<MInteger>(
                "/database/code({database})/indexmodel",

                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Same route and criteria as Count, but format is set to code, so the response is read as
        /// a list of MCode values rather than a number or full info.
        /// </summary>
        public IList<MCode> SearchId(MIndexModelSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<IList<MCode>>(
                "/database/code({database})/indexmodel",
                    
                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("code"), pCriteria });
        }
        public Task<IList<MCode>> SearchIdAsync(MIndexModelSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<IList<MCode>>(
                "/database/code({database})/indexmodel",

                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("code"), pCriteria });
        }
       
        /// <summary>
        /// Third use of the shared route, with format set to info, read as a list of full index
        /// model info.
        /// </summary>
        public IList<MIndexModelInfo> SearchWithCriteria(MIndexModelSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<IList<MIndexModelInfo>>(
                "/database/code({database})/indexmodel",

                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }
        public Task<IList<MIndexModelInfo>> SearchWithCriteriaAsync(MIndexModelSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<IList<MIndexModelInfo>>(
                "/database/code({database})/indexmodel",

                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Takes no criteria and sends no query parameters. It reads the separate /all route
        /// instead of the filtered collection route.
        /// </summary>
        public IList<MIndexModelInfo> Search()
        {
            return this.Connection.SendGet<IList<MIndexModelInfo>>(
                "/database/code({database})/indexmodel/all",

                new string[0],
                new IMessage[0],
                new string[0],
                new IMessage[0]);
        }
        public Task<IList<MIndexModelInfo>> SearchAsync()
        {
            return this.Connection.SendGetAsync<IList<MIndexModelInfo>>(
                "/database/code({database})/indexmodel/all",

                new string[0],
                new IMessage[0],
                new string[0],
                new IMessage[0]);
        }

        /// <summary>
        /// Posts the model data as the body to the single-model route that Load reads with GET. The
        /// object response is discarded.
        /// </summary>
        public void Update(MCode pIndexmodel, MIndexModelData pModel)
        {
            this.Connection.SendPost<Object>(
                "/database/code({database})/indexmodel/code({indexmodel})",
                
                new string[] { "indexmodel" },
                new IMessage[] { pIndexmodel },
                pModel);
        }
        /// <summary>
        /// Returns the connection's Task&lt;object&gt; as a plain Task, so the response value is
        /// not exposed.
        /// </summary>
        public Task UpdateAsync(MCode pIndexmodel, MIndexModelData pModel)
        {
            return this.Connection.SendPostAsync<Object>(
                "/database/code({database})/indexmodel/code({indexmodel})",

                new string[] { "indexmodel" },
                new IMessage[] { pIndexmodel },
                pModel);
        }

        /// <summary>
        /// Posts to the desactivate route with a null body; Reactivate does the same on the
        /// reactivate route.
        /// </summary>
        public void Desactivate(MCode pIndexmodel)
        {
            this.Connection.SendPost<Object>(
                "/database/code({database})/indexmodel/code({indexmodel})/desactivate",

                new string[] { "indexmodel" },
                new IMessage[] { pIndexmodel },
                null);
        }
        public Task DesactivateAsync(MCode pIndexmodel)
        {
            return this.Connection.SendPostAsync<Object>(
                "/database/code({database})/indexmodel/code({indexmodel})/desactivate",

                new string[] { "indexmodel" },
                new IMessage[] { pIndexmodel },
                null);
        }

        public void Reactivate(MCode pIndexmodel)
        {
            this.Connection.SendPost<Object>(
                "/database/code({database})/indexmodel/code({indexmodel})/reactivate",

                new string[] { "indexmodel" },
                new IMessage[] { pIndexmodel },
                null);
        }
        public Task ReactivateAsync(MCode pIndexmodel)
        {
            return this.Connection.SendPostAsync<Object>(
                "/database/code({database})/indexmodel/code({indexmodel})/reactivate",

                new string[] { "indexmodel" },
                new IMessage[] { pIndexmodel },
                null);
        }

        /// <summary>
        /// Sends DELETE to the single-model route with no body or query parameters.
        /// </summary>
        public void Delete(MCode pIndexmodel)
        {
            this.Connection.SendDelete<Object>(
                "/database/code({database})/indexmodel/code({indexmodel})",

                new string[] { "indexmodel" },
                new IMessage[] { pIndexmodel });
        }
        public Task DeleteAsync(MCode pIndexmodel)
        {
            return this.Connection.SendDeleteAsync<Object>(
                "/database/code({database})/indexmodel/code({indexmodel})",

                new string[] { "indexmodel" },
                new IMessage[] { pIndexmodel });
        }
    }
}
