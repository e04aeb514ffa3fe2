using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// IRecentDocuments implementation
    /// </summary>
    internal sealed class RecentDocumentsProprietaryService : IRecentDocumentsService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">HTTP connection</param>
        public RecentDocumentsProprietaryService(ConnectionWeb pConnection)
        {
            // Recent documents are kept per database of this connection.
            Connection = pConnection;
        }

        /// <summary>
        /// HTTP connection
        /// </summary>
        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Add a document to the recent documents
        /// </summary>
        /// <param name="pRecentDocument">Document to add as a recent document represented by an object</param>
        public void Create(MCode pRecentDocument)
        {
            // The document identifier is sent as the POST body, not in the path. The call returns
            // nothing.
            Connection.SendPost<object>("/database/code({database})/recentdocuments", new string[0], new IMessage[0], pRecentDocument);
        }

        /// <summary>
        /// Returns the list of recent documents
        /// </summary>
        /// <returns>Returns a list of every document id that are considered a recent document</returns>
        public IList<MCode> SearchId()
        {
            // All five reads below share this route and differ only in the format value. "code"
            // returns identifiers alone.
            return Connection.SendGet<IList<MCode>>("/database/code({database})/recentdocuments", new string[0], new IMessage[0], new string[1] { "format" }, new IMessage[1] { new MCode("code") });
        }

        /// <summary>
        /// Returns the list of recent documents
        /// </summary>
        /// <returns>Returns a list of every document info that are considered a recent document</returns>
        public IList<MDCObjectShortInfo> SearchShortInfo()
        {
            // The "shortinfo" format returns the short info view of each recent document.
            return Connection.SendGet<IList<MDCObjectShortInfo>>("/database/code({database})/recentdocuments", new string[0], new IMessage[0], new string[1] { "format" }, new IMessage[1] { new MCode("shortinfo") });
        }

        /// <summary>
        /// Returns the list of recent documents
        /// </summary>
        /// <returns>Returns a list of every document info that are considered a recent document</returns>
        public IList<MDCObjectInfo> Search()
        {
            // The "info" format returns the standard info view.
            return Connection.SendGet<IList<MDCObjectInfo>>("/database/code({database})/recentdocuments", new string[0], new IMessage[0], new string[1] { "format" }, new IMessage[1] { new MCode("info") });
        }

        /// <summary>
        /// Returns the list of recent documents
        /// </summary>
        /// <returns>Returns a list of every document fullinfo that are considered a recent document</returns>
        public IList<MDCObjectFullInfo> SearchFullInfo()
        {
            // The "fullinfo" format returns the fullest view, and so the largest response of the
            // five.
            return Connection.SendGet<IList<MDCObjectFullInfo>>("/database/code({database})/recentdocuments", new string[0], new IMessage[0], new string[1] { "format" }, new IMessage[1] { new MCode("fullinfo") });
        }

        /// <summary>
        /// Returns a count of recent documents
        /// </summary>
        /// <returns>Returns the number of documents that are currently considered as recent documents</returns>
        public MInteger Count()
        {
            // The "count" format returns only the number of recent documents, not the list.
            return Connection.SendGet<MInteger>("/database/code({database})/recentdocuments", new string[0], new IMessage[0], new string[1] { "format" }, new IMessage[1] { new MCode("count") });
        }
    }
}
