/*
 * Holds the settings shared by workflow graph messages: form definition, uniqueness rule,
 * event-log and preservation options, labels, object types and the code lists for creators,
 * operators and supervisors with their groups. The default constructor and Initialize apply the
 * same defaults to five settings, and the copy constructor copies every member, rebuilding the
 * form definition, duration and default operator through their runtime types' copy constructors.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable()]
    public class MWFGraphBaseData : IMessage
    {
        [JsonProperty(PropertyName = "formDefinition")]
        public MWFFormDefinition FormDefinition;

        /// <summary>
        /// Expected to hold one of the UNIQUEFOROBJECT_ constants; it is a plain string, so nothing
        /// here checks that.
        /// </summary>
        [JsonProperty(PropertyName = "uniqueForObject")]
        public String UniqueForObject;

        [JsonProperty(PropertyName = "objectMandatory")]
        public bool ObjectMandatory;

        [JsonProperty(PropertyName = "saveEventLog")]
        public bool SaveEventLog;

        [JsonProperty(PropertyName = "preservationDuration")]
        public MDuration PreservationDuration;

        [JsonProperty(PropertyName = "defaultOperator")]
        public MCode DefaultOperator;

        [JsonProperty(PropertyName = "supervisorAllowDelete")]
        public bool SupervisorAllowDelete;

        [JsonProperty(PropertyName = "supervisorAllowForceDelete")]
        public bool SupervisorAllowForceDelete;

        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        [JsonProperty(PropertyName = "objectTypes")]
        public IList<MCode> ObjectTypes = new List<MCode>();

        [JsonProperty(PropertyName = "creators")]
        public IList<MCode> Creators = new List<MCode>();

        [JsonProperty(PropertyName = "creatorGroups")]
        public IList<MCode> CreatorGroups = new List<MCode>();

        [JsonProperty(PropertyName = "operators")]
        public IList<MCode> Operators = new List<MCode>();

        [JsonProperty(PropertyName = "operatorGroups")]
        public IList<MCode> OperatorGroups = new List<MCode>();

        [JsonProperty(PropertyName = "supervisors")]
        public IList<MCode> Supervisors = new List<MCode>();

        [JsonProperty(PropertyName = "supervisorGroups")]
        public IList<MCode> SupervisorGroups = new List<MCode>();

		public MWFGraphBaseData() : base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// ALL_UNIQUEFOROBJECT lists all three values in declaration order.
		/// </summary>
		public static readonly String UNIQUEFOROBJECT_ALWAYS 	= "A";
		public static readonly String UNIQUEFOROBJECT_ACTIVE 	= "C";
		public static readonly String UNIQUEFOROBJECT_UNIQUE 	= "U";

		public static readonly String[] ALL_UNIQUEFOROBJECT = {
			UNIQUEFOROBJECT_ALWAYS,
			UNIQUEFOROBJECT_ACTIVE,
			UNIQUEFOROBJECT_UNIQUE
		};

		/// <summary>
		/// Does not run InitializeSpecificFields, so every value, including the booleans and
		/// UniqueForObject, comes from the source, and a null UniqueForObject stays null. All nine
		/// lists become new lists of shared elements; a null list in the source makes new
		/// List&lt;T&gt; throw ArgumentNullException.
		/// </summary>
		public MWFGraphBaseData(MWFGraphBaseData toCopy) 
		{
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			FormDefinition = toCopy.FormDefinition != null ? (MWFFormDefinition)Activator.CreateInstance(toCopy.FormDefinition.GetType(), toCopy.FormDefinition) : null;
			ObjectTypes = new List<MCode>(toCopy.ObjectTypes);
			UniqueForObject = toCopy.UniqueForObject;
			ObjectMandatory = toCopy.ObjectMandatory;
			SaveEventLog = toCopy.SaveEventLog;
			PreservationDuration = toCopy.PreservationDuration != null ? (MDuration)Activator.CreateInstance(toCopy.PreservationDuration.GetType(), toCopy.PreservationDuration) : null;
			Creators = new List<MCode>(toCopy.Creators);
			CreatorGroups = new List<MCode>(toCopy.CreatorGroups);
			DefaultOperator = toCopy.DefaultOperator != null ? (MCode)Activator.CreateInstance(toCopy.DefaultOperator.GetType(), toCopy.DefaultOperator) : null;
			Operators = new List<MCode>(toCopy.Operators);
			OperatorGroups = new List<MCode>(toCopy.OperatorGroups);
			Supervisors = new List<MCode>(toCopy.Supervisors);
			SupervisorGroups = new List<MCode>(toCopy.SupervisorGroups);
			SupervisorAllowDelete = toCopy.SupervisorAllowDelete;
			SupervisorAllowForceDelete = toCopy.SupervisorAllowForceDelete;
		}

		/// <summary>
		/// MWFGraphData overrides this and calls it first; it resets only the five defaulted
		/// settings and leaves the lists, FormDefinition, PreservationDuration and DefaultOperator
		/// untouched.
		/// </summary>
		public virtual void Initialize() 
		{
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// New graph data defaults to UNIQUEFOROBJECT_ALWAYS with event logging on, and with the
		/// object requirement and both supervisor delete rights off.
		/// </summary>
		private void InitializeSpecificFields()
		{
			UniqueForObject = UNIQUEFOROBJECT_ALWAYS;
			ObjectMandatory = false;
			SaveEventLog = true;
			SupervisorAllowDelete = false;
			SupervisorAllowForceDelete = false;
		}
		

    }
}
