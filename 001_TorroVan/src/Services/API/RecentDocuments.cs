/*
 * Exposes the recent-documents list of the current database: Create posts one document code, and
 * Search and Count read the same path, told apart only by the format query value.
 */
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
    public class RecentDocuments
    {
        private RecentDocuments()
        {
        }

        public static void Create(MCode recentDocument_, Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/recentdocuments", new string[0], new IMessage[0], recentDocument_);
        }

        public static IList<MCode> Search(Connection connection_)
        {
            // format=code asks for the list as codes; Count sends format=count on the same path
            // and gets an MInteger instead.
            return connection_.SendGet<IList<MCode>>("/database/code({database})/recentdocuments", new string[0], new IMessage[0], new[]{"format"}, new IMessage[]{new MCode("code")});
        }

        public static MInteger Count(Connection connection_)
        {
            return connection_.SendGet<MInteger>("/database/code({database})/recentdocuments", new string[0], new IMessage[0], new[]{"format"}, new IMessage[]{new MCode("count")});
        }
    
    }
}
