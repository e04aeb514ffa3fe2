/*
 * Search criteria for delegations, built on MSearchCriteria. Holds single operator, substitute and
 * supervisor codes, a list of operator codes, start and end dates, and a creation-date range,
 * along with the accepted sort column names. Copying runs the base copy constructor, clones the
 * single codes, copies the list and copies the dates by value.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDelegationSearchCriteria : MSearchCriteria
	{
		#region Declaration

			[JsonProperty(PropertyName = "operator")]
			public MCode Operator;

			[JsonProperty(PropertyName = "substitute")]
			public MCode Substitute;

			[JsonProperty(PropertyName = "supervisor")]
			public MCode Supervisor;

			/// <summary>
			/// Every date criterion is nullable, so each can be left without a value; the copy
			/// constructor copies all four as they are, null included.
			/// </summary>
			[JsonProperty(PropertyName = "startDate")]

			public Nullable<DateTime> StartDate;

			[JsonProperty(PropertyName = "endDate")]

			public Nullable<DateTime> EndDate;

			[JsonProperty(PropertyName = "creationDateMin")]

			public Nullable<DateTime> CreationDateMin;

			[JsonProperty(PropertyName = "creationDateMax")]

			public Nullable<DateTime> CreationDateMax;

			/// <summary>
			/// Starts as an empty list, so a fresh instance never has null here. When copying, the
			/// source list must not be null, because new List&lt;MCode&gt;(null) throws.
			/// </summary>
			[JsonProperty(PropertyName = "operators")]
			public IList<MCode> Operators = new List<MCode>();

		#endregion
		#region Constructors

			public MDelegationSearchCriteria()
			{
				InitializeSpecificFields();
			}

			public MDelegationSearchCriteria(MDelegationSearchCriteria toCopy) : base(toCopy)
			{

				Operator = toCopy.Operator != null ? (MCode)System.Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;

				// The new list holds the same MCode references as the source, unlike the single
				// Operator above, which is cloned. Changing a code object affects both copies, but
				// adding or removing entries does not.
				Operators = new List<MCode>(toCopy.Operators);

				Substitute = toCopy.Substitute != null ? (MCode)System.Activator.CreateInstance(toCopy.Substitute.GetType(), toCopy.Substitute) : null;

				Supervisor = toCopy.Supervisor != null ? (MCode)System.Activator.CreateInstance(toCopy.Supervisor.GetType(), toCopy.Supervisor) : null;

				StartDate = toCopy.StartDate;

				EndDate = toCopy.EndDate;

				CreationDateMin = toCopy.CreationDateMin;

				CreationDateMax = toCopy.CreationDateMax;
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
		public static readonly string SORTING_SORTCOLUMN_OPERATOR = "OPERATOR";
		public static readonly string SORTING_SORTCOLUMN_SUBSTITUTE = "SUBSTITUTE";
		public static readonly string SORTING_SORTCOLUMN_STARTDATE = "STARTDATE";
		public static readonly string SORTING_SORTCOLUMN_ENDDATE = "ENDDATE";
		public static readonly string SORTING_SORTCOLUMN_SUPERVISOR = "SUPERVISOR";
		public static readonly string SORTING_SORTCOLUMN_CREATIONDATE = "CREATIONDATE";
		/// <summary>
		/// Must stay after the six constants, because static initializers run in textual order.
		/// </summary>
		public static readonly string[] ALL_SORTING_SORTCOLUMN = new string[]
		{
			SORTING_SORTCOLUMN_OPERATOR,
			SORTING_SORTCOLUMN_SUBSTITUTE,
			SORTING_SORTCOLUMN_STARTDATE,
			SORTING_SORTCOLUMN_ENDDATE,
			SORTING_SORTCOLUMN_SUPERVISOR,
			SORTING_SORTCOLUMN_CREATIONDATE
		};
	}
}
