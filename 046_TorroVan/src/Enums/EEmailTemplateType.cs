/*
 * Eleven email template kinds. Each one is sent to and read from JSON as the two-letter code on
 * its member.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EEmailTemplateType
	{

		/// <summary>
		/// Order of declaration sets the integer values, so AuthList is 0. Its JSON code stays
		/// "AL".
		/// </summary>
		[EnumMember(Value = "AL")]
		AuthList,

		[EnumMember(Value = "BT")]
		BasketTask,

		[EnumMember(Value = "DN")]
		Delegation,

		[EnumMember(Value = "IJ")]
		ImportJob,

		[EnumMember(Value = "ON")]
		ObjectNotify,

		[EnumMember(Value = "PE")]
		PswExpiration,

		[EnumMember(Value = "QS")]
		QuerySubscr,

		[EnumMember(Value = "SO")]
		SendObject,

		[EnumMember(Value = "SM")]
		SendMail,

		[EnumMember(Value = "WT")]
		WorkflowTask,

		[EnumMember(Value = "WE")]
		WelcomeEmail

	}
}
