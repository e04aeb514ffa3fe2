/*
 * Exposes the authority-list routes as static methods that pass route templates, path values and
 * bodies to a Connection. Create POSTs the data and returns the new list's code, which then
 * addresses loading, full and partial updates, entry changes, deactivation, reactivation and
 * deletion. Search and Count share one GET route with the same criteria and differ only in the
 * format query value.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services
{
    namespace API
    {
        public class AuthorityList
        {
            /// <summary>
            /// The private constructor stops instances from being created, so only the static
            /// members are used.
            /// </summary>
            private AuthorityList() { }

            public static MCode Create( MAuthorityListCreateData authorityList_, Connection connection_ )
            {
                return connection_.SendPost<MCode>( "/database/code({database})/authoritylist", new string[0], new IMessage[0], authorityList_ );
            }

            public static MInteger Count( MAuthorityListSearchCriteria criteria_, Connection connection_ )
            {
                // The format value "count" makes this route return one MInteger, while Search
                // sends "info" on the same route, so one criteria object can give both a page of
                // rows and their total.
                return connection_.SendGet<MInteger>( "/database/code({database})/authoritylist", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "count" ), criteria_ } );
            }

            public static IList<MAuthorityListInfo> Search( MAuthorityListSearchCriteria criteria_, Connection connection_ )
            {
                return connection_.SendGet<IList<MAuthorityListInfo>>( "/database/code({database})/authoritylist", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "info" ), criteria_ } );
            }

            public static MAuthorityListInfo Load(MCode authoritylist_, Connection connection_)
            {
                return connection_.SendGet<MAuthorityListInfo>( "/database/code({database})/authoritylist/code({authoritylist})", new string[] { "authoritylist" }, new IMessage[] { authoritylist_ }, new string[0], new IMessage[0] );
            }

            public static void Update(MCode authoritylist_, MAuthorityListData data_, Connection connection_)
            {
                // A full update is sent with POST to the list's own route, not PUT, and
                // PartialUpdate posts to a /partialupdate sub-route with only a partial data
                // object.
                connection_.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})", new string[] { "authoritylist" }, new IMessage[] { authoritylist_ }, data_);
            }

            public static void PartialUpdate(MCode authoritylist_, MAuthorityListPartialUpdateData partialData_, Connection connection_)
            {
                connection_.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})/partialupdate", new string[] { "authoritylist" }, new IMessage[] { authoritylist_ }, partialData_);
            }

            public static MCode AddEntry(MCode authoritylist_, MAuthorityListEntryData alentry_, Connection connection_)
            {
                // The new entry's code returned here is the second path value that UpdateEntry and
                // DeleteEntry take beside the list code.
                return connection_.SendPost<MCode>("/database/code({database})/authoritylist/code({authoritylist})/entry", new string[] { "authoritylist" }, new IMessage[] { authoritylist_ }, alentry_);
            }

            public static void UpdateEntry(MCode authoritylist_, MCode alentry_, MAuthorityListEntryData data_, Connection connection_)
            {
                // Two placeholders are named here, authoritylist then alentry, in the same order
                // as in the route, with the values given in that order too.
                connection_.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})/entry/code({alentry})", new string[] { "authoritylist", "alentry" }, new IMessage[] { authoritylist_, alentry_ }, data_);
            }

            public static void DeleteEntry(MCode authoritylist_, MCode alentry_, Connection connection_)
            {
                connection_.SendDelete<object>("/database/code({database})/authoritylist/code({authoritylist})/entry/code({alentry})", new string[] { "authoritylist", "alentry" }, new IMessage[] { authoritylist_, alentry_ });
            }

            public static void Desactivate(MCode authoritylist_, Connection connection_)
            {
                // The body is null: the action lies in the /desactivate path segment alone, and
                // Reactivate works the same way with /reactivate.
                connection_.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})/desactivate", new string[] { "authoritylist" }, new IMessage[] { authoritylist_ }, null);
            }

            public static void Reactivate(MCode authoritylist_, Connection connection_)
            {
                connection_.SendPost<object>("/database/code({database})/authoritylist/code({authoritylist})/reactivate", new string[] { "authoritylist" }, new IMessage[] { authoritylist_ }, null);
            }

            public static void Delete(MCode authoritylist_, Connection connection_)
            {
                connection_.SendDelete<object>("/database/code({database})/authoritylist/code({authoritylist})", new string[] { "authoritylist" }, new IMessage[] { authoritylist_ });
            }
        }
    }
}
