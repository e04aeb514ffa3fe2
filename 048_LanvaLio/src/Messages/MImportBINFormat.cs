/*
 * Represents the binary import format as its own MImportFormat subclass. It adds no members, so
 * construction, copying and Initialize only run the base class steps plus an empty local step.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportBINFormat : MImportFormat
	{
		#region Constructors

		public MImportBINFormat() : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MImportBINFormat(MImportBINFormat toCopy) : base(toCopy)
		{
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
