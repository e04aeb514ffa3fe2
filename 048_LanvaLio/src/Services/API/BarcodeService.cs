using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Service that allow to work with Barcodes
    /// </summary>
    sealed class BarcodeService : IBarcodeService, IService
    {

        /// <summary>
        /// The connection passed in is kept for the lifetime of the service.
        /// </summary>
        public BarcodeService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        public IConnection Connection { get; }

        /// <summary>
        /// List the barcodes by applying the filters
        /// </summary>
        /// <param name="pCriteria">The criteria of research</param>
        public IList<MBarcodeInfo> Search(MBarcodeSearchCriteria pCriteria)
        {
            // Search and Count share the /barcode route and the criteria. The "format" query value
            // alone decides between a list ("info") and a number ("count").
            return Connection.SendGet<IList<MBarcodeInfo>>("/database/code({database})/barcode", new string[] { }, new IMessage[] { }
                    , new[] {"format", "criteria"}, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// List the barcodes by applying the filters
        /// </summary>
        /// <param name="pCriteria">The criteria of research</param>
        public Task<IList<MBarcodeInfo>> SearchAsync(MBarcodeSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MBarcodeInfo>>("/database/code({database})/barcode", new string[] { }, new IMessage[] { }
                , new[] {"format", "criteria"}, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Count the barcodes by applying the filters
        /// </summary>
        /// <param name="pCriteria">The criteria of research</param>
        public MInteger Count(MBarcodeSearchCriteria pCriteria)
        {
            // Count must send "count", because the response is read as an MInteger, not a list.
            return Connection.SendGet<MInteger>("/database/code({database})/barcode", new string[] { }, new IMessage[] { }
                    , new[] {"format", "criteria"}, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Count the barcodes by applying the filters
        /// </summary>
        /// <param name="pCriteria">The criteria of research</param>
        public Task<MInteger> CountAsync(MBarcodeSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/barcode", new string[] { }, new IMessage[] { }
                , new[] {"format", "criteria"}, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Return the information of the barcode specified
        /// </summary>
        /// <param name="pBarcode">The identifier of the barcode</param>
        public MBarcodeInfo Load(MCode pBarcode)
        {
            return Connection.SendGet<MBarcodeInfo>("/database/code({database})/barcode/code({barcode})", new[] {"barcode"}, new IMessage[] {pBarcode}
                    , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Return the information of the barcode specified
        /// </summary>
        /// <param name="pBarcode">The identifier of the barcode</param>
        public Task<MBarcodeInfo> LoadAsync(MCode pBarcode)
        {
            return Connection.SendGetAsync<MBarcodeInfo>("/database/code({database})/barcode/code({barcode})", new[] {"barcode"}, new IMessage[] {pBarcode}
                , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Reconciliate and save the document of the barcode (only one tiff or one pdf file is allowed, as many xml files as you want)
        /// </summary>
        /// <param name="pData">The reconciliation data</param>
        public MCode Reconciliate(MBarcodeReconciliationData pData)
        {
            // This is sent as multipart because the files travel alongside the data. At most one
            // tiff or pdf is allowed, with any number of xml files.
            return Connection.SendPostMultipart<MCode>("/database/code({database})/barcode/reconciliate", new string[] { }, new IMessage[] { }
                    , pData);
        }

        /// <summary>
        /// Reconciliate and save the document of the barcode (only one tiff or one pdf file is allowed, as many xml files as you want)
        /// </summary>
        /// <param name="pData">The reconciliation data</param>
        public Task<MCode> ReconciliateAsync(MBarcodeReconciliationData pData)
        {
            return Connection.SendPostMultipartAsync<MCode>("/database/code({database})/barcode/reconciliate", new string[] { }, new IMessage[] { }
                , pData);
        }

        /// <summary>
        /// Reconciliate and save the document of the barcode (only one image file is allowed)
        /// </summary>
        /// <param name="pData">The reconciliation data</param>
        public MCode ReconciliateFromImage(MBarcodeReconciliationDataWithRecognition pData)
        {
            // This uses the same multipart sending as Reconciliate but a different route and data
            // type. Only one image file is allowed here.
            return Connection.SendPostMultipart<MCode>("/database/code({database})/barcode/reconciliateFromImage", new string[] { }, new IMessage[] { }
                    , pData);
        }

        /// <summary>
        /// Reconciliate and save the document of the barcode (only one image file is allowed)
        /// </summary>
        /// <param name="pData">The reconciliation data</param>
        public Task<MCode> ReconciliateFromImageAsync(MBarcodeReconciliationDataWithRecognition pData)
        {
            return Connection.SendPostMultipartAsync<MCode>("/database/code({database})/barcode/reconciliateFromImage", new string[] { }, new IMessage[] { }
                , pData);
        }

        /// <summary>
        /// Load the database configuration barcode
        /// </summary>
        public MDatabaseBarcodeOptions LoadConfiguration()
        {
            // GET and PUT share the configuration route. Load reads the options and
            // SaveConfiguration overwrites them.
            return Connection.SendGet<MDatabaseBarcodeOptions>("/database/code({database})/barcode/configuration", new string[] { }, new IMessage[] { }
                    , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Load the database configuration barcode
        /// </summary>
        public Task<MDatabaseBarcodeOptions> LoadConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabaseBarcodeOptions>("/database/code({database})/barcode/configuration", new string[] { }, new IMessage[] { }
                , new string[] { }, new IMessage[] { });
        }

        /// <summary>
        /// Save the database configuration barcode
        /// </summary>
        /// <param name="pBarcodeConfiguration">The barcode configuration</param>
        public void SaveConfiguration(MDatabaseBarcodeOptions pBarcodeConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/barcode/configuration", new string[] { }, new IMessage[] { }
                    , pBarcodeConfiguration);
        }

        /// <summary>
        /// Save the database configuration barcode
        /// </summary>
        /// <param name="pBarcodeConfiguration">The barcode configuration</param>
        public Task SaveConfigurationAsync(MDatabaseBarcodeOptions pBarcodeConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/barcode/configuration", new string[] { }, new IMessage[] { }
                , pBarcodeConfiguration);
        }

        /// <summary>
        /// Delete the specified barcode
        /// </summary>
        /// <param name="pBarcode">The identifier of the barcode to delete</param>
        public void Delete(MCode pBarcode)
        {
            // Deletion is addressed only by the path identifier, and no body is sent.
            Connection.SendDelete<object>("/database/code({database})/barcode/code({barcode})", new[] {"barcode"}, new IMessage[] {pBarcode});
        }

        /// <summary>
        /// Delete the specified barcode
        /// </summary>
        /// <param name="pBarcode">The identifier of the barcode to delete</param>
        public Task DeleteAsync(MCode pBarcode)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/barcode/code({barcode})", new[] {"barcode"}, new IMessage[] {pBarcode});
        }
    }}
