using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message representing a summary BRAROZO OpenEntry creditor info.
	/// </summary>
	[Serializable]
	public class MAPSuiteCreditorInfo : IMessage
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteCreditorInfo()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteCreditorInfo(MAPSuiteCreditorInfo toCopy)
		{
			// Id is copied through its runtime type's copy constructor. The six string fields are
			// shared references. Nothing checks the format of the IBAN, the country code or the
			// tax ID here.
			Id = (toCopy.Id == null) ? null : (MCode)Activator.CreateInstance(toCopy.Id.GetType(), new object[] { toCopy.Id });
			Name = toCopy.Name;
			City = toCopy.City;
			Zip = toCopy.Zip;
			CountryCode = toCopy.CountryCode;
			VarRegNo = toCopy.VarRegNo;
			Iban = toCopy.Iban;
		}
		
		/// <summary>
		/// Unique creditor ID
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public MCode Id { get; set; }

		/// <summary>
		/// Creditor's name
		/// </summary>
		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		/// <summary>
		/// Creditor's city
		/// </summary>
		[JsonProperty(PropertyName = "city")]
		public string City { get; set; }

		/// <summary>
		/// Creditor's zip code
		/// </summary>
		[JsonProperty(PropertyName = "zip")]
		public string Zip { get; set; }

		/// <summary>
		/// Creditor's country code
		/// </summary>
		[JsonProperty(PropertyName = "countryCode")]
		public string CountryCode { get; set; }

		/// <summary>
		/// Country Tax ID - e.g. DIC in Czech Republic
		/// </summary>
		[JsonProperty(PropertyName = "varRegNo")]
		public string VarRegNo { get; set; }

		/// <summary>
		/// Creditor's IBAN
		/// </summary>
		[JsonProperty(PropertyName = "iban")]
		public string Iban { get; set; }

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public virtual void Initialize() => InitializeSpecificFields();

		/// <summary>
		/// No defaults; reset does not clear the creditor fields.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
