/*
 * Wraps the server's barcode routes in static methods that forward route templates, path values,
 * query values or bodies to a Connection. Barcodes are listed or counted through one GET route
 * whose format query value picks info rows or an MInteger, and a single barcode is loaded or
 * deleted by its code. Reconciliation goes out as multipart POST and returns a code, and the
 * database barcode options are read with GET and saved with PUT on a shared configuration route.
 */
using TorroVan;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using System.Collections.Generic;

namespace TorroVan.Services
{
    namespace API
    {
        public class Barcode
        {
            /// <summary>
            /// The private constructor stops instances from being created, so only the static
            /// members are used.
            /// </summary>
            private Barcode() { }

            public static IList<MBarcodeInfo> Search(MBarcodeSearchCriteria criteria_, Connection connection_)
            {
                return connection_.SendGet<IList<MBarcodeInfo>>( "/database/code({database})/barcode", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "info" ), criteria_ } );
            }

            public static MInteger Count(MBarcodeSearchCriteria criteria_, Connection connection_)
            {
                // Same route and criteria as Search; only the "count" format value turns the reply
                // into a single MInteger.
                return connection_.SendGet<MInteger>( "/database/code({database})/barcode", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "count" ), criteria_ } );
            }

            public static MBarcodeInfo Load(MCode barcode_, Connection connection_)
            {
                return connection_.SendGet<MBarcodeInfo>( "/database/code({database})/barcode/code({barcode})", new string[] { "barcode" }, new IMessage[] { barcode_ }, new string[0], new IMessage[0] );
            }

            public static MCode Reconciliate(MBarcodeReconciliationData data_, Connection connection_)
            {
                // Reconciliation data is sent as a multipart POST rather than the plain POST used
                // by other creating calls, and the reply is read as an MCode.
                return connection_.SendPostMultipart<MCode>( "/database/code({database})/barcode/reconciliate", new string[0], new IMessage[0], data_ );
            }

            public static MCode ReconciliateFromImage(MBarcodeReconciliationDataWithRecognition data_, Connection connection_)
            {
                // The same multipart call as Reconciliate, aimed at the reconciliateFromImage
                // route with the data type that adds recognition.
                return connection_.SendPostMultipart<MCode>("/database/code({database})/barcode/reconciliateFromImage", new string[0], new IMessage[0], data_);
            }

            public static MDatabaseBarcodeOptions LoadConfiguration( Connection connection_ )
            {
                return connection_.SendGet<MDatabaseBarcodeOptions>( "/database/code({database})/barcode/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0] );
            }

            public static void SaveConfiguration(MDatabaseBarcodeOptions barcodeConfiguration_, Connection connection_)
            {
                connection_.SendPut<object>("/database/code({database})/barcode/configuration", new string[0], new IMessage[0], barcodeConfiguration_);
            }

            public static void Delete(MCode barcode_, Connection connection_)
            {
                connection_.SendDelete<object>("/database/code({database})/barcode/code({barcode})", new string[] { "barcode" }, new IMessage[] { barcode_ });
            }
        }
    }
}
