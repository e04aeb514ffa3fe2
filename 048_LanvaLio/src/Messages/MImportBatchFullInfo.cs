/*
 * Adds three things to the batch summary in MImportBatchInfo: its variables, a list of document
 * strings and a list of log lines. Both lists start empty. The copy constructor runs the base copy
 * first, then gives the copy its own lists holding the same strings, so a later Add on one list
 * does not reach the other.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportBatchFullInfo : MImportBatchInfo
	{
		#region Public properties

		[JsonProperty(PropertyName = "variables")]
		public string Variables { get; set; }

		[JsonProperty(PropertyName = "documents")]
		public IList<string> Documents { get; set; } = new List<string>();

		[JsonProperty(PropertyName = "logs")]
		public IList<string> Logs { get; set; }  = new List<string>();
		#endregion


		#region Constructors

		public MImportBatchFullInfo() : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MImportBatchFullInfo(MImportBatchFullInfo toCopy) : base(toCopy)
		{
			this.Variables = toCopy.Variables;
			this.Documents = new List<string>(toCopy.Documents);
			this.Logs = new List<string>(toCopy.Logs);
		}
		#endregion


		#region Initializations

		public override void Initialize()
		{
			base.Initialize();
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
		#endregion
	}
}
