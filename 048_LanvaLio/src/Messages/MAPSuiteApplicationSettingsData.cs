using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message representing mutable BRAROZO OpenEntry Application object data.
	/// </summary>
	[Serializable]
	public class MAPSuiteApplicationSettingsData : IMessage
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteApplicationSettingsData()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteApplicationSettingsData(MAPSuiteApplicationSettingsData toCopy)
		{
			UseOptimizedUI = toCopy.UseOptimizedUI;
			// The copy is built through the runtime type's copy constructor, so subclasses of
			// MCode keep their type; null stays null.
			ExportGroup = (toCopy.ExportGroup == null) ? null : (MCode)Activator.CreateInstance(toCopy.ExportGroup.GetType(), new object[] { toCopy.ExportGroup });
			InvoiceLimit1 = toCopy.InvoiceLimit1;
			InvoiceLimit2 = toCopy.InvoiceLimit2;
			MailDomain = toCopy.MailDomain;
			// The new list is separate, but it holds the same MAPSuiteApplicationParameter
			// objects, so editing an element changes both copies. A null source list throws.
			CustomParameters = new List<MAPSuiteApplicationParameter>(toCopy.CustomParameters);
		}
		
		/// <summary>
		/// Whether to use optimized UI components in BRAROZO OpenEntry WebAPI. Default value is: true
		/// </summary>
		[JsonProperty(PropertyName = "useOptimizedUI")]
		public bool UseOptimizedUI { get; set; }

		/// <summary>
		/// Default export group to use when exporting invoices. MCode must be maximum of length 20 characters
		/// </summary>
		[JsonProperty(PropertyName = "exportGroup")]
		public MCode ExportGroup { get; set; }

		/// <summary>
		/// Warning limit 1 in hours for the approval since invoice date. Default value is: 72
		/// </summary>
		[JsonProperty(PropertyName = "invoiceLimit1")]
		public int? InvoiceLimit1 { get; set; }

		/// <summary>
		/// Warning limit 2 in hours for the approval since invoice date. Default value is: 120
		/// </summary>
		[JsonProperty(PropertyName = "invoiceLimit2")]
		public int? InvoiceLimit2 { get; set; }

		/// <summary>
		/// Domain name in the URL of the invoice preview and signatures for inviting users for signing. 
		/// This value is synchronized to BRAROZO OpenEntry Client as well as links to MobileApprove application. 
		/// Leave the parameter blank to use client's domain name. Maximally 40 characters. Default value is: empty string
		/// </summary>
		[JsonProperty(PropertyName = "mailDomain")]
		public string MailDomain { get; set; }

		/// <summary>
		/// Lists custom parameters to store with the application object.
		/// </summary>
		[JsonProperty(PropertyName = "customParameters")]
		public IList<MAPSuiteApplicationParameter> CustomParameters { get; set; } = new List<MAPSuiteApplicationParameter>();


		/// <summary>
		/// Resets the message content.
		/// </summary>
		public virtual void Initialize() => InitializeSpecificFields();

		private void InitializeSpecificFields()
		{
			// With these defaults, invoices trigger a first warning 72 hours (3 days) after the
			// invoice date and a second at 120 hours (5 days). Initialize() does not clear
			// ExportGroup, MailDomain or CustomParameters.
			UseOptimizedUI = true;
			InvoiceLimit1 = 72;
			InvoiceLimit2 = 120;
		}
	}
}
