using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Export search criteria.
	/// </summary>
	[Serializable]
	public class MAPSuiteInvoiceExportSearchCriteria : MSearchCriteria
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteInvoiceExportSearchCriteria()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteInvoiceExportSearchCriteria(MAPSuiteInvoiceExportSearchCriteria toCopy)
			: base(toCopy)
		{
		}

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public override void Initialize()
		{
			// The base criteria are reset; this class adds no fields of its own.
			base.Initialize();

			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
