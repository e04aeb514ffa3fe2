using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message representing a single BRAROZO OpenEntry Application parameter.
	/// </summary>
	[Serializable]
	public class MAPSuiteApplicationParameter : IMessage
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteApplicationParameter()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteApplicationParameter(MAPSuiteApplicationParameter toCopy)
		{
			// Both strings are copied by reference, which is safe because strings are immutable.
			Name = toCopy.Name;
			Value = toCopy.Value;
		}
		
		/// <summary>
		/// Custom parameter name
		/// </summary>
		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		/// <summary>
		/// Custom parameter value
		/// </summary>
		[JsonProperty(PropertyName = "value")]
		public string Value { get; set; }

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public virtual void Initialize() => InitializeSpecificFields();

		/// <summary>
		/// No defaults are set here, so after construction or Initialize() the Name and Value
		/// fields stay at whatever they held, null for a new object.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
