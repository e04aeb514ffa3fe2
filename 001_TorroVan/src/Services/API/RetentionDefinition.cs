/*
 * Manages retention definitions of the current database, with each call issuing one request on the
 * given Connection. Create returns the new definition's MCode, which the item calls put into the
 * code({retentiondefinition}) segment. Search and Count share one path and criteria and differ
 * only in the format value. Deactivate and Reactivate are bodiless POSTs to action subpaths, and
 * Delete sends DELETE to the item path.
 */
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
    public class RetentionDefinition
    {
        /// <summary>
        /// Private, so the class is never instantiated and only its static calls are used.
        /// </summary>
        private RetentionDefinition()
        {
        }

        public static MCode Create(MRetentionDefinitionCreateData definition_, Connection connection_)
        {
            return connection_.SendPost<MCode>("/database/code({database})/retentiondefinition", new string[0], new IMessage[0], definition_);
        }

        public static IList<MRetentionDefinitionInfo> Search(MRetentionDefinitionSearchCriteria searchCriteria_, Connection connection_)
        {
            // The criteria travel under the query name searchCriteria, not criteria as in the
            // other search wrappers, so renaming it would change the request sent.
            return connection_.SendGet<IList<MRetentionDefinitionInfo>>("/database/code({database})/retentiondefinition", new string[0], new IMessage[0], new []{"format", "searchCriteria"}, new IMessage[]{new MCode("info"), searchCriteria_});
        }

        public static MInteger Count(MRetentionDefinitionSearchCriteria searchCriteria_, Connection connection_)
        {
            // Same path and criteria as Search; only format=count differs, so the server returns a
            // single MInteger.
            return connection_.SendGet<MInteger>("/database/code({database})/retentiondefinition", new string[0], new IMessage[0], new []{"format", "searchCriteria"}, new IMessage[]{new MCode("count"), searchCriteria_});
        }

        public static MRetentionDefinitionInfo Load(MCode retentiondefinition_, Connection connection_)
        {
            return connection_.SendGet<MRetentionDefinitionInfo>("/database/code({database})/retentiondefinition/code({retentiondefinition})", new []{"retentiondefinition"}, new IMessage[]{retentiondefinition_}, new string[0], new IMessage[0]);
        }

        public static void Update(MCode retentiondefinition_, MRetentionDefinitionUpdateData definition_, Connection connection_)
        {
            // Update posts MRetentionDefinitionUpdateData, a different type from the create data,
            // to the item path.
            connection_.SendPost<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})", new []{"retentiondefinition"}, new IMessage[]{retentiondefinition_}, definition_);
        }

        public static void Desactivate(MCode retentiondefinition_, Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})/desactivate", new []{"retentiondefinition"}, new IMessage[]{retentiondefinition_}, null);
        }

        public static void Reactivate(MCode retentiondefinition_, Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})/reactivate", new []{"retentiondefinition"}, new IMessage[]{retentiondefinition_}, null);
        }

        public static void Delete(MCode retentiondefinition_, Connection connection_)
        {
            // DELETE to the item path with no body, unlike Desactivate, which posts to a subpath.
            connection_.SendDelete<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})", new []{"retentiondefinition"}, new IMessage[]{retentiondefinition_});
        }
    
    }
}
