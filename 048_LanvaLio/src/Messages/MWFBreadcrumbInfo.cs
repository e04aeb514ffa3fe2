/*
 * Holds one breadcrumb entry as a JSON message: a type string, a code, a label and an optional
 * clickable flag. The copy constructor copies the strings and the flag directly, and rebuilds the
 * code through its runtime type's constructor or leaves it null.
 */
namespace LanvaLio.Messages
{
    using System;

    using Newtonsoft.Json;

    [Serializable]
    public class MWFBreadcrumbInfo : IMessage
    {
        public MWFBreadcrumbInfo()
        {
            InitializeSpecificFields();
        }

        public MWFBreadcrumbInfo(MWFBreadcrumbInfo toCopy)
        {
            Type = toCopy.Type;
            Code = toCopy.Code != null ? (Messages.MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            Label = toCopy.Label;
            Clickable = toCopy.Clickable;
        }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "code")]
        public Messages.MCode Code { get; set; }

        [JsonProperty(PropertyName = "label")]
        public string Label { get; set; }

        /// <summary>
        /// Nullable, so an entry can leave clickability unset instead of false.
        /// </summary>
        [JsonProperty(PropertyName = "clickable")]
        public Nullable<bool> Clickable { get; set; }

        #region Initialize

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
