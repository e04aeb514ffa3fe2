/*
 * Manages rendition settings records of the current database, with one Connection request per
 * call. Create returns the new record's MCode, and every item call puts such a code into the
 * code({renditionsettings}) path segment. Search and Count send the same criteria to the
 * collection path with format "info" or "count". Deactivation and reactivation are bodiless POSTs
 * to action subpaths, distinct from Delete, which sends DELETE to the item path itself.
 */
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
    public class RenditionSettings
    {
        /// <summary>
        /// Private, so the class is never instantiated and only its static calls are used.
        /// </summary>
        private RenditionSettings()
        {
        }

        public static MCode Create(MRenditionSettingsCreateData renditionSettings_, Connection connection_)
        {
            return connection_.SendPost<MCode>("/database/code({database})/renditionsettings", new string[0], new IMessage[0], renditionSettings_);
        }

        public static IList<MRenditionSettingsInfo> Search(MRenditionSettingsSearchCriteria criteria_, Connection connection_)
        {
            // format=info returns the IList of MRenditionSettingsInfo; Count sends the same
            // criteria with format=count and gets an MInteger.
            return connection_.SendGet<IList<MRenditionSettingsInfo>>("/database/code({database})/renditionsettings", new string[0], new IMessage[0], new []{"format", "criteria"}, new IMessage[]{new MCode("info"), criteria_});
        }

        public static MInteger Count(MRenditionSettingsSearchCriteria criteria_, Connection connection_)
        {
            return connection_.SendGet<MInteger>("/database/code({database})/renditionsettings", new string[0], new IMessage[0], new []{"format", "criteria"}, new IMessage[]{new MCode("count"), criteria_});
        }

        public static MRenditionSettingsInfo Load(MCode renditionsettings_, Connection connection_)
        {
            return connection_.SendGet<MRenditionSettingsInfo>("/database/code({database})/renditionsettings/code({renditionsettings})", new []{"renditionsettings"}, new IMessage[]{renditionsettings_}, new string[0], new IMessage[0]);
        }

        public static void Update(MCode renditionsettings_, MRenditionSettingsData renditionSettingsData_, Connection connection_)
        {
            // Update posts the new data to the item path itself rather than to an action subpath.
            connection_.SendPost<object>("/database/code({database})/renditionsettings/code({renditionsettings})", new []{"renditionsettings"}, new IMessage[]{renditionsettings_}, renditionSettingsData_);
        }

        public static void Desactivate(MCode renditionsettings_, Connection connection_)
        {
            // A null body is sent; the action is chosen by the trailing path segment only.
            connection_.SendPost<object>("/database/code({database})/renditionsettings/code({renditionsettings})/desactivate", new []{"renditionsettings"}, new IMessage[]{renditionsettings_}, null);
        }

        public static void Reactivate(MCode renditionsettings_, Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/renditionsettings/code({renditionsettings})/reactivate", new []{"renditionsettings"}, new IMessage[]{renditionsettings_}, null);
        }

        public static void Delete(MCode renditionsettings_, Connection connection_)
        {
            connection_.SendDelete<object>("/database/code({database})/renditionsettings/code({renditionsettings})", new []{"renditionsettings"}, new IMessage[]{renditionsettings_});
        }
    
    }
}
