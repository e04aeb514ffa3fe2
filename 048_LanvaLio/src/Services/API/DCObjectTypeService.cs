/*
 * Wraps the remote endpoints for one kind of object type, and for the binary templates and signing
 * certificates attached to it, as pairs of blocking and task-returning calls. Each method fills a
 * route template and hands it to the shared connection with its path values, query values or body.
 * Path placeholders are passed as two parallel arrays of names and messages matched by position.
 * The four ToFile helpers add local work: they check the destination path, download through the
 * matching call, create missing folders, then copy the bytes to disk.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using LanvaLio.Messages;
using LanvaLio.Connection;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
	internal sealed class DCObjectTypeService: IDCObjectTypeService, IService
	{
		/// <summary>
		/// Stores the connection as the only state and does not check it for null, so a null
		/// connection fails only when the first request is sent.
		/// </summary>
		public DCObjectTypeService(IConnection pConnection)
		{
			Connection = pConnection;
		}
	
		public IConnection Connection { get; }
		
		/// <summary>
		/// Sends the creation data through the multipart post to the collection route, with no path
		/// placeholders to fill, and returns the code of the new object type.
		/// </summary>
		public MCode Create(MDCObjectTypeCreateData pData)
		{
			return Connection.SendPostMultipart<MCode>("/database/code({database})/dcobjecttype", new string[0], new IMessage[0], pData);
		}
		
		public Task<MCode> CreateAsync(MDCObjectTypeCreateData pData)
		{
			return Connection.SendPostMultipartAsync<MCode>("/database/code({database})/dcobjecttype", new string[0], new IMessage[0], pData);
		}
		
		/// <summary>
		/// Count, SearchCode and SearchInfo all hit the same route and differ only in the "format"
		/// query value ("count", "code" or "info"), which picks the shape that comes back; the
		/// criteria travel as the second query value.
		/// </summary>
		public MInteger Count(MDCObjectTypeSearchCriteria pCriteria)
		{
			return Connection.SendGet<MInteger>("/database/code({database})/dcobjecttype", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
		}
		
		public Task<MInteger> CountAsync(MDCObjectTypeSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<MInteger>("/database/code({database})/dcobjecttype", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
		}
		
		/// <summary>
		/// Same request as Count with format "code", so only the matching codes are returned rather
		/// than a number or full records.
		/// </summary>
		public IList<MCode> SearchCode(MDCObjectTypeSearchCriteria pCriteria)
		{
			return Connection.SendGet<IList<MCode>>("/database/code({database})/dcobjecttype", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("code"), pCriteria });
		}
		
		public Task<IList<MCode>> SearchCodeAsync(MDCObjectTypeSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/dcobjecttype", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("code"), pCriteria });
		}
		
		/// <summary>
		/// Format "info" asks for full records, the heaviest of the three result shapes for the
		/// same criteria.
		/// </summary>
		public IList<MDCObjectTypeInfo> SearchInfo(MDCObjectTypeSearchCriteria pCriteria)
		{
			return Connection.SendGet<IList<MDCObjectTypeInfo>>("/database/code({database})/dcobjecttype", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
		}
		
		public Task<IList<MDCObjectTypeInfo>> SearchInfoAsync(MDCObjectTypeSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<IList<MDCObjectTypeInfo>>("/database/code({database})/dcobjecttype", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
		}
		
		/// <summary>
		/// Unlike the search calls, the criteria here go in a POST body to the commonindexmodel
		/// sub-route rather than as query values.
		/// </summary>
		public MCode SearchCommonIndexModel(MDCObjectTypeSearchCriteria pCriteria)
		{
			return Connection.SendPost<MCode>("/database/code({database})/dcobjecttype/commonindexmodel", new string[0], new IMessage[0], pCriteria);
		}
		
		public Task<MCode> SearchCommonIndexModelAsync(MDCObjectTypeSearchCriteria pCriteria)
		{
			return Connection.SendPostAsync<MCode>("/database/code({database})/dcobjecttype/commonindexmodel", new string[0], new IMessage[0], pCriteria);
		}
		
		/// <summary>
		/// The name "dcobjecttype" and the code at the same index fill {dcobjecttype} in the route;
		/// the two empty arrays mean no query values are sent.
		/// </summary>
		public MDCObjectTypeInfo Load(MCode pDcobjecttype)
		{
			return Connection.SendGet<MDCObjectTypeInfo>("/database/code({database})/dcobjecttype/code({dcobjecttype})", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, new string[0], new IMessage[0]);
		}
		
		public Task<MDCObjectTypeInfo> LoadAsync(MCode pDcobjecttype)
		{
			return Connection.SendGetAsync<MDCObjectTypeInfo>("/database/code({database})/dcobjecttype/code({dcobjecttype})", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, new string[0], new IMessage[0]);
		}
		
		/// <summary>
		/// Posts the context data as multipart to a route with no object code in it, so the target
		/// must be identified inside the data, and returns the resulting index model.
		/// </summary>
		public MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectTypeContextUpdateIndexModelData pUpdateData)
		{
			return Connection.SendPostMultipart<MIndexModelInfo>("/database/code({database})/dcobjecttype/updateIndexModelBasedOnContext", new string[0], new IMessage[0], pUpdateData);
		}
		
		public Task<MIndexModelInfo> UpdateIndexModelBasedOnContextAsync(MDCObjectTypeContextUpdateIndexModelData pUpdateData)
		{
			return Connection.SendPostMultipartAsync<MIndexModelInfo>("/database/code({database})/dcobjecttype/updateIndexModelBasedOnContext", new string[0], new IMessage[0], pUpdateData);
		}
		
		/// <summary>
		/// Each entry of the returned list is itself a list of codes, one per path computed for the
		/// given type.
		/// </summary>
		public IList<MCodeList> ComputeTypePaths(MCode pDcobjecttype)
		{
			return Connection.SendGet<IList<MCodeList>>("/database/code({database})/dcobjecttype/code({dcobjecttype})/typepath", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, new string[0], new IMessage[0]);
		}
		
		public Task<IList<MCodeList>> ComputeTypePathsAsync(MCode pDcobjecttype)
		{
			return Connection.SendGetAsync<IList<MCodeList>>("/database/code({database})/dcobjecttype/code({dcobjecttype})/typepath", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, new string[0], new IMessage[0]);
		}
		
		/// <summary>
		/// The reply is typed as object and discarded, so the caller learns of failure only through
		/// whatever the connection raises.
		/// </summary>
		public void Update(MCode pDcobjecttype, MDCObjectTypeData pData)
		{
			Connection.SendPostMultipart<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/update", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, pData);
		}
		
		public Task UpdateAsync(MCode pDcobjecttype, MDCObjectTypeData pData)
		{
			return Connection.SendPostMultipartAsync<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/update", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, pData);
		}
		
		/// <summary>
		/// Sends a null body: the code in the route is the only input, and Reactivate below uses
		/// the same shape with a different final segment.
		/// </summary>
		public void Desactivate(MCode pDcobjecttype)
		{
			Connection.SendPost<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/desactivate", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, null);
		}
		
		public Task DesactivateAsync(MCode pDcobjecttype)
		{
			return Connection.SendPostAsync<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/desactivate", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, null);
		}
		
		public void Reactivate(MCode pDcobjecttype)
		{
			Connection.SendPost<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/reactivate", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, null);
		}
		
		public Task ReactivateAsync(MCode pDcobjecttype)
		{
			return Connection.SendPostAsync<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/reactivate", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, null);
		}
		
		/// <summary>
		/// Uses the same route as Load with the DELETE verb, so a change to that path must be made
		/// in both places.
		/// </summary>
		public void Delete(MCode pDcobjecttype)
		{
			Connection.SendDelete<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype });
		}
		
		public Task DeleteAsync(MCode pDcobjecttype)
		{
			return Connection.SendDeleteAsync<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype });
		}
		
		/// <summary>
		/// The template is posted as multipart under the type's route; the returned base info
		/// describes the stored template.
		/// </summary>
		public MDCObjectTypeBCTemplateBaseInfo AddBinaryContentTemplate(MCode pDcobjecttype, MDCObjectTypeBCTemplateCreateData pTemplate)
		{
			return Connection.SendPostMultipart<MDCObjectTypeBCTemplateBaseInfo>("/database/code({database})/dcobjecttype/code({dcobjecttype})/template", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, pTemplate);
		}
		
		public Task<MDCObjectTypeBCTemplateBaseInfo> AddBinaryContentTemplateAsync(MCode pDcobjecttype, MDCObjectTypeBCTemplateCreateData pTemplate)
		{
			return Connection.SendPostMultipartAsync<MDCObjectTypeBCTemplateBaseInfo>("/database/code({database})/dcobjecttype/code({dcobjecttype})/template", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, pTemplate);
		}
		
		/// <summary>
		/// Two placeholders are filled by position, "dcobjecttype" then "templateCode". The
		/// BinaryData returned is disposable: the ToFile helpers wrap it in using, and direct
		/// callers own its disposal.
		/// </summary>
		public BinaryData DownloadBinaryContentTemplate(MCode pDcobjecttype, MCode pTemplateCode)
		{
			return Connection.SendGet<BinaryData>("/database/code({database})/dcobjecttype/code({dcobjecttype})/template/code({templateCode})/file", new[] { "dcobjecttype", "templateCode" }, new IMessage[] { pDcobjecttype, pTemplateCode }, new string[0], new IMessage[0]);
		}
		
		/// <summary>
		/// The path is checked before any request, so a null, empty or blank name throws
		/// ArgumentException without downloading anything.
		/// </summary>
		public void DownloadBinaryContentTemplateToFile(MCode pDcobjecttype, MCode pTemplateCode, string pDestinationFile)
		{
			if(string.IsNullOrWhiteSpace(pDestinationFile))
			{
				throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			}
			// The using block disposes the downloaded data even when folder creation or the copy
			// throws.
			using(BinaryData result = DownloadBinaryContentTemplate(pDcobjecttype, pTemplateCode))
			{
				// For "out/templates/a.docx" this yields "out/templates"; for a bare "a.docx" it
				// yields an empty string and the file lands in the current directory.
				string lDirectory = Path.GetDirectoryName(pDestinationFile);
				
				// CreateDirectory also builds missing parent folders, so one call covers a nested
				// path.
				if(!string.IsNullOrWhiteSpace(lDirectory) && !Directory.Exists(lDirectory))
				{
					Directory.CreateDirectory(lDirectory);
				}
				result.CopyToUnmanagedFile(pDestinationFile);
			}
		}
		
		public Task<BinaryData> DownloadBinaryContentTemplateAsync(MCode pDcobjecttype, MCode pTemplateCode)
		{
			return Connection.SendGetAsync<BinaryData>("/database/code({database})/dcobjecttype/code({dcobjecttype})/template/code({templateCode})/file", new[] { "dcobjecttype", "templateCode" }, new IMessage[] { pDcobjecttype, pTemplateCode }, new string[0], new IMessage[0]);
		}
		
		/// <summary>
		/// Because the method is async, the ArgumentException for a blank path is stored in the
		/// returned task and surfaces on await, not at the call.
		/// </summary>
		public async Task DownloadBinaryContentTemplateToFileAsync(MCode pDcobjecttype, MCode pTemplateCode, string pDestinationFile)
		{
			if(string.IsNullOrWhiteSpace(pDestinationFile))
			{
				throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			}
			// The download is awaited before the using block starts, so disposal covers the
			// finished data, and the folder and copy steps run synchronously after it.
			using(BinaryData result = await DownloadBinaryContentTemplateAsync(pDcobjecttype, pTemplateCode))
			{
				string lDirectory = Path.GetDirectoryName(pDestinationFile);
				
				if(!string.IsNullOrWhiteSpace(lDirectory) && !Directory.Exists(lDirectory))
				{
					Directory.CreateDirectory(lDirectory);
				}
				result.CopyToUnmanagedFile(pDestinationFile);
			}
		}
		
		/// <summary>
		/// Same two-placeholder route as the download, without the "/file" suffix and with DELETE,
		/// which removes the template entry itself.
		/// </summary>
		public void RemoveBinaryContentTemplate(MCode pDcobjecttype, MCode pTemplateCode)
		{
			Connection.SendDelete<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/template/code({templateCode})", new[] { "dcobjecttype", "templateCode" }, new IMessage[] { pDcobjecttype, pTemplateCode });
		}
		
		public Task RemoveBinaryContentTemplateAsync(MCode pDcobjecttype, MCode pTemplateCode)
		{
			return Connection.SendDeleteAsync<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/template/code({templateCode})", new[] { "dcobjecttype", "templateCode" }, new IMessage[] { pDcobjecttype, pTemplateCode });
		}
		
		/// <summary>
		/// Mirrors AddBinaryContentTemplate on the "certificate" sub-route, posting the certificate
		/// data as multipart.
		/// </summary>
		public MDCObjectTypeSigningCertificateBaseInfo AddSigningCertificate(MCode pDcobjecttype, MDCObjectTypeSigningCertificateCreateData pCertificate)
		{
			return Connection.SendPostMultipart<MDCObjectTypeSigningCertificateBaseInfo>("/database/code({database})/dcobjecttype/code({dcobjecttype})/certificate", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, pCertificate);
		}
		
		public Task<MDCObjectTypeSigningCertificateBaseInfo> AddSigningCertificateAsync(MCode pDcobjecttype, MDCObjectTypeSigningCertificateCreateData pCertificate)
		{
			return Connection.SendPostMultipartAsync<MDCObjectTypeSigningCertificateBaseInfo>("/database/code({database})/dcobjecttype/code({dcobjecttype})/certificate", new[] { "dcobjecttype" }, new IMessage[] { pDcobjecttype }, pCertificate);
		}
		
		/// <summary>
		/// The BinaryData returned is disposable and owned by the caller, as with template
		/// downloads.
		/// </summary>
		public BinaryData DownloadSigningCertificate(MCode pDcobjecttype, MCode pCertificateCode)
		{
			return Connection.SendGet<BinaryData>("/database/code({database})/dcobjecttype/code({dcobjecttype})/certificate/code({certificateCode})/file", new[] { "dcobjecttype", "certificateCode" }, new IMessage[] { pDcobjecttype, pCertificateCode }, new string[0], new IMessage[0]);
		}
		
		/// <summary>
		/// Follows the same steps as the template ToFile helper: path check, download, folder
		/// creation, then copy.
		/// </summary>
		public void DownloadSigningCertificateToFile(MCode pDcobjecttype, MCode pCertificateCode, string pDestinationFile)
		{
			if(string.IsNullOrWhiteSpace(pDestinationFile))
			{
				throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			}
			using(BinaryData result = DownloadSigningCertificate(pDcobjecttype, pCertificateCode))
			{
				string lDirectory = Path.GetDirectoryName(pDestinationFile);
				
				if(!string.IsNullOrWhiteSpace(lDirectory) && !Directory.Exists(lDirectory))
				{
					Directory.CreateDirectory(lDirectory);
				}
				result.CopyToUnmanagedFile(pDestinationFile);
			}
		}
		
		public Task<BinaryData> DownloadSigningCertificateAsync(MCode pDcobjecttype, MCode pCertificateCode)
		{
			return Connection.SendGetAsync<BinaryData>("/database/code({database})/dcobjecttype/code({dcobjecttype})/certificate/code({certificateCode})/file", new[] { "dcobjecttype", "certificateCode" }, new IMessage[] { pDcobjecttype, pCertificateCode }, new string[0], new IMessage[0]);
		}
		
		/// <summary>
		/// The path check runs inside the async method, so its exception reaches the caller through
		/// the task.
		/// </summary>
		public async Task DownloadSigningCertificateToFileAsync(MCode pDcobjecttype, MCode pCertificateCode, string pDestinationFile)
		{
			if(string.IsNullOrWhiteSpace(pDestinationFile))
			{
				throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
			}
			using(BinaryData result = await DownloadSigningCertificateAsync(pDcobjecttype, pCertificateCode))
			{
				string lDirectory = Path.GetDirectoryName(pDestinationFile);
				
				if(!string.IsNullOrWhiteSpace(lDirectory) && !Directory.Exists(lDirectory))
				{
					Directory.CreateDirectory(lDirectory);
				}
				result.CopyToUnmanagedFile(pDestinationFile);
			}
		}
		
		/// <summary>
		/// DELETE on the certificate's route without "/file"; the reply is discarded.
		/// </summary>
		public void RemoveSigningCertificate(MCode pDcobjecttype, MCode pCertificateCode)
		{
			Connection.SendDelete<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/certificate/code({certificateCode})", new[] { "dcobjecttype", "certificateCode" }, new IMessage[] { pDcobjecttype, pCertificateCode });
		}
		
		public Task RemoveSigningCertificateAsync(MCode pDcobjecttype, MCode pCertificateCode)
		{
			return Connection.SendDeleteAsync<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/certificate/code({certificateCode})", new[] { "dcobjecttype", "certificateCode" }, new IMessage[] { pDcobjecttype, pCertificateCode });
		}
	}
}
