/*
 * Extends the UI workflow node with the set of objects to sign, under the JSON key objectsToSign.
 * The parameterless constructor first runs the MWFNodeUI one, so UI defaults such as AutoAccept
 * being true are in place, while ObjectsToSign starts null.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNodeSign : MWFNodeUI
    {
        [JsonProperty("objectsToSign")]
        public MWFObjectToSign ObjectsToSign { get; set; }

        public MWFNodeSign() {
            InitializeSpecificFields();
        }


        public MWFNodeSign(MWFNodeSign toCopy)
            : base(toCopy)
        {
            // The copy is a new object of the same runtime type, so assigning its properties
            // leaves the source's object untouched.
            this.ObjectsToSign = toCopy.ObjectsToSign != null ? (MWFObjectToSign)Activator.CreateInstance(toCopy.ObjectsToSign.GetType(), new object[] { toCopy.ObjectsToSign }) : null;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

    }	// end of MWFNodeSign	
}
