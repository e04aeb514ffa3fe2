/*
 * Base data for a document version: its type, an optional language and two optional flags, with
 * VersionType defaulting to Major. MDCObjectVersionCreateData and MDCObjectVersionInfo derive from
 * it, and their constructors and Initialize overrides apply this class's defaults first. The copy
 * constructor copies all four values directly, since they are enums or nullable values.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDCObjectVersionData : IMessage
    {
        public MDCObjectVersionData()
        {
            this.InitializeSpecificFields();
        }

        public MDCObjectVersionData(MDCObjectVersionData toCopy)
        {
            this.VersionType = toCopy.VersionType;
            this.Language = toCopy.Language;
            this.Vo = toCopy.Vo;
            this.WorkInProgress = toCopy.WorkInProgress;
        }

        #region public VersionType {get;set;}
        [JsonProperty(PropertyName = "versionType")]
        public EDCObjectVersionType VersionType { get; set; }
        #endregion

        #region public Language {get;set;}
        [JsonProperty(PropertyName = "language")]
        public ELanguage? Language { get; set; }
        #endregion

        #region public Vo {get;set;}
        [JsonProperty(PropertyName = "vo")]
        public bool? Vo { get; set; }
        #endregion

        #region public WorkInProgress {get;set;}
        [JsonProperty(PropertyName = "workInProgress")]
        public bool? WorkInProgress { get; set; }
        #endregion

        /// <summary>
        /// Virtual and the root of the reset chain for the derived version types; it sets only
        /// VersionType and keeps Language, Vo and WorkInProgress as they were.
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            this.VersionType = EDCObjectVersionType.Major;
        }
    }
}
