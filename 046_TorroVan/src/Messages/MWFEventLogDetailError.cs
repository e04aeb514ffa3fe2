/*
 * Carries one error message string, written as errorMessage, next to the inherited sdstype value
 * that the base class takes from GetType().Name.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogDetailError : MWFEventLogDetail
	{

		[JsonProperty(PropertyName = "errorMessage")]
        public String ErrorMessage;



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailError() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailError
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailError(MWFEventLogDetailError toCopy) : base(toCopy)
        {
			// ErrorMessage starts null, and a plain reference copy suffices, since strings cannot
			// be changed in place.
			ErrorMessage = toCopy.ErrorMessage;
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
