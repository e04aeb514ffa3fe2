using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// defines the configuration of the pickup panel on the welcome page
   /// </summary>
   [Serializable]
   public class MDatabaseWelcomePageTasksConfiguration : IMessage
   {
      /// <summary>
      /// defines whether to hide (True) or not (False) basket entry for documents the user has light operator on
      /// </summary>
      [JsonProperty(PropertyName = "hideBasketIfNotOperator")]
      public bool HideBasketIfNotOperator;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) basket entry for documents the user has light supervisor on
      /// </summary>
      [JsonProperty(PropertyName = "hideBasketIfNotSupervisor")]
      public bool HideBasketIfNotSupervisor;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) basket entry for documents the user has light creator on
      /// </summary>
      [JsonProperty(PropertyName = "hideBasketIfNotCreator")]
      public bool HideBasketIfNotCreator;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) to-do basket entry for documents the user has light creator on
      /// </summary>
      [JsonProperty(PropertyName = "hideBaksetToDo")]
      public bool HideBaksetToDo;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) supervised basket entry for documents the user has light supervisor on
      /// </summary>
      [JsonProperty(PropertyName = "hideBaksetSupervised")]
      public bool HideBaksetSupervised;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) asked basket entry for documents the user has light creator on
      /// </summary>
      [JsonProperty(PropertyName = "hideBaksetAsked")]
      public bool HideBaksetAsked;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) workflow panel that the user has not really operator on a current step
      /// </summary>
      [JsonProperty(PropertyName = "hideWorkflowIfNotOperator")]
      public bool HideWorkflowIfNotOperator;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) workflow panel that the user has not really supervisor on a current step
      /// </summary>
      [JsonProperty(PropertyName = "hideWorkflowIfNotSupervisor")]
      public bool HideWorkflowIfNotSupervisor;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) workflow panel that the user has not really initiator of the workflow instance
      /// </summary>
      [JsonProperty(PropertyName = "hideWorkflowIfNotCreator")]
      public bool HideWorkflowIfNotCreator;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) process entry for current documents and activities
      /// </summary>
      [JsonProperty(PropertyName = "hideWorkflowProcess")]
      public bool HideWorkflowProcess;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) supervised basket entry for current documents and activities
      /// </summary>
      [JsonProperty(PropertyName = "hideWorkflowSupervised")]
      public bool HideWorkflowSupervised;
      
      /// <summary>
      /// defines whether to hide (True) or not (False) started basket entry for documents and activities the user has creator on
      /// </summary>
      [JsonProperty(PropertyName = "hideWorkflowStarted")]
      public bool HideWorkflowStarted;      
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseWelcomePageTasksConfiguration()
      {
        // All twelve flags default to false, so every basket and workflow entry shows.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseWelcomePageTasksConfiguration(MDatabaseWelcomePageTasksConfiguration toCopy)
      {
         // This constructor is the one that MDatabaseWelcomePageConfiguration reaches through
         // Activator.CreateInstance. Its signature must stay a single parameter of this type.
         this.HideBasketIfNotOperator = toCopy.HideBasketIfNotOperator;
         this.HideBasketIfNotSupervisor = toCopy.HideBasketIfNotSupervisor;
         this.HideBasketIfNotCreator = toCopy.HideBasketIfNotCreator;
         // The field names spelled "Baksets" match their JSON names. Renaming either one would
         // break existing JSON.
         this.HideBaksetToDo = toCopy.HideBaksetToDo;
         this.HideBaksetSupervised = toCopy.HideBaksetSupervised;
         this.HideBaksetAsked = toCopy.HideBaksetAsked;
         this.HideWorkflowIfNotOperator = toCopy.HideWorkflowIfNotOperator;
         this.HideWorkflowIfNotSupervisor = toCopy.HideWorkflowIfNotSupervisor;
         this.HideWorkflowIfNotCreator = toCopy.HideWorkflowIfNotCreator;
         this.HideWorkflowProcess = toCopy.HideWorkflowProcess;
         this.HideWorkflowSupervised = toCopy.HideWorkflowSupervised;
         this.HideWorkflowStarted = toCopy.HideWorkflowStarted;
      }

      /// <summary>
      /// To Implement in subclass if C# is not the main language
      /// </summary>
      public virtual void Initialize()
      {
        InitializeSpecificFields();
      }

      ///<summary>
      /// initialize a parameter
      ///</summary>
      private void InitializeSpecificFields()
      {
        // Calling Initialize again resets every entry to shown.
        HideBasketIfNotOperator = false;
                HideBasketIfNotSupervisor = false;
                HideBasketIfNotCreator = false;
                HideBaksetToDo = false;
                HideBaksetSupervised = false;
                HideBaksetAsked = false;
                HideWorkflowIfNotOperator = false;
                HideWorkflowIfNotSupervisor = false;
                HideWorkflowIfNotCreator = false;
                HideWorkflowProcess = false;
                HideWorkflowSupervised = false;
                HideWorkflowStarted = false;
      }
	
   }
}//namespace TorroVan.Messages
