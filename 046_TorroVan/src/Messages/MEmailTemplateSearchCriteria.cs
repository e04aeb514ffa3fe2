/*
 * Search criteria for e-mail templates, built on MSearchCriteria: substring filters on code, label
 * and description, plus a type code. It also declares the accepted type codes and sort column
 * names. All four fields are strings, so the copy constructor just assigns them after the base
 * copy.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	public class MEmailTemplateSearchCriteria : MSearchCriteria
	{
		#region Declaration

			[JsonProperty(PropertyName = "codeContaining")]
			public string CodeContaining;

			[JsonProperty(PropertyName = "labelContaining")]
			public string LabelContaining;

			[JsonProperty(PropertyName = "descriptionContaining")]
			public string DescriptionContaining;

			[JsonProperty(PropertyName = "type")]
			public string Type;

		#endregion
		#region Constructors

			public MEmailTemplateSearchCriteria()
			{
				InitializeSpecificFields();
			}

			public MEmailTemplateSearchCriteria(MEmailTemplateSearchCriteria toCopy) : base(toCopy)
			{
				CodeContaining = toCopy.CodeContaining;
				LabelContaining = toCopy.LabelContaining;
				DescriptionContaining = toCopy.DescriptionContaining;
				Type = toCopy.Type;
			}

		#endregion
		#region IMessage Members

			public override void Initialize()
			{
				base.Initialize();
				InitializeSpecificFields();
			}

		#endregion
		private void InitializeSpecificFields()
		{

		}
		/// <summary>
		/// Same eleven names and values as the TYPE_ constants of MEmailTemplateData. The two sets
		/// are separate declarations, so editing one does not change the other.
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
		/// Must stay below the eleven constants, because static initializers run in textual order.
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
		/// <summary>
		/// Same sort column names and values as in MEmailTemplateDefinitionSearchCriteria's
		/// counterpart, MDelegationDefinitionSearchCriteria; ALL_SORTING_SORTCOLUMN lists all three
		/// and must follow them.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
		public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";
		public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
		public static readonly string[] ALL_SORTING_SORTCOLUMN = new string[]
		{
			SORTING_SORTCOLUMN_CODE,
			SORTING_SORTCOLUMN_LABEL,
			SORTING_SORTCOLUMN_DESCRIPTION
		};
	}
}
