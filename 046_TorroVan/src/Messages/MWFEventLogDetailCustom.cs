/*
 * Holds free icon and text strings, written as icon and text beside the inherited sdstype, which
 * names this class. Neither field has a default, so both are null until set.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogDetailCustom : MWFEventLogDetail
	{

		[JsonProperty(PropertyName = "icon")]
        public String Icon;

		[JsonProperty(PropertyName = "text")]
        public String Text;



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailCustom() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailCustom
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailCustom(MWFEventLogDetailCustom toCopy) : base(toCopy)
        {
			// Strings are immutable, so copying the references is enough for the copy to be
			// independent.
			Icon = toCopy.Icon;
			Text = toCopy.Text;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
