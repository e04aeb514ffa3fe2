using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.Proprietary
{
    /// <summary>
    /// Proprietary implementation of <see cref="IBarcodeService"/>
    /// </summary>
    internal sealed class BarcodeProprietaryService : IBarcodeService
    {
        /// <summary>
        /// Constructor of <see cref="BarcodeProprietaryService"/>
        /// </summary>
        /// <param name="pConnection">Connection exclusively used by this service</param>
        public BarcodeProprietaryService(ConnectionWeb pConnection)
        {
            // Every barcode route below is scoped by the "{database}" placeholder, which is
            // resolved through this connection.
            Connection = pConnection;
        }

        /// <summary>
        /// Connection exclusively used by this service
        /// </summary>
        public ConnectionWeb Connection { get; }

        #region IBarcodeService Members

        /// <summary>
        /// Search barcodes by criteria
        /// </summary>
        /// <param name="pCriteria">Criteria of barcodes to search</param>
        /// <returns>Barcodes found</returns>
        public IList<MBarcodeInfo> Search(MBarcodeSearchCriteria pCriteria)
        {
            // The "info" format asks for full barcode details, while Count sends "count" on the
            // same route.
            return Connection.SendGet<IList<MBarcodeInfo>>("/database/code({database})/barcode", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// Count barcodes by criteria
        /// </summary>
        /// <param name="pCriteria">Criteria of barcodes to count</param>
        /// <returns>Count result</returns>
        public MInteger Count(MBarcodeSearchCriteria pCriteria)
        {
            // The criteria are sent just as in Search, so a count and a list built from the same
            // criteria object describe the same set.
            return Connection.SendGet<MInteger>("/database/code({database})/barcode", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Load barcode by his code
        /// </summary>
        /// <param name="pBarcode">Barcode code to load</param>
        /// <returns>Barcode found</returns>
        public MBarcodeInfo Load(MCode pBarcode)
        {
            // The placeholder name "barcode" must match "{barcode}" in the route.
            return Connection.SendGet<MBarcodeInfo>("/database/code({database})/barcode/code({barcode})", new[] { "barcode" }, new IMessage[] { pBarcode }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Reconciliate barocode
        /// </summary>
        /// <param name="pData">Data to reconciliate barcode</param>
        /// <returns>Barcode code reconciliated</returns>
        public MCode Reconciliate(MBarcodeReconciliationData pData)
        {
            // Reconciliation is sent as multipart rather than as a plain POST, and the whole data
            // message is passed as the multipart content.
            return Connection.SendPostMultipart<MCode>("/database/code({database})/barcode/reconciliate", new string[0], new IMessage[0], pData);
        }

        /// <summary>
        /// Reconciliate barocode with image recognition
        /// </summary>
        /// <param name="pData">Data to reconciliate barcode from image recognition</param>
        /// <returns>Barcode code reconciliated</returns>
        public MCode ReconciliateFromImage(MBarcodeReconciliationDataWithRecognition pData)
        {
            // Recognition uses its own "reconciliateFromImage" route, and the camel case in the
            // route has to be kept exactly as written.
            return Connection.SendPostMultipart<MCode>("/database/code({database})/barcode/reconciliateFromImage", new string[0], new IMessage[0], pData);
        }

        /// <summary>
        /// Load barcode configuration for database
        /// </summary>
        /// <returns>Barcode configuration</returns>
        public MDatabaseBarcodeOptions LoadConfiguration()
        {
            // The configuration is read with a GET on a fixed sub-route that has neither a code
            // placeholder nor query values.
            return Connection.SendGet<MDatabaseBarcodeOptions>("/database/code({database})/barcode/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Save barcode configuration of database
        /// </summary>
        /// <param name="pBarcodeConfiguration">Configuration to save</param>
        public void SaveConfiguration(MDatabaseBarcodeOptions pBarcodeConfiguration)
        {
            // Saving uses PUT on the same route as LoadConfiguration, while entity updates
            // elsewhere in this service use POST.
            Connection.SendPut<object>("/database/code({database})/barcode/configuration", new string[0], new IMessage[0], pBarcodeConfiguration);
        }

        /// <summary>
        /// Delete a barcode
        /// </summary>
        /// <param name="pBarcode">Code of barcode to delete</param>
        public void Delete(MCode pBarcode)
        {
            // A DELETE on the single barcode's code route, with the code bound by position to
            // "{barcode}".
            Connection.SendDelete<object>("/database/code({database})/barcode/code({barcode})", new[] { "barcode" }, new IMessage[] { pBarcode });
        }
        #endregion
    }
}
