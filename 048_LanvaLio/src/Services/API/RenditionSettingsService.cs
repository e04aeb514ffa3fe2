using System.Collections.Generic;
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;
//!!! Do not modify, this code is generated !!!

namespace LanvaLio.Services.API
{
    /// <summary>
    /// <p>This service allows you to manage rendition settings.</p>
    /// <p>A rendition setting describes a rendition that will be generated on assets at ingestion</p>
    /// <p>This service functions in POST mode.</p>
    /// </summary>
    internal sealed class RenditionSettingsService : IRenditionSettingsService
    {
        /// <summary>
        /// The service holds no state besides the connection, so it can be shared by every caller
        /// on that connection.
        /// </summary>
        public RenditionSettingsService(IConnection pConnection)
        {
            this.Connection = pConnection;
        }

        public IConnection Connection { get; }

        /// <summary>
        /// <p>Create a new rendition setting</p>
        /// <p>Use this method to create dynamic rendition settings</p>
        /// </summary>
        public MCode Create(MRenditionSettingsCreateData pRenditionSettings)
        {
            // The server returns the code of the new setting, which Load, Update and Delete then
            // take.
            return Connection.SendPost<MCode>("/database/code({database})/renditionsettings", new string[] {}, new IMessage[] {}, pRenditionSettings);
        }

