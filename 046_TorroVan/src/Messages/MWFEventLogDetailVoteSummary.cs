/*
 * Summarizes a vote: the question text, an anonymity flag, an Int32 operator count, and MCode
 * lists of yes and no voters, written under the JSON names in the attributes beside the inherited
 * sdstype. OperatorNbr and the two list sizes are each set separately.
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
    public class MWFEventLogDetailVoteSummary : MWFEventLogDetail
	{

		[JsonProperty(PropertyName = "question")]
        public String Question;

		[JsonProperty(PropertyName = "isanonymous")]
        public Boolean Isanonymous;

		[JsonProperty(PropertyName = "operatorNbr")]
        public Int32 OperatorNbr;

		[JsonProperty(PropertyName = "yesVoteds")]
        public IList<MCode> YesVoteds = new List<MCode>();

		[JsonProperty(PropertyName = "noVoteds")]
        public IList<MCode> NoVoteds = new List<MCode>();



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailVoteSummary() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailVoteSummary
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailVoteSummary(MWFEventLogDetailVoteSummary toCopy) : base(toCopy)
        {
			Question = toCopy.Question;
			Isanonymous = toCopy.Isanonymous;
			OperatorNbr = toCopy.OperatorNbr;
			// Yes and no lists are rebuilt with the same entries, so an entry added to one
			// summary's list does not appear in the other.
			YesVoteds = new List<MCode>(toCopy.YesVoteds);
			NoVoteds = new List<MCode>(toCopy.NoVoteds);
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
			// As in the single vote detail, Isanonymous starts true and Initialize sets it back to
			// true.
			Isanonymous = true;
        }
    }
}
