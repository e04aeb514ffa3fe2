/*
 * E-mail template content: a type code plus five lists of localized labels, descriptions, titles,
 * plain-text bodies and HTML bodies, together with the set of accepted type codes. It is the base
 * of MEmailTemplateCreateData and, through it, of MEmailTemplateInfo.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MEmailTemplateData : IMessage
	{
		#region Declaration

			[JsonProperty(PropertyName = "type")]
			public string Type;

			/// <summary>
			/// All five lists start empty, so a new template has no null collections.
			/// </summary>
			[JsonProperty(PropertyName = "labels")]
			public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

			[JsonProperty(PropertyName = "descriptions")]
			public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

			[JsonProperty(PropertyName = "titleTexts")]
			public IList<MLocalizedString> TitleTexts = new List<MLocalizedString>();

			[JsonProperty(PropertyName = "bodyTexts")]
			public IList<MLocalizedString> BodyTexts = new List<MLocalizedString>();

			[JsonProperty(PropertyName = "bodyHTMLs")]
			public IList<MLocalizedString> BodyHTMLs = new List<MLocalizedString>();

		#endregion
		#region Constructors

			public MEmailTemplateData()
			{
				InitializeSpecificFields();
			}

			public MEmailTemplateData(MEmailTemplateData toCopy)
			{
				// Type is a string, so the reference is shared; strings are immutable, so this is
				// harmless.
				Type = toCopy.Type;

				// Each list is copied into a new List holding the same element references. The
				// copy can gain or lose entries on its own, while the localized objects stay
				// shared. A null source list throws ArgumentNullException.
				Labels = new List<MLocalizedLabel>(toCopy.Labels);

				Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);

				TitleTexts = new List<MLocalizedString>(toCopy.TitleTexts);

				BodyTexts = new List<MLocalizedString>(toCopy.BodyTexts);

				BodyHTMLs = new List<MLocalizedString>(toCopy.BodyHTMLs);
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
		/// Two-letter type codes; ALL_TYPE lists all eleven in declaration order.
		/// </summary>
		public static readonly string TYPE_AUTH_LIST = "AL";
		public static readonly string TYPE_BASKET_TASK = "BT";
		public static readonly string TYPE_DELEGATION = "DN";
		public static readonly string TYPE_IMPORT_JOB = "IJ";
		public static readonly string TYPE_OBJECT_NOTIFY = "ON";
		public static readonly string TYPE_PSW_EXPIRATION = "PE";
		public static readonly string TYPE_QUERY_SUBSCR = "QS";
		public static readonly string TYPE_SEND_OBJECT = "SO";
		public static readonly string TYPE_SEND_MAIL = "SM";
		public static readonly string TYPE_WORKFLOW_TASK = "WT";
		public static readonly string TYPE_WELCOME_EMAIL = "WE";
		/// <summary>
		/// Kept below the constants because static initializers run in textual order; if moved
		/// above them, it would contain nulls.
		/// </summary>
		public static readonly string[] ALL_TYPE = new string[]
		{
			TYPE_AUTH_LIST,
			TYPE_BASKET_TASK,
			TYPE_DELEGATION,
			TYPE_IMPORT_JOB,
			TYPE_OBJECT_NOTIFY,
			TYPE_PSW_EXPIRATION,
			TYPE_QUERY_SUBSCR,
			TYPE_SEND_OBJECT,
			TYPE_SEND_MAIL,
			TYPE_WORKFLOW_TASK,
			TYPE_WELCOME_EMAIL
		};
	}
}
