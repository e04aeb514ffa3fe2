/*
 * Manages a collection of settings records under one database through the shared connection. Every
 * operation comes as a blocking call and a task-returning twin that send the identical request.
 * Create, count and search target the collection path. Load, delete and update put an MCode into
 * the code(...) segment of the item path. Count and Search send the same GET with the same
 * criteria and differ only in the format query value, which selects the shape of the reply.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    internal sealed class APSuiteApplicationSettingsService : IAPSuiteApplicationSettingsService
    {
        public APSuiteApplicationSettingsService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        /// <summary>
        /// Create posts the full settings object as the body and gets back an MCode, the value that
        /// Load, Delete and Update later take to address the record.
        /// </summary>
        public MCode Create(MAPSuiteApplicationSettings pSettings)
        {
            return Connection.SendPost<MCode>(@"/database/code({database})/apsuiteapplicationsettings", new string[] {}, new IMessage[] {}, pSettings);
        }

        public Task<MCode> CreateAsync(MAPSuiteApplicationSettings pSettings)
        {
            return Connection.SendPostAsync<MCode>(@"/database/code({database})/apsuiteapplicationsettings", new string[] {}, new IMessage[] {}, pSettings);
        }

        public MInteger Count(MAPSuiteApplicationSettingsSearchCriteria pCriteria)
        {
            // The query names and values are matched by position, so format pairs with count and
            // criteria pairs with pCriteria; reordering one array without the other would mismatch
            // them.
            return Connection.SendGet<MInteger>(@"/database/code({database})/apsuiteapplicationsettings", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"count"), pCriteria});
        }

        public Task<MInteger> CountAsync(MAPSuiteApplicationSettingsSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>(@"/database/code({database})/apsuiteapplicationsettings", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"count"), pCriteria});
        }

        /// <summary>
        /// This is the same request as Count, but format is info, so the reply is read as a list of
        /// settings records instead of a single integer.
        /// </summary>
        public IList<MAPSuiteApplicationSettings> Search(MAPSuiteApplicationSettingsSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MAPSuiteApplicationSettings>>(@"/database/code({database})/apsuiteapplicationsettings", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"info"), pCriteria});
        }

        public Task<IList<MAPSuiteApplicationSettings>> SearchAsync(MAPSuiteApplicationSettingsSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MAPSuiteApplicationSettings>>(@"/database/code({database})/apsuiteapplicationsettings", new string[] {}, new IMessage[] {}, new[] {@"format", @"criteria"}, new IMessage[] {new MCode(@"info"), pCriteria});
        }

        public MAPSuiteApplicationSettings Load(MCode pSettings)
        {
            // The name settings in the names array must match the {settings} placeholder in the
            // path. The {database} placeholder is not among the names passed here, so its value
            // comes from outside this class.
            return Connection.SendGet<MAPSuiteApplicationSettings>(@"/database/code({database})/apsuiteapplicationsettings/code({settings})", new[] {@"settings"}, new IMessage[] {pSettings}, new string[] {}, new IMessage[] {});
        }

        public Task<MAPSuiteApplicationSettings> LoadAsync(MCode pSettings)
        {
            return Connection.SendGetAsync<MAPSuiteApplicationSettings>(@"/database/code({database})/apsuiteapplicationsettings/code({settings})", new[] {@"settings"}, new IMessage[] {pSettings}, new string[] {}, new IMessage[] {});
        }

        public void Delete(MCode pApsuiteapplicationsettings)
        {
            Connection.SendDelete<object>(@"/database/code({database})/apsuiteapplicationsettings/code({apsuiteapplicationsettings})", new[] {@"apsuiteapplicationsettings"}, new IMessage[] {pApsuiteapplicationsettings});
        }

        public Task DeleteAsync(MCode pApsuiteapplicationsettings)
        {
            return Connection.SendDeleteAsync<object>(@"/database/code({database})/apsuiteapplicationsettings/code({apsuiteapplicationsettings})", new[] {@"apsuiteapplicationsettings"}, new IMessage[] {pApsuiteapplicationsettings});
        }

        /// <summary>
        /// Update is a POST to the item path that carries only the data part, unlike Create, which
        /// posts the whole settings object to the collection path.
        /// </summary>
        public void Update(MCode pApsuiteapplicationsettings, MAPSuiteApplicationSettingsData pData)
        {
            Connection.SendPost<object>(@"/database/code({database})/apsuiteapplicationsettings/code({apsuiteapplicationsettings})", new[] {@"apsuiteapplicationsettings"}, new IMessage[] {pApsuiteapplicationsettings}, pData);
        }

        public Task UpdateAsync(MCode pApsuiteapplicationsettings, MAPSuiteApplicationSettingsData pData)
        {
            return Connection.SendPostAsync<object>(@"/database/code({database})/apsuiteapplicationsettings/code({apsuiteapplicationsettings})", new[] {@"apsuiteapplicationsettings"}, new IMessage[] {pApsuiteapplicationsettings}, pData);
        }
    }
}
