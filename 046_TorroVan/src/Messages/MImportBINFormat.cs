namespace TorroVan.Messages
{
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Binary import format. It adds nothing to MImportFormat.
	/// </summary>
	[Serializable]
	public class MImportBINFormat : MImportFormat
	{
		public MImportBINFormat()
		{
			InitializeSpecificFields();
		}

		public MImportBINFormat(MImportBINFormat toCopy) : base(toCopy)
		{
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
