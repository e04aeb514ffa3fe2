using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Proprietary implementation of <see cref="IChartProfileService"/>
    /// </summary>
    internal sealed class ChartProfileProprietaryService : IChartProfileService
    {
        /// <summary>
        /// Constructor of <see cref="ChartProfileProprietaryService"/>
        /// </summary>
        /// <param name="pConnection">Connection exclusively used by this service</param>
        public ChartProfileProprietaryService(ConnectionWeb pConnection)
        {
            // Chart profile routes are all scoped to the database that this connection resolves.
            Connection = pConnection;
        }

        /// <summary>
        /// Connection exclusively used by this service
        /// </summary>
        public ConnectionWeb Connection { get; }

        #region IChartProfileService Members

        /// <summary>
        /// Create a chart profile
        /// </summary>
        /// <param name="pChartProfile">Data of chart profile to create</param>
        /// <returns>Chart profile created</returns>
        public MCode Create(MChartProfileCreateData pChartProfile)
        {
            // Creation posts to the collection route and returns the new code rather than the full
            // profile.
            return Connection.SendPost<MCode>("/database/code({database})/chartprofile", new string[0], new IMessage[0], pChartProfile);
        }

        /// <summary>
        /// Search chart profiles by criteria
        /// </summary>
        /// <param name="pCriteria">Criteria of chart profiles to search</param>
        /// <returns>Chart profiles found</returns>
        public IList<MChartProfileInfo> Search(MChartProfileSearchCriteria pCriteria)
        {
            // The format code "info" selects the list form of the response on the shared
            // collection route.
            return Connection.SendGet<IList<MChartProfileInfo>>("/database/code({database})/chartprofile", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Count chart profiles by criteria
        /// </summary>
        /// <param name="pCriteria">Criteria of chart profiles to count</param>
        /// <returns>Count result</returns>
        public MInteger Count(MChartProfileSearchCriteria pCriteria)
        {
            // The format code "count" on the same route returns a single integer instead of a
            // list.
            return Connection.SendGet<MInteger>("/database/code({database})/chartprofile", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Load chart profile by his code
        /// </summary>
        /// <param name="pChartprofile">Code of chart profile to load</param>
        /// <returns>Chart profile found</returns>
        public MChartProfileInfo Load(MCode pChartprofile)
        {
            // The code is bound to "{chartprofile}" by the matching name at the same index.
            return Connection.SendGet<MChartProfileInfo>("/database/code({database})/chartprofile/code({chartprofile})", new[] { "chartprofile" }, new IMessage[] { pChartprofile }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Update a chart profile
        /// </summary>
        /// <param name="pChartprofile">Code of chart profile to update</param>
        /// <param name="pChartProfileData">Data of chart profile to update</param>
        public void Update(MCode pChartprofile, MChartProfileUpdateData pChartProfileData)
        {
            // An update is a POST with a body to the item route, and the returned object is
            // discarded.
            Connection.SendPost<object>("/database/code({database})/chartprofile/code({chartprofile})", new[] { "chartprofile" }, new IMessage[] { pChartprofile }, pChartProfileData);
        }

        /// <summary>
        /// Delete a chart profile
        /// </summary>
        /// <param name="pChartprofile">Code of chart profile to delete</param>
        public void Delete(MCode pChartprofile)
        {
            // A DELETE on the same item route that Load and Update use.
            Connection.SendDelete<object>("/database/code({database})/chartprofile/code({chartprofile})", new[] { "chartprofile" }, new IMessage[] { pChartprofile });
        }
        #endregion
    }
}
