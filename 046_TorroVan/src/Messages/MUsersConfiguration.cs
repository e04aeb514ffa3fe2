/*
 * Holds settings that apply to users as a JSON message. These cover the welcome email and email
 * requirement switches, script hook options, panel display modes, page and recent-document sizes,
 * an index model code, enhanced security settings and chart visibility. Default construction fills
 * the plain fields through InitializeSpecificFields, while the three nested objects start as null.
 * The copy constructor copies the plain values and rebuilds each non-null nested object through
 * the copy constructor of its runtime type.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MUsersConfiguration : IMessage
    {
        public MUsersConfiguration()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// No InitializeSpecificFields call is needed, because every field is overwritten from the
        /// source, including the nested Scripting, IndexModel and EnhancedSecurityOptions.
        /// </summary>
        public MUsersConfiguration (MUsersConfiguration toCopy)
        {
            SendCreationWelcomeEmail = toCopy.SendCreationWelcomeEmail;
            ForceUserEmail = toCopy.ForceUserEmail;
            // Passing the source to Activator requires MUserScriptingOptions, or the subclass
            // actually stored, to have a constructor taking that type; MUserScriptingOptions
            // declares one.
            Scripting = toCopy.Scripting != null ? (MUserScriptingOptions) (Activator.CreateInstance(toCopy.Scripting.GetType(), new object[] {toCopy.Scripting})) : null;
            LeftPanelMode = toCopy.LeftPanelMode;
            SearchPanelMode = toCopy.SearchPanelMode;
            PageSize = toCopy.PageSize;
            RecentDocumentsSize = toCopy.RecentDocumentsSize;
            IndexModel = toCopy.IndexModel != null ? (MCode) (Activator.CreateInstance(toCopy.IndexModel.GetType(), new object[] {toCopy.IndexModel})) : null;
            EnhancedSecurity = toCopy.EnhancedSecurity;
            EnhancedSecurityOptions = toCopy.EnhancedSecurityOptions != null ? (MUsersEnhancedSecurityConfiguration) (Activator.CreateInstance(toCopy.EnhancedSecurityOptions.GetType(), new object[] {toCopy.EnhancedSecurityOptions})) : null;
            HideBasketChart = toCopy.HideBasketChart;
            HideWorkflowChart = toCopy.HideWorkflowChart;
        }

        /// <summary>
        /// Codes for LeftPanelMode, all with the LP_ prefix. OPEN is the default chosen in
        /// InitializeSpecificFields.
        /// </summary>
        public static readonly string LEFTPANELMODE_STATE_OPEN = "LP_OPEN";
        public static readonly string LEFTPANELMODE_STATE_CLOSED = "LP_CLOSED";
        public static readonly string LEFTPANELMODE_STATE_SAVE = "LP_SAVE";

        public static readonly string[] ALL_LEFTPANELMODE =
            new string[]
            {
                LEFTPANELMODE_STATE_OPEN,
                LEFTPANELMODE_STATE_CLOSED,
                LEFTPANELMODE_STATE_SAVE,
            };

        /// <summary>
        /// Codes for SearchPanelMode, all with the SP_ prefix. The closed-after-search value is the
        /// string "SP_CLOSE_AFTER_SEARCH", although its field name says CLOSED.
        /// </summary>
        public static readonly string SEARCHPANELMODE_STATE_OPEN = "SP_OPEN";
        public static readonly string SEARCHPANELMODE_STATE_CLOSED = "SP_CLOSED";
        public static readonly string SEARCHPANELMODE_STATE_CLOSED_AFTER_SEARCH = "SP_CLOSE_AFTER_SEARCH";
        public static readonly string SEARCHPANELMODE_STATE_SAVE = "SP_SAVE";

        public static readonly string[] ALL_SEARCHPANELMODE =
            new string[]
            {
                SEARCHPANELMODE_STATE_OPEN,
                SEARCHPANELMODE_STATE_CLOSED,
                SEARCHPANELMODE_STATE_CLOSED_AFTER_SEARCH,
                SEARCHPANELMODE_STATE_SAVE,
            };

        [JsonProperty(PropertyName="sendCreationWelcomeEmail")]
        public bool SendCreationWelcomeEmail;

        [JsonProperty(PropertyName="forceUserEmail")]
        public bool ForceUserEmail;

        [JsonProperty(PropertyName="scripting")]
        public MUserScriptingOptions Scripting;

        [JsonProperty(PropertyName="leftPanelMode")]
        public string LeftPanelMode;

        [JsonProperty(PropertyName="searchPanelMode")]
        public string SearchPanelMode;

        /// <summary>
        /// Defaults to 20 through InitializeSpecificFields. This class does not limit its range,
        /// and the same applies to RecentDocumentsSize.
        /// </summary>
        [JsonProperty(PropertyName="pageSize")]
        public int PageSize;

        [JsonProperty(PropertyName="recentDocumentsSize")]
        public int RecentDocumentsSize;

        [JsonProperty(PropertyName="indexModel")]
        public MCode IndexModel;

        [JsonProperty(PropertyName="enhancedSecurity")]
        public bool EnhancedSecurity;

        /// <summary>
        /// Null by default. EnhancedSecurity is a separate switch, so this object may be present
        /// while the switch is false, or the reverse.
        /// </summary>
        [JsonProperty(PropertyName="enhancedSecurityOptions")]
        public MUsersEnhancedSecurityConfiguration EnhancedSecurityOptions;

        [JsonProperty(PropertyName="hideBasketChart")]
        public bool HideBasketChart;

        [JsonProperty(PropertyName="hideWorkflowChart")]
        public bool HideWorkflowChart;

        /// <summary>
        /// Resets the plain fields to their defaults. The three nested objects keep their current
        /// values.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// For example, a new instance has SendCreationWelcomeEmail set to true, the panels at
        /// "LP_OPEN" and "SP_OPEN", PageSize 20, RecentDocumentsSize 50, and every other switch
        /// false.
        /// </summary>
        private void InitializeSpecificFields()
        {
            SendCreationWelcomeEmail = true;
            ForceUserEmail = false;
            LeftPanelMode = LEFTPANELMODE_STATE_OPEN;
            SearchPanelMode = SEARCHPANELMODE_STATE_OPEN;
            PageSize = 20;
            RecentDocumentsSize = 50;
            EnhancedSecurity = false;
            HideBasketChart = false;
            HideWorkflowChart = false;
        }
    }
}
