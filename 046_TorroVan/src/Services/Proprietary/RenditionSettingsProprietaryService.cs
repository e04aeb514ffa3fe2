using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// IRenditionSettings implementation
    /// </summary>
    internal sealed class RenditionSettingsProprietaryService : IRenditionSettingsService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pConnection">HTTP connection</param>
        public RenditionSettingsProprietaryService(ConnectionWeb pConnection)
        {
            // All rendition settings calls are scoped to this connection's database.
            Connection = pConnection;
        }

        /// <summary>
        /// HTTP connection
        /// </summary>
        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Saves a rendition setting
        /// </summary>
        /// <param name="pRenditionSettings">Rendition setting to save</param>
        /// <returns>Returns created rendition settings' unique identifier</returns>
        public MCode Create(MRenditionSettingsCreateData pRenditionSettings)
        {
            // The created settings' identifier is returned directly from the POST.
            return Connection.SendPost<MCode>("/database/code({database})/renditionsettings", new string[0], new IMessage[0], pRenditionSettings);
        }

        /// <summary>
        /// Loads a rendition setting
        /// </summary>
        /// <param name="pCriteria">Rendition settings search criteria</param>
        /// <returns>Returns every rendition setting that matches the given set of search conditions</returns>
        public IList<MRenditionSettingsInfo> Search(MRenditionSettingsSearchCriteria pCriteria)
        {
            // The "info" format returns full items. Count uses the same route and criteria key
            // with "count".
            return Connection.SendGet<IList<MRenditionSettingsInfo>>("/database/code({database})/renditionsettings", new string[0], new IMessage[0], new string[2] { "format", "criteria" }, new IMessage[2] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Counts number of rendition settings that match the given set of search conditions
        /// </summary>
        /// <param name="pCriteria">Rendition settings search criteria</param>
        /// <returns>Returns number of rendition settings that match the given search conditions</returns>
        public MInteger Count(MRenditionSettingsSearchCriteria pCriteria)
        {
            // Keep the criteria key "criteria" the same as in Search, or the two calls would
            // filter differently.
            return Connection.SendGet<MInteger>("/database/code({database})/renditionsettings", new string[0], new IMessage[0], new string[2] { "format", "criteria" }, new IMessage[2] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Loads a rendition setting
        /// </summary>
        /// <param name="pRenditionsettings">Rendition setting identifier</param>
        /// <returns>Returns the requested rendition setting information</returns>
        public MRenditionSettingsInfo Load(MCode pRenditionsettings)
        {
            // The identifier goes into "{renditionsettings}". There is no query.
            return Connection.SendGet<MRenditionSettingsInfo>("/database/code({database})/renditionsettings/code({renditionsettings})", new string[1] { "renditionsettings" }, new IMessage[1] { pRenditionsettings }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Updates an existing rendition setting
        /// </summary>
        /// <param name="pRenditionsettings">Rendition setting identifier</param>
        /// <param name="pRenditionSettingsData">Rendition setting data</param>
        public void Update(MCode pRenditionsettings, MRenditionSettingsData pRenditionSettingsData)
        {
            // The update body type differs from the create type. Both are sent as POST, to the
            // item path here and to the collection path in Create.
            Connection.SendPost<object>("/database/code({database})/renditionsettings/code({renditionsettings})", new string[1] { "renditionsettings" }, new IMessage[1] { pRenditionsettings }, pRenditionSettingsData);
        }

        /// <summary>
        /// Deactivates an existing rendition setting
        /// </summary>
        /// <param name="pRenditionsettings">Rendition setting identifier</param>
        public void Desactivate(MCode pRenditionsettings)
        {
            // The path suffix is spelled "desactivate", and it must match the server route as
            // written. The body is null.
            Connection.SendPost<object>("/database/code({database})/renditionsettings/code({renditionsettings})/desactivate", new string[1] { "renditionsettings" }, new IMessage[1] { pRenditionsettings }, null);
        }

        /// <summary>
        /// Reactivates an existing rendition setting
        /// </summary>
        /// <param name="pRenditionsettings">Rendition setting identifier</param>
        public void Reactivate(MCode pRenditionsettings)
        {
            // This reverses Desactivate through a "/reactivate" suffix on the same item path.
            Connection.SendPost<object>("/database/code({database})/renditionsettings/code({renditionsettings})/reactivate", new string[1] { "renditionsettings" }, new IMessage[1] { pRenditionsettings }, null);
        }

        /// <summary>
        /// Deletes a rendition setting
        /// </summary>
        /// <param name="pRenditionsettings">Rendition settings identifier</param>
        public void Delete(MCode pRenditionsettings)
        {
            // Delete targets the same item path as Load and Update, using DELETE.
            Connection.SendDelete<object>("/database/code({database})/renditionsettings/code({renditionsettings})", new string[1] { "renditionsettings" }, new IMessage[1] { pRenditionsettings });
        }
    }
}