        /// <summary>
        /// <p>Create a new rendition setting</p>
        /// <p>Use this method to create dynamic rendition settings</p>
        /// </summary>
        public Task<MCode> CreateAsync(MRenditionSettingsCreateData pRenditionSettings)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/renditionsettings", new string[] {}, new IMessage[] {}, pRenditionSettings);
        }
        /// <summary>
        /// <p>Search rendition settings information</p>
        /// <p>A rendition setting describes a rendition that will be available for creation on  original and output assets</p>
        /// </summary>
        public IList<MRenditionSettingsInfo> Search(MRenditionSettingsSearchCriteria pCriteria)
        {
            // Search and Count hit the same route; only the "format" value, "info" here, sets the
            // reply type.
            return Connection.SendGet<IList<MRenditionSettingsInfo>>("/database/code({database})/renditionsettings", new string[] {}, new IMessage[] {}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("info"), pCriteria});
        }

        /// <summary>
        /// <p>Search rendition settings information</p>
        /// <p>A rendition setting describes a rendition that will be available for creation on  original and output assets</p>
        /// </summary>
        public Task<IList<MRenditionSettingsInfo>> SearchAsync(MRenditionSettingsSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MRenditionSettingsInfo>>("/database/code({database})/renditionsettings", new string[] {}, new IMessage[] {}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("info"), pCriteria});
        }
        /// <summary>
        /// Get rendition settings count
        /// </summary>
        public MInteger Count(MRenditionSettingsSearchCriteria pCriteria)
        {
            // The "count" format on the shared route makes the server reply with an integer
            // instead of a list.
            return Connection.SendGet<MInteger>("/database/code({database})/renditionsettings", new string[] {}, new IMessage[] {}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("count"), pCriteria});
        }

        /// <summary>
        /// Get rendition settings count
        /// </summary>
        public Task<MInteger> CountAsync(MRenditionSettingsSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/renditionsettings", new string[] {}, new IMessage[] {}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("count"), pCriteria});
        }
        /// <summary>
        /// <p>Load rendition settings information</p>
        /// <p>A rendition setting describes a rendition that will be available for creation on  original and output assets</p>
        /// </summary>
        public MRenditionSettingsInfo Load(MCode pRenditionsettings)
        {
            // Names and values are matched by position, so "renditionsettings" must stay paired
            // with the code argument.
            return Connection.SendGet<MRenditionSettingsInfo>("/database/code({database})/renditionsettings/code({renditionsettings})", new string[] {"renditionsettings"}, new IMessage[] {pRenditionsettings}, new string[] {}, new IMessage[] {});
        }

        /// <summary>
        /// <p>Load rendition settings information</p>
        /// <p>A rendition setting describes a rendition that will be available for creation on  original and output assets</p>
        /// </summary>
        public Task<MRenditionSettingsInfo> LoadAsync(MCode pRenditionsettings)
        {
            return Connection.SendGetAsync<MRenditionSettingsInfo>("/database/code({database})/renditionsettings/code({renditionsettings})", new string[] {"renditionsettings"}, new IMessage[] {pRenditionsettings}, new string[] {}, new IMessage[] {});
        }
        /// <summary>
        /// Update rendition settings information
        /// </summary>
        public void Update(MCode pRenditionsettings, MRenditionSettingsData pRenditionSettingsData)
        {
            // The update goes as POST to the same route that Load reads with GET and Delete
            // removes, so the HTTP verb alone picks the action.
            Connection.SendPost<object>("/database/code({database})/renditionsettings/code({renditionsettings})", new string[] {"renditionsettings"}, new IMessage[] {pRenditionsettings}, pRenditionSettingsData);
        }

        /// <summary>
        /// Update rendition settings information
        /// </summary>
        public Task UpdateAsync(MCode pRenditionsettings, MRenditionSettingsData pRenditionSettingsData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/renditionsettings/code({renditionsettings})", new string[] {"renditionsettings"}, new IMessage[] {pRenditionsettings}, pRenditionSettingsData);
        }
        /// <summary>
        /// <p>Desactivate rendition settings</p>
        /// <p>The rendition will not be generated at ingestion anymore</p>
        /// </summary>
        public void Desactivate(MCode pRenditionsettings)
        {
            // The action is named by the route's last segment, so no body is sent.
            Connection.SendPost<object>("/database/code({database})/renditionsettings/code({renditionsettings})/desactivate", new string[] {"renditionsettings"}, new IMessage[] {pRenditionsettings}, null);
        }

        /// <summary>
        /// <p>Desactivate rendition settings</p>
        /// <p>The rendition will not be generated at ingestion anymore</p>
        /// </summary>
        public Task DesactivateAsync(MCode pRenditionsettings)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/renditionsettings/code({renditionsettings})/desactivate", new string[] {"renditionsettings"}, new IMessage[] {pRenditionsettings}, null);
        }
        /// <summary>
        /// <p>Reactivate rendition settings</p>
        /// <p>The rendition will be generated at ingestion anymore</p>
        /// </summary>
        public void Reactivate(MCode pRenditionsettings)
        {
            // This reverses Desactivate, and the body stays null like it does there.
            Connection.SendPost<object>("/database/code({database})/renditionsettings/code({renditionsettings})/reactivate", new string[] {"renditionsettings"}, new IMessage[] {pRenditionsettings}, null);
        }

        /// <summary>
        /// <p>Reactivate rendition settings</p>
        /// <p>The rendition will be generated at ingestion anymore</p>
        /// </summary>
        public Task ReactivateAsync(MCode pRenditionsettings)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/renditionsettings/code({renditionsettings})/reactivate", new string[] {"renditionsettings"}, new IMessage[] {pRenditionsettings}, null);
        }
        /// <summary>
        /// <p>Delete rendition settings</p>
        /// <p>You can not delete a system rendition setting. And you can delete a rendition setting if it is use by a published feature</p>
        /// </summary>
        public void Delete(MCode pRenditionsettings)
        {
            // Delete calls send no body, so the route and code are the whole request.
            Connection.SendDelete<object>("/database/code({database})/renditionsettings/code({renditionsettings})", new string[] {"renditionsettings"}, new IMessage[] {pRenditionsettings});
        }

        /// <summary>
        /// <p>Delete rendition settings</p>
        /// <p>You can not delete a system rendition setting. And you can delete a rendition setting if it is use by a published feature</p>
        /// </summary>
        public Task DeleteAsync(MCode pRenditionsettings)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/renditionsettings/code({renditionsettings})", new string[] {"renditionsettings"}, new IMessage[] {pRenditionsettings});
        }
    }
}
