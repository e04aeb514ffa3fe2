/*
 * Sends application import and export requests over the shared ConnectionWeb and can write an
 * export to disk.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;
using System;
using System.Collections.Generic;
using System.IO;

namespace TorroVan.Services.Proprietary
{
	sealed class ApplicationProprietaryService : IApplicationService
	{
		public ApplicationProprietaryService(ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}

		public ConnectionWeb Connection { get; private set; }

		public void ImportZda(MApplicationImport pOptions)
		{
			// Import uses the multipart variant of POST, with pOptions as the payload.
			Connection.SendPostMultipart<object>("/database/code({database})/application/import",new string[]{}, new IMessage[]{}, pOptions);
		}

		public BinaryData ExportZda(MApplicationExportOptions pOptions)
		{
			return Connection.SendPost<BinaryData>("/database/code({database})/application/export",new string[]{}, new IMessage[]{}, pOptions);
		}

		/// <summary>
		/// Rejects a null, empty or whitespace path before any request is sent. The exported
		/// content is disposed by the using block even when writing fails. A bare name such as
		/// "out.zda" has an empty directory part, so directory creation is skipped.
		/// </summary>
		public void ExportZdaToFile(MApplicationExportOptions pOptions, string pDestinationFile)
		{
			if (String.IsNullOrWhiteSpace(pDestinationFile))
				throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
			using (BinaryData content = ExportZda(pOptions))
			{
				string directory = Path.GetDirectoryName(pDestinationFile);
				if (!String.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
					Directory.CreateDirectory(directory);
				content.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		public IList<MInstanceShortInfo> ListItems()
		{
			return Connection.SendGet<IList<MInstanceShortInfo>>("/database/code({database})/application/items",new string[]{}, new IMessage[]{}, new string[]{}, new IMessage[]{});
		}
	}
}
