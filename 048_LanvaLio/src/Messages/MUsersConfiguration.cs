/*
 * Holds the user-related configuration: welcome-email and email-forcing switches, scripting
 * options, panel modes, page and recent-document sizes, an index model code, enhanced-security
 * settings and chart-hiding switches. New and reinitialized objects get the defaults in
 * InitializeSpecificFields. Scripting, IndexModel and EnhancedSecurityOptions get no default and
 * start null. The copy constructor copies the value fields directly and rebuilds the three object
 * fields through their runtime types, without applying the defaults.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUsersConfiguration : IMessage
    {
        #region Constructors

        public MUsersConfiguration() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// toCopy must not be null. Because the initializer is not called, the copy keeps the
        /// source's values, including a PageSize or RecentDocumentsSize that differs from 20 and
        /// 50.
        /// </summary>
        public MUsersConfiguration(MUsersConfiguration toCopy)
        {
            SendCreationWelcomeEmail = toCopy.SendCreationWelcomeEmail;
            ForceUserEmail = toCopy.ForceUserEmail;
            // For a plain MUserScriptingOptions this calls its copy constructor, so the path and
            // all twelve flags are copied into a separate object. A null Scripting stays null.
            Scripting = toCopy.Scripting != null ? (MUserScriptingOptions)Activator.CreateInstance(toCopy.Scripting.GetType(), toCopy.Scripting) : default;
            LeftPanelMode = toCopy.LeftPanelMode;
            SearchPanelMode = toCopy.SearchPanelMode;
            // The sizes are plain ints copied without range checks; zero or negative values pass
            // through unchanged.
            PageSize = toCopy.PageSize;
            RecentDocumentsSize = toCopy.RecentDocumentsSize;
            IndexModel = toCopy.IndexModel != null ? (MCode)Activator.CreateInstance(toCopy.IndexModel.GetType(), toCopy.IndexModel) : default;
            EnhancedSecurity = toCopy.EnhancedSecurity;
            // Rebuilt through the constructor of its runtime type that takes the source object; a
            // null options object stays null even when EnhancedSecurity is true.
            EnhancedSecurityOptions = toCopy.EnhancedSecurityOptions != null ? (MUsersEnhancedSecurityConfiguration)Activator.CreateInstance(toCopy.EnhancedSecurityOptions.GetType(), toCopy.EnhancedSecurityOptions) : default;
            HideBasketChart = toCopy.HideBasketChart;
            HideWorkflowChart = toCopy.HideWorkflowChart;
        }

        #endregion Constructors

        #region MUsersConfiguration Properties

        /// <summary>
        /// Send creation welcome email
        /// </summary>
        [JsonProperty(PropertyName = "sendCreationWelcomeEmail")] public bool SendCreationWelcomeEmail
        { get; set; }

        /// <summary>
        /// Force user email
        /// </summary>
        [JsonProperty(PropertyName = "forceUserEmail")] public bool ForceUserEmail
        { get; set; }

        /// <summary>
        /// Scripting
        /// </summary>
        [JsonProperty(PropertyName = "scripting")] public MUserScriptingOptions Scripting
        { get; set; }

        /// <summary>
        /// Left panel mode
        /// </summary>
        [JsonProperty(PropertyName = "leftPanelMode")] public ELeftPanelMode LeftPanelMode
        { get; set; }

        /// <summary>
        /// Search panel mode
        /// </summary>
        [JsonProperty(PropertyName = "searchPanelMode")] public ESearchPanelMode SearchPanelMode
        { get; set; }

        /// <summary>
        /// Page size
        /// </summary>
        [JsonProperty(PropertyName = "pageSize")] public int PageSize
        { get; set; }

        /// <summary>
        /// RecentDocumentsSize
        /// </summary>
        [JsonProperty(PropertyName = "recentDocumentsSize")] public int RecentDocumentsSize
        { get; set; }

        /// <summary>
        /// Index model
        /// </summary>
        [JsonProperty(PropertyName = "indexModel")] public MCode IndexModel
        { get; set; }

        /// <summary>
        /// Enhanced Security
        /// </summary>
        [JsonProperty(PropertyName = "enhancedSecurity")] public bool EnhancedSecurity
        { get; set; }

        /// <summary>
        /// Configuration related to user password security
        /// </summary>
        [JsonProperty(PropertyName = "enhancedSecurityOptions")] public MUsersEnhancedSecurityConfiguration EnhancedSecurityOptions
        { get; set; }

        /// <summary>
        /// Determines whether or not to hide the basket chart
        /// </summary>
        [JsonProperty(PropertyName = "hideBasketChart")] public bool HideBasketChart
        { get; set; }

        /// <summary>
        /// Determines whether or not to hide the workflow chart
        /// </summary>
        [JsonProperty(PropertyName = "hideWorkflowChart")] public bool HideWorkflowChart
        { get; set; }

        #endregion MUsersConfiguration Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public virtual void Initialize()
        {
            // Resets the switches, modes and sizes. Scripting, IndexModel and
            // EnhancedSecurityOptions keep their current objects.
            InitializeSpecificFields();
        }

        #endregion IMessage Members

        #region Specific fields initializer

        private void InitializeSpecificFields()
        {
            // The welcome email is the only switch that defaults to true; every other bool here
            // starts false.
            SendCreationWelcomeEmail = true;
            ForceUserEmail = false;
            LeftPanelMode = ELeftPanelMode.StateOpen;
            SearchPanelMode = ESearchPanelMode.StateOpen;
            // Default sizes: 20 per page and 50 recent documents. Nothing in this class enforces a
            // range on them.
            PageSize = 20;
            RecentDocumentsSize = 50;
            EnhancedSecurity = false;
            HideBasketChart = false;
            HideWorkflowChart = false;
        }

        #endregion Specific fields initializer
    }
}
