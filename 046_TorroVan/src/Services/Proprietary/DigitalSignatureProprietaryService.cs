/*
 * Wraps the digital-signature endpoints of a web API: each method hands its message to the shared
 * ConnectionWeb as a GET, POST or multipart POST and returns the reply typed by the generic
 * argument. Paths are templates whose {name} placeholders are listed in one array and matched by
 * position to the messages in the next array. GET calls add a second such pair for query
 * parameters. Count, SearchIds and Search hit one URL and differ only in the format query value.
 * The two ...ToFile methods reuse the matching download call and write the bytes to disk.
 */
using TorroVan;
using System;

namespace TorroVan.Services.Proprietary
{
	// --------------------------------------------------------------------------
	// Class TorroVan.Services.Proprietary.DigitalSignatureProprietaryService (1)
	// --------------------------------------------------------------------------

	// IService /////////

	internal sealed class DigitalSignatureProprietaryService : IDigitalSignatureService
	{
		public DigitalSignatureProprietaryService(TorroVan.LowLevel.ConnectionWeb pConnection)
		{
			Connection = pConnection;
		}

		public TorroVan.LowLevel.ConnectionWeb Connection { get; }

		// API ////////

		public TorroVan.Messages.MSignatureData PrepareSign(TorroVan.Messages.MSignatureData pDefinition)
		{
			// Plain POST with the definition as body, and the reply is read back as the same
			// MSignatureData type. Sign, by contrast, sends multipart and returns a code.
			return Connection.SendPost<TorroVan.Messages.MSignatureData>("/database/code({database})/digitalsignature/preparesign", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pDefinition);
		}

		public TorroVan.Messages.MCode Sign(TorroVan.Messages.MSignatureCreateData pSignData)
		{
			// Multipart rather than plain POST, like PrepareSignBatch, SignBatch and AddSignature.
			// The reply is a single MCode.
			return Connection.SendPostMultipart<TorroVan.Messages.MCode>("/database/code({database})/digitalsignature", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pSignData);
		}

		public TorroVan.Messages.MSignatureBatchData PrepareSignBatch(TorroVan.Messages.MSignatureBatchData pBatchData)
		{
			return Connection.SendPostMultipart<TorroVan.Messages.MSignatureBatchData>("/database/code({database})/digitalsignature/preparesignbatch", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pBatchData);
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MCode> SignBatch(TorroVan.Messages.MSignatureBatchCreateData pSignBatchData)
		{
			// Multipart batch request whose reply is read as a list of codes rather than a single
			// one.
			return Connection.SendPostMultipart<System.Collections.Generic.IList<TorroVan.Messages.MCode> >("/database/code({database})/digitalsignature/signbatch", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pSignBatchData);
		}

		public TorroVan.Messages.MCode AddSignature(TorroVan.Messages.MSignatureAddData pSignData)
		{
			return Connection.SendPostMultipart<TorroVan.Messages.MCode>("/database/code({database})/digitalsignature/add", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pSignData);
		}

		public TorroVan.Messages.MInteger Count(TorroVan.Messages.MSignatureSearchCriteria pCriteria)
		{
			// Format "count" asks the shared search URL for a number only. The names and values
			// arrays pair by position, so "format" goes with the MCode and "criteria" with
			// pCriteria. SearchIds and Search send "code" and "info" instead.
			return Connection.SendGet<TorroVan.Messages.MInteger>("/database/code({database})/digitalsignature", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] { "format", "criteria" }, new TorroVan.LowLevel.IMessage[] { new TorroVan.Messages.MCode("count"), pCriteria });
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MCode> SearchIds(TorroVan.Messages.MSignatureSearchCriteria pCriteria)
		{
			return Connection.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MCode> >("/database/code({database})/digitalsignature", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] { "format", "criteria" }, new TorroVan.LowLevel.IMessage[] { new TorroVan.Messages.MCode("code"), pCriteria });
		}

		public System.Collections.Generic.IList<TorroVan.Messages.MSignatureInfo> Search(TorroVan.Messages.MSignatureSearchCriteria pCriteria)
		{
			return Connection.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MSignatureInfo> >("/database/code({database})/digitalsignature", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  } , new string[] { "format", "criteria" }, new TorroVan.LowLevel.IMessage[] { new TorroVan.Messages.MCode("info"), pCriteria });
		}

