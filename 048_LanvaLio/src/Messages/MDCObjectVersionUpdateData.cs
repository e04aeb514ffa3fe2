/*
 * Describes changes to an existing version: the code of the version to update, an optional
 * work-in-progress flag, new binary content, rendition options and a barcode switch. It stands on
 * its own rather than deriving from MDCObjectVersionData, and GenerateBarcode defaults to false in
 * both construction and Initialize. The copy constructor copies the flags by value and clones the
 * version code, content and rendition options through their runtime types.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDCObjectVersionUpdateData : IMessage
    {
        public MDCObjectVersionUpdateData()
        {
            this.InitializeSpecificFields();
        }

        public MDCObjectVersionUpdateData(MDCObjectVersionUpdateData toCopy)
        {
            // Activator.CreateInstance needs the runtime type of each present member to offer a
            // public constructor taking that type; null members are copied as null.
            if (toCopy.VersionToUpdate != null)
                this.VersionToUpdate = (MCode)Activator.CreateInstance(toCopy.VersionToUpdate.GetType(), toCopy.VersionToUpdate);
            else
                this.VersionToUpdate = null;
            this.WorkInProgress = toCopy.WorkInProgress;
            this.GenerateBarcode = toCopy.GenerateBarcode;
            if (toCopy.Data != null)
                this.Data = (MBinaryContentCreateData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data);
            else
                this.Data = null;
            if (toCopy.RenditionOptions != null)
                this.RenditionOptions = (MRenditionOptions)Activator.CreateInstance(toCopy.RenditionOptions.GetType(), toCopy.RenditionOptions);
            else
                this.RenditionOptions = null;
        }

        #region public VersionToUpdate {get;set;}
        [JsonProperty(PropertyName = "versionToUpdate")]
        public MCode VersionToUpdate { get; set; }
        #endregion

        #region public WorkInProgress {get;set;}
        /// <summary>
        /// Nullable, unlike GenerateBarcode, so it can be left null as well as set to true or
        /// false.
        /// </summary>
        [JsonProperty(PropertyName = "workInProgress")]
        public bool? WorkInProgress { get; set; }
        #endregion

        #region public GenerateBarcode {get;set;}
        [JsonProperty(PropertyName = "generateBarcode")]
        public bool GenerateBarcode { get; set; }
        #endregion

        #region public Data {get;set;}
        [JsonProperty(PropertyName = "data")]
        public MBinaryContentCreateData Data { get; set; }
        #endregion

        #region public RenditionOptions {get;set;}
        [JsonProperty(PropertyName = "renditionOptions")]
        public MRenditionOptions RenditionOptions { get; set; }
        #endregion

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            this.GenerateBarcode = false;
        }
    }
}
