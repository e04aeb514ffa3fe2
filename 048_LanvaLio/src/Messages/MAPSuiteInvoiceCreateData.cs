using LanvaLio.Enums;
using TorroVan.Types;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// The message providing invoice create data.
	/// </summary>
	[Serializable]
	public class MAPSuiteInvoiceCreateData : IMessage
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteInvoiceCreateData()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteInvoiceCreateData(MAPSuiteInvoiceCreateData toCopy)
		{
			Binary = toCopy.Binary;
		}
		
        /// <summary>
        /// Binary data for the application form. This field is created by BRAROZO OpenEntry Application Designer as one or multiple application design forms. 
        /// The process of transforming source form into binary message is called serialization. 
        /// There is no need to any manual work because the binary data can be retrieved using various SDK libraries provided by BRAROZO.
        /// </summary>
        [JsonProperty(PropertyName = "binary")]
        public BinaryData Binary { get; set; } = new BinaryData();

        /// <summary>
        /// Resets the message content.
        /// </summary>
public virtual void Initialize() => InitializeSpecificFields();

		private void InitializeSpecificFields()
		{
		}
	}
}
