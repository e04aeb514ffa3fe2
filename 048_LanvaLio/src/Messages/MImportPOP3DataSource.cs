/*
 * POP3 mail source with no fields of its own; all settings and defaults come from
 * MImportMailPOPImapDataSource, including UseSSL set to false.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportPOP3DataSource : MImportMailPOPImapDataSource
	{
#region Constructors

		public MImportPOP3DataSource() : base()
		{
			InitializeSpecificFields();
		}

		public MImportPOP3DataSource(MImportPOP3DataSource toCopy) : base(toCopy)
		{
		}

#endregion

#region Public Methods

		public override void Initialize()
		{
			base.Initialize ();
			InitializeSpecificFields();
		}

#endregion

#region Private Methods
		private void InitializeSpecificFields()
		{
		}

#endregion

	}
}
