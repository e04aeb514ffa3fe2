/*
 * Dialog content that edits whether an output type's checksum applies per batch or per document.
 * BeginEdit reads the model into two check controls, and EndEdit writes it back.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using CyvaTixApi;
using IPSxCore;

namespace IPSxDesigner
{
	public partial class ChecksumSettingsControl : EditableControl
	{
		public OutputChecksum Settings { get; }					
		public OutputArchive Archive { get; }
		
		public ChecksumSettingsControl(OutputType outputType)
		{
			Settings = outputType.Checksum;
			Archive = outputType.Archive;
			DataContext = this;
			InitializeComponent();
		}

		public override void BeginEdit()
		{
			ctlPerBatch.IsChecked = Settings.PerBatch;
			ctlPerDocument.IsChecked = !Settings.PerBatch;
		}

		public override void EndEdit()
		{
			Settings.PerBatch = ctlPerBatch.IsChecked ?? false;

			// When a hash algorithm is active, a per-batch checksum also makes the archive per
			// batch.
			if (Settings.HashAlgorithm.HashAlgorithmType != eHashAlgorithmType.None && Settings.PerBatch)
			{
				Archive.PerBatch = Settings.PerBatch;
			}
		}
	}
}
