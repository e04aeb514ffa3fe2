/*
 * Records one yes-or-no answer with an anonymity flag, written as answer and isanonymous beside
 * the inherited sdstype.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFEventLogDetailVote : MWFEventLogDetail
	{

		[JsonProperty(PropertyName = "answer")]
        public Boolean Answer;

		[JsonProperty(PropertyName = "isanonymous")]
        public Boolean Isanonymous;



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFEventLogDetailVote() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFEventLogDetailVote
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFEventLogDetailVote(MWFEventLogDetailVote toCopy) : base(toCopy)
        {
			Answer = toCopy.Answer;
			Isanonymous = toCopy.Isanonymous;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
			// Isanonymous defaults to true while Answer defaults to false; the default constructor
			// and Initialize both set it, but the copy constructor skips this and takes toCopy's
			// value. Calling Initialize on an existing vote turns a false Isanonymous back to
			// true.
			Isanonymous = true;
        }
    }
}
