/*
 * Manages space records, exchanged as chunk messages, in the current database through a
 * Connection. Create and Update post MChunkCreateData or MChunkData, and item calls put the
 * space's MCode into code({space}). The check report for a space can be fetched two ways on the
 * same path: a GET that returns the report bytes at once, or a POST that returns only an MCode.
 */
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.API
{
    public class Space
    {
        /// <summary>
        /// Private, so the class is never instantiated and only its static calls are used.
        /// </summary>
        private Space()
        {
        }

        /// <summary>
        /// Unlike the other Create wrappers, this one discards the reply, so no code for the new
        /// space reaches the caller.
        /// </summary>
        public static void Create(MChunkCreateData chunkData_, Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/space", new string[0], new IMessage[0], chunkData_);
        }

        public static IList<MChunkInfo> Search(MChunkSearchCriteria criteria_, Connection connection_)
        {
            return connection_.SendGet<IList<MChunkInfo>>("/database/code({database})/space", new string[0], new IMessage[0], new []{"format", "criteria"}, new IMessage[]{new MCode("info"), criteria_});
        }

        public static MChunkInfo Load(MCode space_, Connection connection_)
        {
            return connection_.SendGet<MChunkInfo>("/database/code({database})/space/code({space})", new []{"space"}, new IMessage[]{space_}, new string[0], new IMessage[0]);
        }

        public static void Update(MCode space_, MChunkData chunkData_, Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/space/code({space})", new []{"space"}, new IMessage[]{space_}, chunkData_);
        }

        public static void Desactivate(MCode space_, Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/space/code({space})/desactivate", new []{"space"}, new IMessage[]{space_}, null);
        }

        public static void Reactivate(MCode space_, Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/space/code({space})/reactivate", new []{"space"}, new IMessage[]{space_}, null);
        }

        public static BinaryData GenerateCheckReportDirectly(MCode space_, MBool advanced_, Connection connection_)
        {
            // advanced_ goes in the query string here, and the report comes back as BinaryData.
            return connection_.SendGet<BinaryData>("/database/code({database})/space/code({space})/checkreport", new []{"space"}, new IMessage[]{space_}, new []{"advanced"}, new IMessage[]{advanced_});
        }

        public static MCode GenerateCheckReport(MCode space_, MBool advanced_, Connection connection_)
        {
            // Same path as the GET in GenerateCheckReportDirectly, but advanced_ is the request
            // body and the reply is an MCode rather than file bytes.
            return connection_.SendPost<MCode>("/database/code({database})/space/code({space})/checkreport", new []{"space"}, new IMessage[]{space_}, advanced_);
        }

        public static void Delete(MCode space_, Connection connection_)
        {
            connection_.SendDelete<object>("/database/code({database})/space/code({space})", new []{"space"}, new IMessage[]{space_});
        }
    
    }
}
