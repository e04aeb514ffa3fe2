/*
 * Static wrappers for digital-signature operations under
 * /database/code({database})/digitalsignature, each sending one request through the given
 * Connection. The preparation calls return the same data type they receive (MSignatureData,
 * MSignatureBatchData), while Sign, SignBatch and AddSignature return codes. Calls that carry
 * signing payloads use SendPostMultipart, whereas PrepareSign, ValidateDocument and
 * SynchronizeSignatures use plain SendPost. Collection reads share one URL and differ by a
 * "format" value of count, code or info. Per-signature reads put the code in the path and append
 * /validate or /file for the validation and file sub-resources.
 */
namespace TorroVan.Services.API
{
    using System.Collections.Generic;
    using TorroVan.LowLevel;
    using TorroVan.Messages;
    using TorroVan.Services;
    using TorroVan.Types;

    public class DigitalSignature
    {
        /// <summary>
        /// The private constructor blocks instantiation; every member of this class is static.
        /// </summary>
        private DigitalSignature()
        {
        }         /// <summary>
          /// Prépare la signature d'un document
          /// </summary>
        public static MSignatureData PrepareSign(MSignatureData definition_, Connection connection_)
        {
            // Plain POST with the definition as the body; the reply is read back as the same
            // MSignatureData type.
            return connection_.SendPost<MSignatureData>(@"/database/code({database})/digitalsignature/preparesign", new string[]{}, new IMessage[]{}, definition_);
        }

        /// <summary>
        /// Permet de signer un document
        /// </summary>
        public static MCode Sign(MSignatureCreateData signData_, Connection connection_)
        {
            // Unlike PrepareSign, this sends the create data as a multipart POST and reads back a
            // single code.
            return connection_.SendPostMultipart<MCode>(@"/database/code({database})/digitalsignature", new string[]{}, new IMessage[]{}, signData_);
        }

        public static MSignatureBatchData PrepareSignBatch(MSignatureBatchData batchData_, Connection connection_)
        {
            // Batch preparation is also multipart and returns the MSignatureBatchData type it was
            // given.
            return connection_.SendPostMultipart<MSignatureBatchData>(@"/database/code({database})/digitalsignature/preparesignbatch", new string[]{}, new IMessage[]{}, batchData_);
        }

        public static IList<MCode> SignBatch(MSignatureBatchCreateData signBatchData_, Connection connection_)
        {
            // One multipart request covers the whole batch and yields a single list of codes.
            return connection_.SendPostMultipart<IList<MCode>>(@"/database/code({database})/digitalsignature/signbatch", new string[]{}, new IMessage[]{}, signBatchData_);
        }

        public static MCode AddSignature(MSignatureAddData signData_, Connection connection_)
        {
            return connection_.SendPostMultipart<MCode>(@"/database/code({database})/digitalsignature/add", new string[]{}, new IMessage[]{}, signData_);
        }

        public static MInteger Count(MSignatureSearchCriteria criteria_, Connection connection_)
        {
            // Format "count" returns an MInteger; SearchIds sends "code" for a code list, and
            // Search sends "info" for full records, all on this URL.
            return connection_.SendGet<MInteger>(@"/database/code({database})/digitalsignature", new string[]{}, new IMessage[]{}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("count"), criteria_});
        }

        public static IList<MCode> SearchIds(MSignatureSearchCriteria criteria_, Connection connection_)
        {
            return connection_.SendGet<IList<MCode>>(@"/database/code({database})/digitalsignature", new string[]{}, new IMessage[]{}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("code"), criteria_});
        }

        public static IList<MSignatureInfo> Search(MSignatureSearchCriteria criteria_, Connection connection_)
        {
            return connection_.SendGet<IList<MSignatureInfo>>(@"/database/code({database})/digitalsignature", new string[]{}, new IMessage[]{}, new string[] {"format", "criteria"}, new IMessage[] {new MCode("info"), criteria_});
        }

        /// <summary>
        /// Reads the signature resource itself; Validate and Download append /validate and /file to
        /// this same path.
        /// </summary>
        public static MSignatureInfo Load(MCode digitalsignature_, Connection connection_)
        {
            return connection_.SendGet<MSignatureInfo>(@"/database/code({database})/digitalsignature/code({digitalsignature})", new string[] {"digitalsignature"}, new IMessage[] {digitalsignature_}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Retourne les signatures associées à un document
        /// </summary>
        public static MDocumentSignatureValidationInfo ValidateDocument(MDocumentSignatureValidationRequest validationRequest_, Connection connection_)
        {
            // The validation request travels as a POST body rather than as query parameters.
            return connection_.SendPost<MDocumentSignatureValidationInfo>(@"/database/code({database})/digitalsignature/validatedocument", new string[]{}, new IMessage[]{}, validationRequest_);
        }

        /// <summary>
        /// Synchronise les signatures associées à un document avec l'affichage souhaité
        /// </summary>
        public static void SynchronizeSignatures(MDocumentSignatureSynchronizationRequest synchronizationRequest_, Connection connection_)
        {
            // The synchronization request is posted and the response is read as object and
            // dropped.
            connection_.SendPost<object>(@"/database/code({database})/digitalsignature/synchronize", new string[]{}, new IMessage[]{}, synchronizationRequest_);
        }

        /// <summary>
        /// Permet de télécharger l'apparence visible d'une signature
        /// </summary>
        public static BinaryData DownloadVisibleSignature(MString visiblesignature_, Connection connection_)
        {
            // The placeholder value is an MString here, not the MCode used by the other
            // per-signature paths, and the reply is raw BinaryData.
            return connection_.SendGet<BinaryData>(@"/database/code({database})/digitalsignature/visiblesignature/code({visiblesignature})", new string[] {"visiblesignature"}, new IMessage[] {visiblesignature_}, new string[]{}, new IMessage[]{});
        }

        /// <summary>
        /// Permet de valider une signature
        /// </summary>
        public static MSignatureValidationInfo Validate(MCode digitalsignature_, Connection connection_)
        {
            return connection_.SendGet<MSignatureValidationInfo>(@"/database/code({database})/digitalsignature/code({digitalsignature})/validate", new string[] {"digitalsignature"}, new IMessage[] {digitalsignature_}, new string[]{}, new IMessage[]{});
        }

        public static BinaryData Download(MCode digitalsignature_, Connection connection_)
        {
            // Returns the raw BinaryData of the /file sub-resource for one signature code.
            return connection_.SendGet<BinaryData>(@"/database/code({database})/digitalsignature/code({digitalsignature})/file", new string[] {"digitalsignature"}, new IMessage[] {digitalsignature_}, new string[]{}, new IMessage[]{});
        }

    }
}
