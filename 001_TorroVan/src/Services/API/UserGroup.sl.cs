/*
 * Wraps the user group endpoints of the server API as static methods on a caller-supplied
 * Connection, in the same shape as the user calls. Each call passes a path template and
 * placeholder names and values as parallel arrays, then query arrays for GET or a body for POST.
 * Count and the three searches share one GET path and differ only in the format value and reply
 * type. Single groups are addressed by code through the {usergroup} placeholder, and the class
 * keeps no state between calls.
 */
using System.Collections.Generic;

using TorroVan.Types;
using TorroVan.Messages;
using TorroVan.LowLevel;

namespace TorroVan.Services.API
{
    /// <summary>
    /// Utility class that contains all facilities related to user groups.
    /// </summary>
    public class UserGroup
    {
        /// <summary>
        /// Private so the class is never instantiated; all members are static.
        /// </summary>
        private UserGroup () {}

        /// <summary>
        /// Calls API /database/code({database})/usergroup (POST).
        /// </summary>
        public static MCode Create (
            MUserGroupCreateData definition_,
            Connection connection_)
        {
            // Posts the group definition as the body; the reply is read as the new group's MCode.
            return connection_.SendPost<MCode> (
                    "/database/code({database})/usergroup",
                    new string[] { },
                    new IMessage[] { },
                    definition_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/usergroup (GET).
        /// </summary>
        public static MInteger Count (
            MUserGroupSearchCriteria criteria_,
            Connection connection_)
        {
            // Query names and values are paired by position, giving format=count plus the
            // criteria; the reply is one MInteger.
            return connection_.SendGet<MInteger> (
                    "/database/code({database})/usergroup",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "count" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/usergroup (GET).
        /// </summary>
        public static IList<MCode> SearchCode (
            MUserGroupSearchCriteria criteria_,
            Connection connection_)
        {
            // Format "code" returns only the group codes, as a list of MCode.
            return connection_.SendGet<IList<MCode>> (
                    "/database/code({database})/usergroup",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "code" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/usergroup (GET).
        /// </summary>
        public static IList<MUserGroupShortInfo> SearchShortInfo (
            MUserGroupSearchCriteria criteria_,
            Connection connection_)
        {
            // Format "shortinfo" makes the reply a list of MUserGroupShortInfo, so the format and
            // the generic type must change together.
            return connection_.SendGet<IList<MUserGroupShortInfo>> (
                    "/database/code({database})/usergroup",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "shortinfo" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/usergroup (GET).
        /// </summary>
        public static IList<MUserGroupInfo> SearchInfo (
            MUserGroupSearchCriteria criteria_,
            Connection connection_)
        {
            // Format "info" returns full MUserGroupInfo records for the same criteria.
            return connection_.SendGet<IList<MUserGroupInfo>> (
                    "/database/code({database})/usergroup",
                    new string[] { },
                    new IMessage[] { },
                    new string[] { "format", "criteria", },
                    new IMessage[] { new MCode( "info" ), criteria_, }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/usergroup/code({usergroup}) (GET).
        /// </summary>
        public static MUserGroupInfo Load (
            MCode usergroup_,
            Connection connection_)
        {
            // Loads one group by code with empty query arrays, so no format is sent.
            return connection_.SendGet<MUserGroupInfo> (
                    "/database/code({database})/usergroup/code({usergroup})",
                    new string[] { "usergroup", },
                    new IMessage[] { usergroup_, },
                    new string[] { },
                    new IMessage[] { }
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/usergroup/code({usergroup}) (POST).
        /// </summary>
        public static void Update (
            MCode usergroup_,
            MUserGroupUpdateData data_,
            Connection connection_)
        {
            // Update posts to the same path that Load reads; the reply is typed as object and
            // dropped.
            connection_.SendPost<object> (
                    "/database/code({database})/usergroup/code({usergroup})",
                    new string[] { "usergroup", },
                    new IMessage[] { usergroup_, },
                    data_
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/usergroup/code({usergroup})/desactivate (POST).
        /// </summary>
        public static void Desactivate (
            MCode usergroup_,
            Connection connection_)
        {
            // Desactivate and Reactivate post a null body to their segment under the group's path
            // and return nothing.
            connection_.SendPost<object> (
                    "/database/code({database})/usergroup/code({usergroup})/desactivate",
                    new string[] { "usergroup", },
                    new IMessage[] { usergroup_, },
                    null
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/usergroup/code({usergroup})/reactivate (POST).
        /// </summary>
        public static void Reactivate (
            MCode usergroup_,
            Connection connection_)
        {
            connection_.SendPost<object> (
                    "/database/code({database})/usergroup/code({usergroup})/reactivate",
                    new string[] { "usergroup", },
                    new IMessage[] { usergroup_, },
                    null
                );
        }

        /// <summary>
        /// Calls API /database/code({database})/usergroup/code({usergroup}) (DELETE).
        /// </summary>
        public static void Delete (
            MCode usergroup_,
            Connection connection_)
        {
            // DELETE on the group path; SendDelete takes only the path placeholders and no body.
            connection_.SendDelete<object> (
                    "/database/code({database})/usergroup/code({usergroup})",
                    new string[] { "usergroup", },
                    new IMessage[] { usergroup_, }
                );
        }
    }
}
