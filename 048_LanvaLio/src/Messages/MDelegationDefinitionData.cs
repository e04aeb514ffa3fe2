/*
 * Defines a delegation: localized labels and descriptions, an optional supervising user and group,
 * lists of operator and substitute users and groups, and the Isself flag. It is the base of
 * MDelegationDefinitionCreateData and, through it, of MDelegationDefinitionInfo, whose copy
 * constructors and Initialize overrides reach this class first. The copy constructor gives the
 * copy new lists holding the same elements, so the MCode and label objects are shared, while the
 * two supervisor codes are cloned.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDelegationDefinitionData : IMessage
    {
        public MDelegationDefinitionData()
        {
            this.InitializeSpecificFields();
        }

        public MDelegationDefinitionData(MDelegationDefinitionData toCopy)
        {
            // new List<T>(source) throws ArgumentNullException on a null source, so all six lists
            // of the object being copied must be non-null; the property initializers keep them
            // non-null unless a caller assigns null.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            // The supervisor codes are cloned through Activator.CreateInstance on their runtime
            // type, unlike the list elements, which are shared with the source.
            if (toCopy.SupervisorUser != null)
                this.SupervisorUser = (MCode)Activator.CreateInstance(toCopy.SupervisorUser.GetType(), toCopy.SupervisorUser);
            else
                this.SupervisorUser = null;
            if (toCopy.SupervisorGroup != null)
                this.SupervisorGroup = (MCode)Activator.CreateInstance(toCopy.SupervisorGroup.GetType(), toCopy.SupervisorGroup);
            else
                this.SupervisorGroup = null;
            this.OperatorUsers = new List<MCode>(toCopy.OperatorUsers);
            this.OperatorGroups = new List<MCode>(toCopy.OperatorGroups);
            this.SubstituteUsers = new List<MCode>(toCopy.SubstituteUsers);
            this.SubstituteGroups = new List<MCode>(toCopy.SubstituteGroups);
            this.Isself = toCopy.Isself;
        }

        #region public Labels {get;set;}
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();
        #endregion

        #region public Descriptions {get;set;}
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();
        #endregion

        #region public SupervisorUser {get;set;}
        [JsonProperty(PropertyName = "supervisorUser")]
        public MCode SupervisorUser { get; set; }
        #endregion

        #region public SupervisorGroup {get;set;}
        [JsonProperty(PropertyName = "supervisorGroup")]
        public MCode SupervisorGroup { get; set; }
        #endregion

        #region public OperatorUsers {get;set;}
        [JsonProperty(PropertyName = "operatorUsers")]
        public IList<MCode> OperatorUsers { get; set; } = new List<MCode>();
        #endregion

        #region public OperatorGroups {get;set;}
        [JsonProperty(PropertyName = "operatorGroups")]
        public IList<MCode> OperatorGroups { get; set; } = new List<MCode>();
        #endregion

        #region public SubstituteUsers {get;set;}
        [JsonProperty(PropertyName = "substituteUsers")]
        public IList<MCode> SubstituteUsers { get; set; } = new List<MCode>();
        #endregion

        #region public SubstituteGroups {get;set;}
        [JsonProperty(PropertyName = "substituteGroups")]
        public IList<MCode> SubstituteGroups { get; set; } = new List<MCode>();
        #endregion

        #region public Isself {get;set;}
        [JsonProperty(PropertyName = "isself")]
        public bool Isself { get; set; }
        #endregion

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Resets only Isself; on Initialize the labels, descriptions, supervisors and member lists
        /// keep their contents.
        /// </summary>
        private void InitializeSpecificFields()
        {
            this.Isself = false;
        }
    }
}
