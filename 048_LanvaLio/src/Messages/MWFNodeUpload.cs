/*
 * Extends the UI workflow node with upload settings: a skip expression, server and login details,
 * a request code, a unit settings id, expressions and values for a person's name, gender, email,
 * mobile and language, a parent expression, an object type, min and max counts and a save field.
 * Construction and Initialize set Min and Max to 1 after the MWFNodeUI defaults. The copy
 * constructor copies strings, nullable values and counts as they are, and clones ObjectType and
 * SaveField through their runtime types.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNodeUpload : MWFNodeUI
    {
        /// <summary>
        /// Nullable with no default, so an unset flag stays null rather than false.
        /// </summary>
        [JsonProperty("isMobileCaptureUpload")]
        public bool? IsMobileCaptureUpload { get; set; }

        [JsonProperty("skipNodeExpression")]
        public string SkipNodeExpression { get; set; }

        [JsonProperty("server")]
        public string Server { get; set; }

        [JsonProperty("login")]
        public string Login { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("requestCode")]
        public string RequestCode { get; set; }

        [JsonProperty("unitSettingsId")]
        public long? UnitSettingsId { get; set; }

        [JsonProperty("firstNameExpression")]
        public string FirstNameExpression { get; set; }

        [JsonProperty("lastNameExpression")]
        public string LastNameExpression { get; set; }

        [JsonProperty("gender")]
        public string Gender { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("mobile")]
        public string Mobile { get; set; }

        [JsonProperty("language")]
        public ELanguage? Language { get; set; }

        [JsonProperty("parentExpression")]
        public string ParentExpression { get; set; }

        [JsonProperty("objectType")]
        public MCode ObjectType { get; set; }

        [JsonProperty("min")]
        public int Min { get; set; }

        [JsonProperty("max")]
        public int Max { get; set; }

        [JsonProperty("saveField")]
        public MCode SaveField { get; set; }

        public MWFNodeUpload() {
            InitializeSpecificFields();
        }


        public MWFNodeUpload(MWFNodeUpload toCopy)
            : base(toCopy)
        {
            this.IsMobileCaptureUpload = toCopy.IsMobileCaptureUpload;
            this.SkipNodeExpression = toCopy.SkipNodeExpression;
            this.Server = toCopy.Server;
            this.Login = toCopy.Login;
            this.Password = toCopy.Password;
            this.RequestCode = toCopy.RequestCode;
            this.UnitSettingsId = toCopy.UnitSettingsId;
            this.FirstNameExpression = toCopy.FirstNameExpression;
            this.LastNameExpression = toCopy.LastNameExpression;
            this.Gender = toCopy.Gender;
            this.Email = toCopy.Email;
            this.Mobile = toCopy.Mobile;
            this.Language = toCopy.Language;
            this.ParentExpression = toCopy.ParentExpression;
            this.ObjectType = toCopy.ObjectType != null ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), new object[] { toCopy.ObjectType }) : null;
            // Min and Max are copied from the source, not reset to 1, so a copy keeps any counts
            // set on the original.
            this.Min = toCopy.Min;
            this.Max = toCopy.Max;
            this.SaveField = toCopy.SaveField != null ? (MCode)Activator.CreateInstance(toCopy.SaveField.GetType(), new object[] { toCopy.SaveField }) : null;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Runs after the MWFNodeUI step in Initialize, so calling Initialize on an existing upload
        /// node resets Min and Max to 1 along with the UI flags.
        /// </summary>
        private void InitializeSpecificFields()
        {
            Min = 1;
            Max = 1;
        }

    }	// end of MWFNodeUpload	
}
