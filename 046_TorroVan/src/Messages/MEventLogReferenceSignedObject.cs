/*
 * Event log reference to a signed object. It holds the DC object, provider, user and signer, plus
 * the signature format, level, digest algorithm and token type, with accepted codes for format,
 * level and token type. It implements IMessage directly rather than extending MEventLogReference,
 * so it has no id, labels or sdstype of its own.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MEventLogReferenceSignedObject : IMessage
	{
		#region Declaration

			[JsonProperty(PropertyName = "object")]
			public MEventLogReferenceDCObject Object;

			[JsonProperty(PropertyName = "provider")]
			public MCode Provider;

			[JsonProperty(PropertyName = "user")]
			public MEventLogReferenceUser User;

			[JsonProperty(PropertyName = "signer")]
			public string Signer;

			[JsonProperty(PropertyName = "format")]
			public string Format;

			[JsonProperty(PropertyName = "level")]
			public string Level;

			[JsonProperty(PropertyName = "digestAlgorithm")]
			public string DigestAlgorithm;

			[JsonProperty(PropertyName = "tokenType")]
			public string TokenType;

		#endregion
		#region Constructors

			public MEventLogReferenceSignedObject()
			{
				InitializeSpecificFields();
			}

			public MEventLogReferenceSignedObject(MEventLogReferenceSignedObject toCopy)
			{

				// The object and user are cloned through their runtime types, which for these
				// MEventLogReference subclasses calls their copy constructors; null stays null.
				Object = toCopy.Object != null ? (MEventLogReferenceDCObject)System.Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;

				Provider = toCopy.Provider != null ? (MCode)System.Activator.CreateInstance(toCopy.Provider.GetType(), toCopy.Provider) : null;

				User = toCopy.User != null ? (MEventLogReferenceUser)System.Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
				// The five string fields are copied by reference. DigestAlgorithm has no constant
				// set here, unlike format, level and token type.
				Signer = toCopy.Signer;
				Format = toCopy.Format;
				Level = toCopy.Level;
				DigestAlgorithm = toCopy.DigestAlgorithm;
				TokenType = toCopy.TokenType;
			}

		#endregion
		#region IMessage Members

			public virtual void Initialize()
			{
				InitializeSpecificFields();
			}

		#endregion
		private void InitializeSpecificFields()
		{

		}

		/// <summary>
		/// One-letter format codes, listed in ALL_FORMAT.
		/// </summary>
		public static readonly string FORMAT_XADES = "X";
		public static readonly string FORMAT_PADES = "P";
		public static readonly string[] ALL_FORMAT = new string[]
		{
			FORMAT_XADES,
			FORMAT_PADES
		};
		/// <summary>
		/// Level codes; ALL_LEVEL keeps them in this order. Like the other arrays, it must follow
		/// its constants because static initializers run in textual order.
		/// </summary>
		public static readonly string LEVEL_BASELINE_B = "BB";
		public static readonly string LEVEL_BASELINE_T = "BT";
		public static readonly string LEVEL_LT = "LT";
		public static readonly string LEVEL_LTA = "LTA";
		public static readonly string[] ALL_LEVEL = new string[]
		{
			LEVEL_BASELINE_B,
			LEVEL_BASELINE_T,
			LEVEL_LT,
			LEVEL_LTA
		};
		/// <summary>
		/// Token type codes, listed in ALL_TOKENTYPE.
		/// </summary>
		public static readonly string TOKENTYPE_P11 = "P11";
		public static readonly string TOKENTYPE_P12 = "P12";
		public static readonly string TOKENTYPE_JKS = "JKS";
		public static readonly string[] ALL_TOKENTYPE = new string[]
		{
			TOKENTYPE_P11,
			TOKENTYPE_P12,
			TOKENTYPE_JKS
		};
	}
}