		public TorroVan.Messages.MSignatureInfo Load(TorroVan.Messages.MCode pDigitalsignature)
		{
			// The name "digitalsignature" must match the {digitalsignature} placeholder in the
			// template word for word. {database} is not among the names passed here.
			return Connection.SendGet<TorroVan.Messages.MSignatureInfo>("/database/code({database})/digitalsignature/code({digitalsignature})", new string[] { "digitalsignature" }, new TorroVan.LowLevel.IMessage[] { pDigitalsignature } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public TorroVan.Messages.MDocumentSignatureValidationInfo ValidateDocument(TorroVan.Messages.MDocumentSignatureValidationRequest pValidationRequest)
		{
			return Connection.SendPost<TorroVan.Messages.MDocumentSignatureValidationInfo>("/database/code({database})/digitalsignature/validatedocument", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pValidationRequest);
		}

		public void SynchronizeSignatures(TorroVan.Messages.MDocumentSignatureSynchronizationRequest pSynchronizationRequest)
		{
			// The reply is read as object and dropped, so nothing comes back to the caller.
			Connection.SendPost<object>("/database/code({database})/digitalsignature/synchronize", new string[] {  }, new TorroVan.LowLevel.IMessage[] {  }, pSynchronizationRequest);
		}

		public TorroVan.Types.BinaryData DownloadVisibleSignature(TorroVan.Messages.MString pVisiblesignature)
		{
			// Visible-signature keys are MString, not MCode as for stored signatures, yet they
			// fill a path placeholder the same way.
			return Connection.SendGet<TorroVan.Types.BinaryData>("/database/code({database})/digitalsignature/visiblesignature/code({visiblesignature})", new string[] { "visiblesignature" }, new TorroVan.LowLevel.IMessage[] { pVisiblesignature } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public void DownloadVisibleSignatureToFile(TorroVan.Messages.MString pVisiblesignature, string pDestinationFile)
		{
			// Checked before any request is sent, so a blank name such as "  " fails without a
			// network call.
			if (String.IsNullOrWhiteSpace(pDestinationFile))
			{
				throw new System.ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			}
			// The using block disposes the downloaded data even if folder creation or the copy
			// throws.
			using (TorroVan.Types.BinaryData data = DownloadVisibleSignature(pVisiblesignature))
			{
				string dir = System.IO.Path.GetDirectoryName(pDestinationFile);
				// GetDirectoryName yields an empty string for a bare name like "sig.png", and both
				// empty and null skip creation. For "out/a/sig.png" the folder "out/a" is created
				// with any missing parents.
				if (!String.IsNullOrWhiteSpace(dir) && !System.IO.Directory.Exists(dir))
				{
					System.IO.Directory.CreateDirectory(dir);
				}
				// Writes the whole payload to pDestinationFile. The directory step above has to
				// run first, or a missing folder would make this write fail.
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}

		public TorroVan.Messages.MSignatureValidationInfo Validate(TorroVan.Messages.MCode pDigitalsignature)
		{
			// Validates one stored signature by its code. ValidateDocument instead posts a whole
			// request body.
			return Connection.SendGet<TorroVan.Messages.MSignatureValidationInfo>("/database/code({database})/digitalsignature/code({digitalsignature})/validate", new string[] { "digitalsignature" }, new TorroVan.LowLevel.IMessage[] { pDigitalsignature } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public TorroVan.Types.BinaryData Download(TorroVan.Messages.MCode pDigitalsignature)
		{
			// Same placeholder as Load, with /file appended to fetch binary content instead of
			// info.
			return Connection.SendGet<TorroVan.Types.BinaryData>("/database/code({database})/digitalsignature/code({digitalsignature})/file", new string[] { "digitalsignature" }, new TorroVan.LowLevel.IMessage[] { pDigitalsignature } , new string[] {  }, new TorroVan.LowLevel.IMessage[] {  });
		}

		public void DownloadToFile(TorroVan.Messages.MCode pDigitalsignature, string pDestinationFile)
		{
			// Same guard, folder creation and disposal as DownloadVisibleSignatureToFile, applied
			// to Download.
			if (String.IsNullOrWhiteSpace(pDestinationFile))
			{
				throw new System.ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			}
			using (TorroVan.Types.BinaryData data = Download(pDigitalsignature))
			{
				string dir = System.IO.Path.GetDirectoryName(pDestinationFile);
				if (!String.IsNullOrWhiteSpace(dir) && !System.IO.Directory.Exists(dir))
				{
					System.IO.Directory.CreateDirectory(dir);
				}
				data.CopyToUnmanagedFile(pDestinationFile);
			}
		}
	}
}
