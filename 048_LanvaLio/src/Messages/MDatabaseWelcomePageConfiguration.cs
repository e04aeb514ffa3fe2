namespace LanvaLio.Messages
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Representation of DatabaseWelcomePageConfiguration message.
    /// </summary>
    [Serializable]
    public class MDatabaseWelcomePageConfiguration : IMessage
    {
        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseWelcomePageConfiguration"/> class.
        /// </summary>
        public MDatabaseWelcomePageConfiguration()
        {
            // All flags default to false. The three panel configurations stay null until they are
            // set.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MDatabaseWelcomePageConfiguration"/> class as a copy of an existing one.
        /// </summary>
        public MDatabaseWelcomePageConfiguration(MDatabaseWelcomePageConfiguration toCopy)
        {
            // A null toCopy throws NullReferenceException.
            FilterPanelsOnUpdateRight = toCopy.FilterPanelsOnUpdateRight;
            HideMainDocumentTreePanel = toCopy.HideMainDocumentTreePanel;
            HideSearchesPanel = toCopy.HideSearchesPanel;
            // Each panel configuration is copied through its runtime type, so a subclass stays a
            // subclass and the copy is not shared with the source. The type needs a constructor
            // taking an instance of itself. A null value stays null.
            SearchesPanelConfiguration = toCopy.SearchesPanelConfiguration != null ? (MDatabaseWelcomePageSearchesConfiguration)Activator.CreateInstance(toCopy.SearchesPanelConfiguration.GetType(), new object[] { toCopy.SearchesPanelConfiguration }) : null;
            HideTasksPanel = toCopy.HideTasksPanel;
            // Same copying rule as the searches panel.
            TasksPanelConfiguration = toCopy.TasksPanelConfiguration != null ? (MDatabaseWelcomePageTasksConfiguration)Activator.CreateInstance(toCopy.TasksPanelConfiguration.GetType(), new object[] { toCopy.TasksPanelConfiguration }) : null;
            HideMyWorkspacePanel = toCopy.HideMyWorkspacePanel;
            // Same copying rule as the searches panel.
            MyWorkspacePanelConfiguration = toCopy.MyWorkspacePanelConfiguration != null ? (MDatabaseWelcomePageMyWorkspaceConfiguration)Activator.CreateInstance(toCopy.MyWorkspacePanelConfiguration.GetType(), new object[] { toCopy.MyWorkspacePanelConfiguration }) : null;
            HideConfigurationPanel = toCopy.HideConfigurationPanel;
            HideMonitoringPanel = toCopy.HideMonitoringPanel;
            HideSecurityPanel = toCopy.HideSecurityPanel;
            HideUserInterfacePanel = toCopy.HideUserInterfacePanel;
            HideAccordionAdmin = toCopy.HideAccordionAdmin;
            HideAccordionPersonalData = toCopy.HideAccordionPersonalData;
        }

        /// <summary>
        /// Gets or sets the FilterPanelsOnUpdateRight
        /// </summary>
        [JsonProperty(PropertyName = "filterPanelsOnUpdateRight")]
        public bool FilterPanelsOnUpdateRight { get; set; }

        /// <summary>
        /// Gets or sets the HideMainDocumentTreePanel
        /// </summary>
        [JsonProperty(PropertyName = "hideMainDocumentTreePanel")]
        public bool HideMainDocumentTreePanel { get; set; }

        /// <summary>
        /// Gets or sets the HideSearchesPanel
        /// </summary>
        [JsonProperty(PropertyName = "hideSearchesPanel")]
        public bool HideSearchesPanel { get; set; }

        /// <summary>
        /// Gets or sets the SearchesPanelConfiguration
        /// </summary>
        [JsonProperty(PropertyName = "searchesPanelConfiguration")]
        public MDatabaseWelcomePageSearchesConfiguration SearchesPanelConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the HideTasksPanel
        /// </summary>
        [JsonProperty(PropertyName = "hideTasksPanel")]
        public bool HideTasksPanel { get; set; }

        /// <summary>
        /// Gets or sets the TasksPanelConfiguration
        /// </summary>
        [JsonProperty(PropertyName = "tasksPanelConfiguration")]
        public MDatabaseWelcomePageTasksConfiguration TasksPanelConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the HideMyWorkspacePanel
        /// </summary>
        [JsonProperty(PropertyName = "hideMyWorkspacePanel")]
        public bool HideMyWorkspacePanel { get; set; }

        /// <summary>
        /// Gets or sets the MyWorkspacePanelConfiguration
        /// </summary>
        [JsonProperty(PropertyName = "myWorkspacePanelConfiguration")]
        public MDatabaseWelcomePageMyWorkspaceConfiguration MyWorkspacePanelConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the HideConfigurationPanel
        /// </summary>
        [JsonProperty(PropertyName = "hideConfigurationPanel")]
        public bool HideConfigurationPanel { get; set; }

        /// <summary>
        /// Gets or sets the HideMonitoringPanel
        /// </summary>
        [JsonProperty(PropertyName = "hideMonitoringPanel")]
        public bool HideMonitoringPanel { get; set; }

        /// <summary>
        /// Gets or sets the HideSecurityPanel
        /// </summary>
        [JsonProperty(PropertyName = "hideSecurityPanel")]
        public bool HideSecurityPanel { get; set; }

        /// <summary>
        /// Gets or sets the HideUserInterfacePanel
        /// </summary>
        [JsonProperty(PropertyName = "hideUserInterfacePanel")]
        public bool HideUserInterfacePanel { get; set; }

        /// <summary>
        /// Gets or sets the HideAccordionAdmin
        /// </summary>
        [JsonProperty(PropertyName = "hideAccordionAdmin")]
        public bool HideAccordionAdmin { get; set; }

        /// <summary>
        /// Gets or sets the HideAccordionPersonalData
        /// </summary>
        [JsonProperty(PropertyName = "hideAccordionPersonalData")]
        public bool HideAccordionPersonalData { get; set; }

        /// <summary>
        /// Initializes the <see cref="MDatabaseWelcomePageConfiguration"/>.
        /// </summary>
        public virtual void Initialize()
        {
            // Resets only the bool flags. The panel configuration objects are left as they are.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes specific fields of the message to default values.
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Every panel and accordion starts visible, with no filtering.
            FilterPanelsOnUpdateRight = false;
            HideMainDocumentTreePanel = false;
            HideSearchesPanel = false;
            HideTasksPanel = false;
            HideMyWorkspacePanel = false;
            HideConfigurationPanel = false;
            HideMonitoringPanel = false;
            HideSecurityPanel = false;
            HideUserInterfacePanel = false;
            HideAccordionAdmin = false;
            HideAccordionPersonalData = false;
        }
    }
}
