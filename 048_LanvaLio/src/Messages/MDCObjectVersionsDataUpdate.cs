/*
 * Groups the version part of an object update: data for a version to create, data for a version to
 * update, and the VersionAdded and VersionUpdated codes. It sits in
 * MDCObjectUpdateData.VersionsData, whose copy constructor clones it. This copy constructor in
 * turn clones the create and update data through the copy constructors of
 * MDCObjectVersionCreateData and MDCObjectVersionUpdateData. All four members start null, and
 * nothing sets a default.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDCObjectVersionsDataUpdate : IMessage
    {
        public MDCObjectVersionsDataUpdate()
        {
            this.InitializeSpecificFields();
        }

        public MDCObjectVersionsDataUpdate(MDCObjectVersionsDataUpdate toCopy)
        {
            // Each present member is rebuilt by Activator.CreateInstance on its runtime type,
            // keeping subclasses; a type with no public copy constructor makes this throw
            // MissingMethodException.
            if (toCopy.VersionToCreateData != null)
                this.VersionToCreateData = (MDCObjectVersionCreateData)Activator.CreateInstance(toCopy.VersionToCreateData.GetType(), toCopy.VersionToCreateData);
            else
                this.VersionToCreateData = null;
            if (toCopy.VersionAdded != null)
                this.VersionAdded = (MCode)Activator.CreateInstance(toCopy.VersionAdded.GetType(), toCopy.VersionAdded);
            else
                this.VersionAdded = null;
            if (toCopy.VersionToUpdateData != null)
                this.VersionToUpdateData = (MDCObjectVersionUpdateData)Activator.CreateInstance(toCopy.VersionToUpdateData.GetType(), toCopy.VersionToUpdateData);
            else
                this.VersionToUpdateData = null;
            if (toCopy.VersionUpdated != null)
                this.VersionUpdated = (MCode)Activator.CreateInstance(toCopy.VersionUpdated.GetType(), toCopy.VersionUpdated);
            else
                this.VersionUpdated = null;
        }

        #region public VersionToCreateData {get;set;}
        [JsonProperty(PropertyName = "versionToCreateData")]
        public MDCObjectVersionCreateData VersionToCreateData { get; set; }
        #endregion

        #region public VersionAdded {get;set;}
        [JsonProperty(PropertyName = "versionAdded")]
        public MCode VersionAdded { get; set; }
        #endregion

        #region public VersionToUpdateData {get;set;}
        [JsonProperty(PropertyName = "versionToUpdateData")]
        public MDCObjectVersionUpdateData VersionToUpdateData { get; set; }
        #endregion

        #region public VersionUpdated {get;set;}
        [JsonProperty(PropertyName = "versionUpdated")]
        public MCode VersionUpdated { get; set; }
        #endregion

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Empty, so Initialize leaves any create data, update data or result code that was already
        /// set in place.
        /// </summary>
        private void InitializeSpecificFields()
        {
            
        }
    }
}
