/*
 * Lists the objects to sign as strings together with their type. Nothing is initialized, so
 * ObjectType starts at the enum's zero value and Objects starts empty; a copy gets a new list of
 * the same strings, which are immutable and need no cloning.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFObjectToSign : IMessage
    {
        [JsonProperty("objects")]
        public IList<string> Objects { get; set; } = new List<string>();

        [JsonProperty("objectType")]
        public EWorkflowObjectToSignType ObjectType { get; set; }

        public MWFObjectToSign() {
            InitializeSpecificFields();
        }


        public MWFObjectToSign(MWFObjectToSign toCopy) {
            this.Objects = new List<string>(toCopy.Objects);
            this.ObjectType = toCopy.ObjectType;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

    }	// end of MWFObjectToSign	
}
