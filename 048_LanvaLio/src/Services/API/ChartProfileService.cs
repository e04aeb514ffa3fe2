/*
 * Wraps chart-profile REST calls over an injected connection, turning each operation into one
 * request against either the collection route or the item route that holds a profile code. Every
 * method has a blocking form and a Task form that send the same route and arguments. Create posts
 * to the collection, while Search and Count both send a GET to it. Load, Update and Delete address
 * a single profile by passing its code as the chartprofile path value.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

using LanvaLio.Connection;
using LanvaLio.Messages;



namespace LanvaLio.Services.API
{
    internal sealed class ChartProfileService : IChartProfileService
    {
        /// <summary>
        /// The connection is kept as given and every request below goes through it; no null check
        /// is made here, so a null connection fails only at the first call.
        /// </summary>
        public ChartProfileService(IConnection pConnection)
        {
            Connection = pConnection;
        }


        public IConnection Connection { get; }


        /// <summary>
        /// Posts the create data to the collection route with empty path name and value arrays,
        /// since only the {database} placeholder appears there, and returns the MCode the
        /// connection decodes from the reply.
        /// </summary>
        public MCode Create(MChartProfileCreateData pChartProfile)
        {
            return Connection.SendPost<MCode>("/database/code({database})/chartprofile", new string[0], new IMessage[0], pChartProfile);
        }


        public Task<MCode> CreateAsync(MChartProfileCreateData pChartProfile)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/chartprofile", new string[0], new IMessage[0], pChartProfile);
        }



        /// <summary>
        /// Search and Count hit the same route and send the same criteria; only the "format" query
        /// value differs, "info" here for a list of profile infos versus "count" for a single
        /// integer.
        /// </summary>
        public IList<MChartProfileInfo> Search(MChartProfileSearchCriteria pCriteria)
        {
            // Query names and values are paired by position, so "format" takes new MCode("info")
            // and "criteria" takes pCriteria; reordering one array without the other would swap
            // them.
            return Connection.SendGet<IList<MChartProfileInfo>>(
                   "/database/code({database})/chartprofile", new string[0], new IMessage[0],
                   new string[] { "format", "criteria" },
                   new IMessage[] { new MCode("info"), pCriteria });
        }


        public Task<IList<MChartProfileInfo>> SearchAsync(MChartProfileSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MChartProfileInfo>>(
                   "/database/code({database})/chartprofile", new string[0], new IMessage[0],
                   new string[] { "format", "criteria" },
                   new IMessage[] { new MCode("info"), pCriteria });
        }


        /// <summary>
        /// With the same criteria, Count returns an MInteger for the matching profiles, while
        /// Search returns the profile infos themselves.
        /// </summary>
        public MInteger Count(MChartProfileSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>(
                   "/database/code({database})/chartprofile", new string[0], new IMessage[0],
                   new string[] { "format", "criteria" },
                   new IMessage[] { new MCode("count"), pCriteria });
        }


        public Task<MInteger> CountAsync(MChartProfileSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>(
                   "/database/code({database})/chartprofile", new string[0], new IMessage[0],
                   new string[] { "format", "criteria" },
                   new IMessage[] { new MCode("count"), pCriteria });
        }



        /// <summary>
        /// The "chartprofile" name pairs with pChartprofile to fill {chartprofile} in the route; no
        /// query values are sent, so this returns the one profile that code addresses.
        /// </summary>
        public MChartProfileInfo Load(MCode pChartprofile)
        {
            return Connection.SendGet<MChartProfileInfo>(
                   "/database/code({database})/chartprofile/code({chartprofile})",
                   new string[] { "chartprofile" }, new IMessage[] { pChartprofile },
                   new string[0], new IMessage[0]);
        }


        public Task<MChartProfileInfo> LoadAsync(MCode pChartprofile)
        {
            return Connection.SendGetAsync<MChartProfileInfo>(
                   "/database/code({database})/chartprofile/code({chartprofile})",
                   new string[] { "chartprofile" }, new IMessage[] { pChartprofile },
                   new string[0], new IMessage[0]);
        }



        /// <summary>
        /// Uses POST on the item route, not PUT, and types the reply as object, which this blocking
        /// form discards.
        /// </summary>
        public void Update(MCode pChartprofile, MChartProfileUpdateData pChartProfileData)
        {
            Connection.SendPost<object>("/database/code({database})/chartprofile/code({chartprofile})",
                                        new string[] { "chartprofile" },
                                        new IMessage[] { pChartprofile }, pChartProfileData);
        }


        public Task UpdateAsync(MCode pChartprofile, MChartProfileUpdateData pChartProfileData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/chartprofile/code({chartprofile})",
                                                    new string[] { "chartprofile" },
                                                    new IMessage[] { pChartprofile }, pChartProfileData);
        }



        /// <summary>
        /// Deletes the profile addressed by its code; the reply is typed as object and not
        /// returned.
        /// </summary>
        public void Delete(MCode pChartprofile)
        {
            Connection.SendDelete<object>("/database/code({database})/chartprofile/code({chartprofile})",
                                          new string[] { "chartprofile" },
                                          new IMessage[] { pChartprofile });
        }

        /// <summary>
        /// Returns the connection's task directly, typed as plain Task, so callers await completion
        /// but get no reply value.
        /// </summary>
        public Task DeleteAsync(MCode pChartprofile)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/chartprofile/code({chartprofile})",
                                                      new string[] { "chartprofile" },
                                                      new IMessage[] { pChartprofile });
        }
    }
}
