/*
 * Describes a version to create, extending MDCObjectVersionData's type, language and flags with a
 * parent version, binary content, rendition, cut and merge options, a template code and a barcode
 * switch. Construction first runs the base constructor, which sets the version type to Major, and
 * then sets GenerateBarcode to false; Initialize repeats the same two steps in that order. The
 * copy constructor copies the base fields and the barcode flag, and it clones each present nested
 * object through its runtime type's copy constructor.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDCObjectVersionCreateData : MDCObjectVersionData
    {
        public MDCObjectVersionCreateData()
        {
            this.InitializeSpecificFields();
        }

        public MDCObjectVersionCreateData(MDCObjectVersionCreateData toCopy)
            :base(toCopy)
        {
            // A null source member yields a null member in the copy; a present one must have a
            // public constructor taking its own type, or Activator.CreateInstance throws
            // MissingMethodException.
            if (toCopy.ParentVersion != null)
                this.ParentVersion = (MCode)Activator.CreateInstance(toCopy.ParentVersion.GetType(), toCopy.ParentVersion);
            else
                this.ParentVersion = null;
            this.GenerateBarcode = toCopy.GenerateBarcode;
            if (toCopy.Data != null)
                this.Data = (MBinaryContentCreateData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data);
            else
                this.Data = null;
            if (toCopy.RenditionOptions != null)
                this.RenditionOptions = (MRenditionOptions)Activator.CreateInstance(toCopy.RenditionOptions.GetType(), toCopy.RenditionOptions);
            else
                this.RenditionOptions = null;
            if (toCopy.CutOptions != null)
                this.CutOptions = (MDCObjectCutOptions)Activator.CreateInstance(toCopy.CutOptions.GetType(), toCopy.CutOptions);
            else
                this.CutOptions = null;
            if (toCopy.MergeOptions != null)
                this.MergeOptions = (MDCObjectMergeOptions)Activator.CreateInstance(toCopy.MergeOptions.GetType(), toCopy.MergeOptions);
            else
                this.MergeOptions = null;
            if (toCopy.TemplateCode != null)
                this.TemplateCode = (MCode)Activator.CreateInstance(toCopy.TemplateCode.GetType(), toCopy.TemplateCode);
            else
                this.TemplateCode = null;
        }

        #region public ParentVersion {get;set;}
        [JsonProperty(PropertyName = "parentVersion")]
        public MCode ParentVersion { get; set; }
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

        #region public CutOptions {get;set;}
        [JsonProperty(PropertyName = "cutOptions")]
        public MDCObjectCutOptions CutOptions { get; set; }
        #endregion

        #region public MergeOptions {get;set;}
        [JsonProperty(PropertyName = "mergeOptions")]
        public MDCObjectMergeOptions MergeOptions { get; set; }
        #endregion

        #region public TemplateCode {get;set;}
        [JsonProperty(PropertyName = "templateCode")]
        public MCode TemplateCode { get; set; }
        #endregion

        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// The explicit false matters on reset: Initialize on an instance whose GenerateBarcode was
        /// set to true turns it back to false, while a new instance already holds false as the bool
        /// default.
        /// </summary>
        private void InitializeSpecificFields()
        {
            this.GenerateBarcode = false;
        }
    }
}
