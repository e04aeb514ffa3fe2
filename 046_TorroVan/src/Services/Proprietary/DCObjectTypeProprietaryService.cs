/*
 * Manages object types on the server: creating, searching, loading, updating, deactivating,
 * reactivating and deleting them. It also handles the binary content templates and signing
 * certificates attached to a type. Each method sends one request under
 * /database/code({database})/dcobjecttype. A type code, and a template or certificate code where
 * needed, fills a named path placeholder; the names and values are passed in matching order.
 * Data-carrying creates and updates go as multipart posts, state changes as posts with no body,
 * and reads as GETs. The file helpers first check the path, then download and write or open and
 * upload, and dispose the BinaryData either way.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services.Proprietary;
using TorroVan.Types;
using System;
using System.Collections.Generic;

using System.IO;

namespace TorroVan.Services.Proprietary
{
    /// <remarks>
    /// Code généré, ne pas éditer manuellement !
    /// </remarks>
    internal sealed class DCObjectTypeProprietaryService : IDCObjectTypeService
    {
        /// <summary>
        /// Keeps the connection unchecked; a null one fails only on the first request.
        /// </summary>
        public DCObjectTypeProprietaryService(ConnectionWeb pConnection)
        {
            this.Connection = pConnection;
        }

        public ConnectionWeb Connection { get; }

        public MCode Create(MDCObjectTypeCreateData pData)
        {
            // Sent as a multipart post, so the create data travels as form parts rather than a
            // plain body. The MCode returned is what Load, Update and the template methods take as
            // pDcobjecttype.
            return Connection.SendPostMultipart<MCode>("/database/code({database})/dcobjecttype", new string[] { }, new IMessage[] { }, pData);
            
        }

        public MInteger Count(MDCObjectTypeSearchCriteria pCriteria)
        {
            // Count, SearchCode and SearchInfo share this path and these criteria and differ only
            // in the format value. For example, "count" yields an MInteger here, while "code" and
            // "info" yield lists of codes or infos.
            return Connection.SendGet<MInteger>("/database/code({database})/dcobjecttype", new string[] { }, new IMessage[] { }, new string[] { "format", "criteria" }, new IMessage[] { new MCode(@"count"), pCriteria });
        }

        public IList<MCode> SearchCode(MDCObjectTypeSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MCode>>("/database/code({database})/dcobjecttype", new string[] { }, new IMessage[] { }, new string[] { "format", "criteria" }, new IMessage[] { new MCode(@"code"), pCriteria });
        }

        public IList<MDCObjectTypeInfo> SearchInfo(MDCObjectTypeSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MDCObjectTypeInfo>>("/database/code({database})/dcobjecttype", new string[] { }, new IMessage[] { }, new string[] { "format", "criteria" }, new IMessage[] { new MCode(@"info"), pCriteria });
        }

        public IList<MCode> SearchCommonIndexModels(MDCObjectTypeSearchCriteria pCriteria)
        {
            // Unlike the other searches, this posts the criteria as the request body instead of as
            // a query parameter.
            return Connection.SendPost<IList<MCode>>("/database/code({database})/dcobjecttype/commonindexmodels", new string[] { }, new IMessage[] { }, pCriteria);
        }

        public MDCObjectTypeInfo Load(MCode pDcobjecttype)
        {
            // The name "dcobjecttype" must match the {dcobjecttype} placeholder, and the value at
            // the same index fills it. The trailing empty arrays add no query parameters.
            return Connection.SendGet<MDCObjectTypeInfo>("/database/code({database})/dcobjecttype/code({dcobjecttype})", new string[] {@"dcobjecttype"}, new IMessage[] {pDcobjecttype}, new string[] {  }, new IMessage[] {  });
        }
        
        public MIndexModelInfo UpdateIndexModelBasedOnContext(MDCObjectTypeContextUpdateIndexModelData pUpdateData)
        {
            // Sent as a multipart post to an action path that carries no type code; the update
            // data alone says what to change.
            return Connection.SendPostMultipart<MIndexModelInfo>("/database/code({database})/dcobjecttype/updateIndexModelBasedOnContext", new string[] { }, new IMessage[] { }, pUpdateData);
        }

        public IList<MCodeList> ComputeTypePaths(MCode pDcobjecttype)
        {
            // Returns a list of code lists for the given type.
            return Connection.SendGet<IList<MCodeList>>("/database/code({database})/dcobjecttype/code({dcobjecttype})/typepath", new string[] {@"dcobjecttype"}, new IMessage[] {pDcobjecttype}, new string[] {  }, new IMessage[] {  });
        }
        
        public void Update(MCode pDcobjecttype, MDCObjectTypeData pData)
        {
            // The object type argument is only a placeholder and the result is discarded. Unlike
            // UpdateBinaryContentTemplate, this update goes as multipart.
            Connection.SendPostMultipart<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/update", new string[] {@"dcobjecttype"}, new IMessage[] {pDcobjecttype}, pData);
        }

        public void Desactivate(MCode pDcobjecttype)
        {
            // The body is null because the path segment alone names the action. Reactivate is the
            // same call with the reactivate segment.
            Connection.SendPost<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/desactivate", new string[] {@"dcobjecttype"}, new IMessage[] {pDcobjecttype}, null);
        }

        public void Reactivate(MCode pDcobjecttype)
        {
            Connection.SendPost<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/reactivate", new string[] {@"dcobjecttype"}, new IMessage[] {pDcobjecttype}, null);
        }

        public void Delete(MCode pDcobjecttype)
        {
            // Uses the same path as Load; the DELETE method is what makes it a removal.
            Connection.SendDelete<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})", new string[] {@"dcobjecttype"}, new IMessage[] {pDcobjecttype});
        }
    
        public MCode AddBinaryContentTemplate(MCode pDcobjecttype, MDCObjectTypeBCTemplateCreateData pTemplate)
        {
            // Adds a template under the type and returns an MCode, which is passed as
            // pTemplateCode to the download, upload, update and remove calls.
            return Connection.SendPostMultipart<MCode>("/database/code({database})/dcobjecttype/code({dcobjecttype})/template", new string[] {@"dcobjecttype"}, new IMessage[] {pDcobjecttype}, pTemplate);
        }

        public BinaryData DownloadBinaryContentTemplate(MCode pDcobjecttype, MCode pTemplateCode)
        {
            // The caller owns the returned BinaryData and should dispose it, as
            // DownloadBinaryContentTemplateToFile does with using.
            return Connection.SendGet<BinaryData>("/database/code({database})/dcobjecttype/code({dcobjecttype})/template/code({templateCode})/file", new string[] {@"dcobjecttype",@"templateCode"}, new IMessage[] {pDcobjecttype,pTemplateCode}, new string[] {  }, new IMessage[] {  });
        }
        
        public void DownloadBinaryContentTemplateToFile(MCode pDcobjecttype, MCode pTemplateCode, string pDestinationFile)
        {
            // Checked before any request, so a blank destination never starts a download.
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            using (BinaryData data = DownloadBinaryContentTemplate(pDcobjecttype, pTemplateCode))
            {
                // GetDirectoryName gives an empty string for a bare name such as "tpl.docx". In
                // that case directory creation is skipped and the path stays relative.
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    // CreateDirectory also creates missing parents. For example, out/a/b is built
                    // whole when only out exists.
                    Directory.CreateDirectory(dir);
                }
                // Copied inside the using block, so the data is still open during the copy and is
                // disposed even if the copy throws.
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public void UploadBinaryContentTemplate(MCode pDcobjecttype, MCode pTemplateCode, BinaryData pDataToUpload)
        {
            // Replaces the template's file with a PUT to the same path the download reads.
            Connection.SendPutFile<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/template/code({templateCode})/file", new string[] {@"dcobjecttype",@"templateCode"}, new IMessage[] {pDcobjecttype,pTemplateCode}, pDataToUpload);
        }

        public void UploadBinaryContentTemplateFromFile(MCode pDcobjecttype, MCode pTemplateCode, string pFileToUpload)
        {
            if (string.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", nameof(pFileToUpload));
            }
            // File.Exists is also false for a directory path, so a folder name is rejected here
            // too.
            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }
            // The BinaryData is disposed once the upload returns or throws.
            using (BinaryData data = new BinaryData(pFileToUpload, false))
            {
                UploadBinaryContentTemplate(pDcobjecttype, pTemplateCode, data);
            }
        }

        public void UpdateBinaryContentTemplate(MCode pDcobjecttype, MCode pTemplateCode, MDCObjectTypeBCTemplateUpdateData pUpdateData)
        {
            // Updates the template's details with a plain post to its item path; the file content
            // changes only through UploadBinaryContentTemplate.
            Connection.SendPost<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/template/code({templateCode})", new string[] {@"dcobjecttype",@"templateCode"}, new IMessage[] {pDcobjecttype,pTemplateCode}, pUpdateData);
        }

        public void RemoveBinaryContentTemplate(MCode pDcobjecttype, MCode pTemplateCode)
        {
            Connection.SendDelete<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/template/code({templateCode})", new string[] {@"dcobjecttype",@"templateCode"}, new IMessage[] {pDcobjecttype,pTemplateCode});
        }


        public MDCObjectTypeSigningCertificateBaseInfo AddSigningCertificate(MCode pDcobjecttype, MDCObjectTypeSigningCertificateCreateData pCertificate)
        {
            // Returns a base info object rather than a bare code. That object's code is what the
            // download and remove calls expect as pCertificateCode.
            return Connection.SendPostMultipart<MDCObjectTypeSigningCertificateBaseInfo>("/database/code({database})/dcobjecttype/code({dcobjecttype})/certificate", new string[] {@"dcobjecttype"}, new IMessage[] {pDcobjecttype}, pCertificate);
        }

        public BinaryData DownloadSigningCertificate(MCode pDcobjecttype, MCode pCertificateCode)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/dcobjecttype/code({dcobjecttype})/certificate/code({certificateCode})/file", new string[] {@"dcobjecttype",@"certificateCode"}, new IMessage[] {pDcobjecttype,pCertificateCode}, new string[] {  }, new IMessage[] {  });
        }
        
        /// <summary>
        /// Same steps as DownloadBinaryContentTemplateToFile: check the name, download, create
        /// missing folders, copy, dispose.
        /// </summary>
        public void DownloadSigningCertificateToFile(MCode pDcobjecttype, MCode pCertificateCode, string pDestinationFile)
        {
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }
            using (BinaryData data = DownloadSigningCertificate(pDcobjecttype, pCertificateCode))
            {
                string dir = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                data.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public void RemoveSigningCertificate(MCode pDcobjecttype, MCode pCertificateCode)
        {
            // Uses the same item path as the certificate's file, minus the /file segment.
            Connection.SendDelete<object>("/database/code({database})/dcobjecttype/code({dcobjecttype})/certificate/code({certificateCode})", new string[] {@"dcobjecttype",@"certificateCode"}, new IMessage[] {pDcobjecttype,pCertificateCode});
        }


    }
}
