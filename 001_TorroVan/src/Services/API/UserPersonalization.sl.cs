/*
 * Wraps the user personalization key endpoints as static calls on a Connection. Unlike the user
 * and group wrappers, every call here is a POST. Search sends its criteria as the body instead of
 * as query values, and load and delete are path segments posted with a null body. Keys are
 * addressed through the {userpersonalization} placeholder.
 */
using System.Collections.Generic;

using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Utility class that contains all facilities related to user personalization.
    /// </summary>
    public class UserPersonalization
    {
        /// <summary>
        /// Private constructor; the class only groups static calls.
        /// </summary>
        private UserPersonalization () {}

        /// <summary>
        /// Calls API /database/code({database})/userpersonalization/create (POST).
        /// </summary>
        public static MCode Create (
            MUserPersonalizationKeyCreateData personalizationKey_,
            Connection connection_)
        {
            // Creates through an explicit 'create' segment and reads the reply as the new key's
            // MCode.
            return connection_.SendPost<MCode> (
                    "/database/code({database})/userpersonalization/create",
                    new string[] { },
                    new IMessage[] { },
                    personalizationKey_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/userpersonalization/search (POST).
        /// </summary>
        public static IList<MUserPersonalizationKeyInfo> Search (
            MUserPersonalizationKeySearchCriteria criteria_,
            Connection connection_)
        {
            // The criteria go in the POST body, not the query, and the reply is read as a list of
            // MUserPersonalizationKeyInfo.
            return connection_.SendPost<IList<MUserPersonalizationKeyInfo>> (
                    "/database/code({database})/userpersonalization/search",
                    new string[] { },
                    new IMessage[] { },
                    criteria_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/userpersonalization/code({userpersonalization})/load (POST).
        /// </summary>
        public static MUserPersonalizationKeyInfo Load (
            MCode userpersonalization_,
            Connection connection_)
        {
            // Loading is a POST with a null body; the reply is MUserPersonalizationKeyInfo, the
            // same type Update accepts as its body.
            return connection_.SendPost<MUserPersonalizationKeyInfo> (
                    "/database/code({database})/userpersonalization/code({userpersonalization})/load",
                    new string[] { "userpersonalization", },
                    new IMessage[] { userpersonalization_, },
                    null
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/userpersonalization/code({userpersonalization}) (POST).
        /// </summary>
        public static void Update (
            MCode userpersonalization_,
            MUserPersonalizationKeyInfo data_,
            Connection connection_)
        {
            // Posts to the key path itself, with no trailing segment, and discards the reply.
            connection_.SendPost<object> (
                    "/database/code({database})/userpersonalization/code({userpersonalization})",
                    new string[] { "userpersonalization", },
                    new IMessage[] { userpersonalization_, },
                    data_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/userpersonalization/code({userpersonalization})/delete (POST).
        /// </summary>
        public static void Delete (
            MCode userpersonalization_,
            Connection connection_)
        {
            // Delete is a POST to the 'delete' segment, not an HTTP DELETE, and sends a null body.
            connection_.SendPost<object> (
                    "/database/code({database})/userpersonalization/code({userpersonalization})/delete",
                    new string[] { "userpersonalization", },
                    new IMessage[] { userpersonalization_, },
                    null
                );
        }
    }
}
