/*
 * Wraps the server's chart-profile routes as static calls on a Connection. Create posts the
 * creation data and returns the new profile's code, which Load, Update and Delete then place in
 * the route. Search and Count hit the same GET route with the same criteria, and the format query
 * value picks info rows or an MInteger total.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;
using TorroVan.Types;

namespace TorroVan.Services
{
    namespace API
    {
        public class ChartProfile
        {
            /// <summary>
            /// The private constructor stops instances from being created, so only the static
            /// members are used.
            /// </summary>
            private ChartProfile() { }

            public static MCode Create( MChartProfileCreateData ChartProfile_, Connection connection_ )
            {
                return connection_.SendPost<MCode>( "/database/code({database})/chartprofile", new string[0], new IMessage[0], ChartProfile_ );
            }

            public static IList<MChartProfileInfo> Search( MChartProfileSearchCriteria criteria_, Connection connection_ )
            {
                return connection_.SendGet<IList<MChartProfileInfo>>( "/database/code({database})/chartprofile", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "info" ), criteria_ } );
            }

            public static MInteger Count( MChartProfileSearchCriteria criteria_, Connection connection_ )
            {
                // Differs from Search only in the "count" format value, so one criteria object
                // serves both a list and its total.
                return connection_.SendGet<MInteger>( "/database/code({database})/chartprofile", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "count" ), criteria_ } );
            }

            public static MChartProfileInfo Load(MCode chartprofile_, Connection connection_)
            {
                return connection_.SendGet<MChartProfileInfo>( "/database/code({database})/chartprofile/code({chartprofile})", new string[] { "chartprofile" }, new IMessage[] { chartprofile_ }, new string[0], new IMessage[0] );
            }

            public static void Update(MCode chartprofile_, MChartProfileUpdateData ChartProfileData_, Connection connection_)
            {
                // Updates go by POST to the profile's own route, carrying update data separate
                // from the creation data type.
                connection_.SendPost<object>("/database/code({database})/chartprofile/code({chartprofile})", new string[] { "chartprofile" }, new IMessage[] { chartprofile_ }, ChartProfileData_);
            }

            public static void Delete(MCode chartprofile_, Connection connection_)
            {
                connection_.SendDelete<object>("/database/code({database})/chartprofile/code({chartprofile})", new string[] { "chartprofile" }, new IMessage[] { chartprofile_ });
            }
        }
    }
}
