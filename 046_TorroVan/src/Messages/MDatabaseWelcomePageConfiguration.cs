using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// defines the configuration of the welcome page
   /// </summary>
   [Serializable]
   public class MDatabaseWelcomePageConfiguration : IMessage
   {
      /// <summary>
      /// when True, defines whether to filter non Update Right panel element
      /// </summary>
      [JsonProperty(PropertyName = "filterPanelsOnUpdateRight")]
      public bool FilterPanelsOnUpdateRight;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the main directory tree panel
      /// </summary>
      [JsonProperty(PropertyName = "hideMainDocumentTreePanel")]
      public bool HideMainDocumentTreePanel;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the searches panel
      /// </summary>
      [JsonProperty(PropertyName = "hideSearchesPanel")]
      public bool HideSearchesPanel;
      
      /// <summary>
      /// defines the configuration of the searches panel
      /// </summary>
      [JsonProperty(PropertyName = "searchesPanelConfiguration")]
      public MDatabaseWelcomePageSearchesConfiguration SearchesPanelConfiguration;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the pick up panel
      /// </summary>
      [JsonProperty(PropertyName = "hideTasksPanel")]
      public bool HideTasksPanel;
      
      /// <summary>
      /// defines the configuration of the pick up panel
      /// </summary>
      [JsonProperty(PropertyName = "tasksPanelConfiguration")]
      public MDatabaseWelcomePageTasksConfiguration TasksPanelConfiguration;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the private work space panel
      /// </summary>
      [JsonProperty(PropertyName = "hideMyWorkspacePanel")]
      public bool HideMyWorkspacePanel;
      
      /// <summary>
      /// defines the configuration of the work space panel
      /// </summary>
      [JsonProperty(PropertyName = "myWorkspacePanelConfiguration")]
      public MDatabaseWelcomePageMyWorkspaceConfiguration MyWorkspacePanelConfiguration;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the configuration panel
      /// </summary>
      [JsonProperty(PropertyName = "hideConfigurationPanel")]
      public bool HideConfigurationPanel;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the database monitoring panel
      /// </summary>
      [JsonProperty(PropertyName = "hideMonitoringPanel")]
      public bool HideMonitoringPanel;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the security panel
      /// </summary>
      [JsonProperty(PropertyName = "hideSecurityPanel")]
      public bool HideSecurityPanel;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the user interface panel
      /// </summary>
      [JsonProperty(PropertyName = "hideUserInterfacePanel")]
      public bool HideUserInterfacePanel;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the administrator accordion
      /// </summary>
      [JsonProperty(PropertyName = "hideAccordionAdmin")]
      public bool HideAccordionAdmin;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) the personal data accordion
      /// </summary>
      [JsonProperty(PropertyName = "hideAccordionPersonalData")]
      public bool HideAccordionPersonalData;      
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseWelcomePageConfiguration()
      {
        // Every flag defaults to false, so all panels show. The three nested panel configurations
        // stay null until set.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseWelcomePageConfiguration(MDatabaseWelcomePageConfiguration toCopy)
      {
         this.FilterPanelsOnUpdateRight = toCopy.FilterPanelsOnUpdateRight;
         this.HideMainDocumentTreePanel = toCopy.HideMainDocumentTreePanel;
         this.HideSearchesPanel = toCopy.HideSearchesPanel;
         // Each nested configuration is copied through its runtime type, so subclasses are kept.
         // That type needs a public constructor taking one instance of itself, or
         // Activator.CreateInstance throws. A null source stays null.
         this.SearchesPanelConfiguration = toCopy.SearchesPanelConfiguration != null ? (MDatabaseWelcomePageSearchesConfiguration) Activator.CreateInstance(toCopy.SearchesPanelConfiguration.GetType(), toCopy.SearchesPanelConfiguration) : null;
         this.HideTasksPanel = toCopy.HideTasksPanel;
         // The same deep-copy rule applies as for the searches panel configuration.
         this.TasksPanelConfiguration = toCopy.TasksPanelConfiguration != null ? (MDatabaseWelcomePageTasksConfiguration) Activator.CreateInstance(toCopy.TasksPanelConfiguration.GetType(), toCopy.TasksPanelConfiguration) : null;
         this.HideMyWorkspacePanel = toCopy.HideMyWorkspacePanel;
         // The same deep-copy rule applies as for the searches panel configuration.
         this.MyWorkspacePanelConfiguration = toCopy.MyWorkspacePanelConfiguration != null ? (MDatabaseWelcomePageMyWorkspaceConfiguration) Activator.CreateInstance(toCopy.MyWorkspacePanelConfiguration.GetType(), toCopy.MyWorkspacePanelConfiguration) : null;
         this.HideConfigurationPanel = toCopy.HideConfigurationPanel;
         this.HideMonitoringPanel = toCopy.HideMonitoringPanel;
         this.HideSecurityPanel = toCopy.HideSecurityPanel;
         this.HideUserInterfacePanel = toCopy.HideUserInterfacePanel;
         this.HideAccordionAdmin = toCopy.HideAccordionAdmin;
         this.HideAccordionPersonalData = toCopy.HideAccordionPersonalData;
      }

      /// <summary>
      /// To Implement in subclass if C# is not the main language
      /// </summary>
      public virtual void Initialize()
      {
        InitializeSpecificFields();
      }

      ///<summary>
      /// initialize a paremeter
      ///</summary>
      private void InitializeSpecificFields()
      {
        // Only the bool flags are reset here. Calling Initialize on an existing instance leaves
        // its nested panel configurations unchanged.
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
}//namespace TorroVan.Messages
