/*
 * Describes an existing version as returned data: its code, version number string, creation date,
 * creator and binary content, plus lists of renditions, child versions and signatures. Unlike the
 * other copy constructors in these messages, this one clones the list elements too. Because
 * Versions holds MDCObjectVersionInfo items, copying an instance copies its whole nested version
 * tree. Defaults come only from MDCObjectVersionData, which sets VersionType to Major.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDCObjectVersionInfo : MDCObjectVersionData
    {
        public MDCObjectVersionInfo()
        {
            this.InitializeSpecificFields();
        }

        public MDCObjectVersionInfo(MDCObjectVersionInfo toCopy)
            :base(toCopy)
        {
            // Reference members are cloned through their runtime type's copy constructor, so
            // subclasses of MCode or MBinaryContentInfo are kept; a null member stays null.
            if (toCopy.Code != null)
                this.Code = (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            else
                this.Code = null;
            this.VersionNumber = toCopy.VersionNumber;
            // CreationDate is a non-nullable DateTime, so an unset value is copied as
            // default(DateTime) rather than null.
            this.CreationDate = toCopy.CreationDate;
            if (toCopy.Creator != null)
                this.Creator = (MCode)Activator.CreateInstance(toCopy.Creator.GetType(), toCopy.Creator);
            else
                this.Creator = null;
            if (toCopy.BinaryInfo != null)
                this.BinaryInfo = (MBinaryContentInfo)Activator.CreateInstance(toCopy.BinaryInfo.GetType(), toCopy.BinaryInfo);
            else
                this.BinaryInfo = null;
            // These lists are new and their elements are cloned through their runtime types.
            // A null list in the source stays null.
            this.Renditions = toCopy.Renditions?.Select(r => (MDCObjectRenditionInfo)Activator.CreateInstance(r.GetType(), r)).ToList();
            // Each child version goes through this same constructor, so the copy recurses once per
            // nesting level; the versions must form a tree without cycles for the copy to end.
            this.Versions = toCopy.Versions?.Select(v => (MDCObjectVersionInfo)Activator.CreateInstance(v.GetType(), v)).ToList();
            this.Signatures = toCopy.Signatures?.Select(s => (MSignatureInfo)Activator.CreateInstance(s.GetType(), s)).ToList();
        }

        #region public Renditions {get;set;}
        /// <summary>
        /// Starts as an empty list, so a new instance has no null lists, but the copy constructor
        /// sets it to null when the source's list is null.
        /// </summary>
        [JsonProperty(PropertyName = "renditions")]
        public IList<MDCObjectRenditionInfo> Renditions { get; set; } = new List<MDCObjectRenditionInfo>();
        #endregion

        #region public Versions {get;set;}
        [JsonProperty(PropertyName = "versions")]
        public IList<MDCObjectVersionInfo> Versions { get; set; } = new List<MDCObjectVersionInfo>();
        #endregion

        #region public Signatures {get;set;}
        [JsonProperty(PropertyName = "signatures")]
        public IList<MSignatureInfo> Signatures { get; set; } = new List<MSignatureInfo>();
        #endregion

        #region public Code {get;set;}
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
        #endregion

        #region public VersionNumber {get;set;}
        [JsonProperty(PropertyName = "versionNumber")]
        public string VersionNumber { get; set; }
        #endregion

        #region public CreationDate {get;set;}
        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate { get; set; }
        #endregion

        #region public Creator {get;set;}
        [JsonProperty(PropertyName = "creator")]
        public MCode Creator { get; set; }
        #endregion

        #region public BinaryInfo {get;set;}
        [JsonProperty(PropertyName = "binaryInfo")]
        public MBinaryContentInfo BinaryInfo { get; set; }
        #endregion

        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
