/*
 * Extends MWFExecutionShortInfo with an MWFForm and the lists of node tokens and arc tokens,
 * written as form, nodeTokens and arcTokens. The token lists start empty and Form starts null.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFExecution : MWFExecutionShortInfo
	{

		[JsonProperty(PropertyName = "form")]
        public MWFForm Form;

		[JsonProperty(PropertyName = "nodeTokens")]
        public IList<MWFNodeToken> NodeTokens = new List<MWFNodeToken>();

		[JsonProperty(PropertyName = "arcTokens")]
        public IList<MWFArcToken> ArcTokens = new List<MWFArcToken>();



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFExecution() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFExecution
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFExecution(MWFExecution toCopy) : base(toCopy)
        {
			// The base copy constructor runs before this body. ArcTokens gets a new list over the
			// same MWFArcToken objects, so editing a token through the copy changes the source's
			// token too, while adds and removes are not shared.
			NodeTokens = new List<MWFNodeToken>(toCopy.NodeTokens);
			ArcTokens = new List<MWFArcToken>(toCopy.ArcTokens);
            // Form alone is rebuilt through its runtime type's constructor taking that form, so
            // the copy does not share it.
            Form = toCopy.Form != null ? (MWFForm)Activator.CreateInstance(toCopy.Form.GetType(), toCopy.Form) :  null;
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
