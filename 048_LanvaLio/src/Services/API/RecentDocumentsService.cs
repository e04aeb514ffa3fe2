using LanvaLio.Connection;
using LanvaLio.Exceptions;
using LanvaLio.Messages;
using NLog;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// This service keeps the per-database list of recently opened document codes. It adds, lists
    /// and counts them, and has no removal call.
    /// </summary>
    sealed class RecentDocumentsService : IRecentDocumentsService, IService
    {
        /// <summary>
        /// The connection is required by every call and is not checked here.
        /// </summary>
        public RecentDocumentsService(IConnection pConnection)
        {
            // The connection is stored as given.
            Connection = pConnection;
        }

        /// <summary>
        /// The connection to the server.
        /// </summary>
        public IConnection Connection { get; }

        /// <summary>
        /// Adds the given document code to the list.
        /// </summary>
        /// <param name="pRecentDocument">The code of the document to be added</param>
        /// <remarks>When the system reaches its maximum capacity of recent documents codes, the oldest will be removed.
        /// Duplicate document codes are possible.</remarks>
        public void Create(MCode pRecentDocument)
        {
            // The document code itself is the POST body, with no path parameters. Per the remarks,
            // the server trims the oldest entry when full and accepts duplicates.
            Connection.SendPost<object>("/database/code({database})/recentdocuments",
                new string[0], new IMessage[0],
                pRecentDocument);
        }

        /// <summary>
        /// Adds the given document code to the list.
        /// </summary>
        /// <param name="pRecentDocument">The code of the document to be added</param>
        /// <remarks>When the system reaches its maximum capacity of recent documents codes, the oldest will be removed.
        /// Duplicate document codes are possible.</remarks>
        public Task CreateAsync(MCode pRecentDocument)
        {
            // This is the same request as Create, returned as a task.
            return Connection.SendPostAsync<object>("/database/code({database})/recentdocuments",
                new string[0], new IMessage[0],
                pRecentDocument);
        }

        /// <summary>
        /// Retrieves a list of recent document codes.
        /// </summary>
        /// <returns>A list of document codes, ordered from most recent to oldest.</returns>
        public IList<MCode> Search()
        {
            // Format "code" asks for bare codes rather than info entries. There is no criteria
            // argument, so the whole list comes back.
            return Connection.SendGet<IList<MCode>>("/database/code({database})/recentdocuments",
                new string[0], new IMessage[0],
                new string[] { "format" },
                new IMessage[] { new MCode("code") });
        }

        /// <summary>
        /// Retrieves a list of recent document codes.
        /// </summary>
        /// <returns>A list of document codes, ordered from most recent to oldest.</returns>
        public Task<IList<MCode>> SearchAsync()
        {
            // This is the same request as Search. The single query pair is "format" with the code
            // value.
            return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/recentdocuments",
                new string[0], new IMessage[0],
                new string[] { "format" },
                new IMessage[] { new MCode("code") });
        }

        /// <summary>
        /// Counts the number of recent document.
        /// </summary>
        /// <returns>The number of recent document codes.</returns>
        public MInteger Count()
        {
            // This is the same URL as Search with format "count". Because duplicates are kept, the
            // count can exceed the number of distinct documents.
            return Connection.SendGet<MInteger>("/database/code({database})/recentdocuments",
                new string[0], new IMessage[0],
                new string[] { "format" },
                new IMessage[] { new MCode("count") });
        }

        /// <summary>
        /// Counts the number of recent document.
        /// </summary>
        /// <returns>The number of recent document codes.</returns>
        public Task<MInteger> CountAsync()
        {
            // This is the same request as Count, returned as a task.
            return Connection.SendGetAsync<MInteger>("/database/code({database})/recentdocuments",
                new string[0], new IMessage[0],
                new string[] { "format" },
                new IMessage[] { new MCode("count") });
        }
    }
}
