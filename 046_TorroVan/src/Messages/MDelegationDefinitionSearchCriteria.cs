/*
 * Search criteria for delegation definitions, built on MSearchCriteria. Adds three substring
 * filters on code, label and description, and three MCode references for supervisor, operator and
 * substitute. It also declares the sort column names it accepts. The copy constructor shares the
 * strings and clones each MCode through its runtime type.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	public class MDelegationDefinitionSearchCriteria : MSearchCriteria
	{
		#region Declaration

			[JsonProperty(PropertyName = "codeContaining")]
			public string CodeContaining;

			[JsonProperty(PropertyName = "labelContaining")]
			public string LabelContaining;

			[JsonProperty(PropertyName = "descriptionContaining")]
			public string DescriptionContaining;

			[JsonProperty(PropertyName = "supervisor")]
			public MCode Supervisor;

			[JsonProperty(PropertyName = "operator")]
			public MCode Operator;

			[JsonProperty(PropertyName = "substitute")]
			public MCode Substitute;

		#endregion
		#region Constructors

			public MDelegationDefinitionSearchCriteria()
			{
				InitializeSpecificFields();
			}

			public MDelegationDefinitionSearchCriteria(MDelegationDefinitionSearchCriteria toCopy) : base(toCopy)
			{
				CodeContaining = toCopy.CodeContaining;
				LabelContaining = toCopy.LabelContaining;
				DescriptionContaining = toCopy.DescriptionContaining;

				// Each MCode is rebuilt through the constructor of its own runtime type that takes
				// the source, so the copy shares no code object with the original; null stays
				// null.
				Supervisor = toCopy.Supervisor != null ? (MCode)System.Activator.CreateInstance(toCopy.Supervisor.GetType(), toCopy.Supervisor) : null;

				Operator = toCopy.Operator != null ? (MCode)System.Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;

				Substitute = toCopy.Substitute != null ? (MCode)System.Activator.CreateInstance(toCopy.Substitute.GetType(), toCopy.Substitute) : null;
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
		public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
		public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";
		public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
		/// <summary>
		/// Static initializers run in textual order, so this array must stay below the three
		/// constants or it would hold nulls.
		/// </summary>
		public static readonly string[] ALL_SORTING_SORTCOLUMN = new string[]
		{
			SORTING_SORTCOLUMN_CODE,
			SORTING_SORTCOLUMN_LABEL,
			SORTING_SORTCOLUMN_DESCRIPTION
		};
	}
}
