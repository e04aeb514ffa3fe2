using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message representing criteria for searching Creditor objects.
	/// </summary>
	[Serializable]
	public class MAPSuiteCreditorSearchCriteria : IMessage
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteCreditorSearchCriteria()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteCreditorSearchCriteria(MAPSuiteCreditorSearchCriteria toCopy)
		{
			// Id and Paging are copied through the copy constructors of their runtime types, and
			// null stays null. This class implements IMessage directly rather than deriving from
			// MSearchCriteria, so its paging lives in its own Paging property.
			Id = (toCopy.Id == null) ? null : (MCode)Activator.CreateInstance(toCopy.Id.GetType(), new object[] { toCopy.Id });
			IdStartWith = toCopy.IdStartWith;
			Name = toCopy.Name;
			NameStartWith = toCopy.NameStartWith;
			Paging = (toCopy.Paging == null) ? null : (MSearchPaging)Activator.CreateInstance(toCopy.Paging.GetType(), new object[] { toCopy.Paging });
		}
		
		/// <summary>
		/// Creditor ID
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public MCode Id { get; set; }

		/// <summary>
		/// Creditor ID starts with the specified string
		/// </summary>
		[JsonProperty(PropertyName = "idStartWith")]
		public string IdStartWith { get; set; }

		/// <summary>
		/// Creditor name
		/// </summary>
		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		/// <summary>
		/// Creditor name starts with the specified string
		/// </summary>
		[JsonProperty(PropertyName = "nameStartWith")]
		public string NameStartWith { get; set; }

		/// <summary>
		/// Result paging
		/// </summary>
		[JsonProperty(PropertyName = "paging")]
		public MSearchPaging Paging { get; set; }

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public virtual void Initialize() => InitializeSpecificFields();

		/// <summary>
		/// Reset does not clear the criteria or Paging.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
