/*
 * Exception for an error answer from the REST API, keeping the response code and the server's
 * MServerError. Message and Details come from that error and are empty without one. The
 * parameterless constructor leaves ResponseCode at 0 and ServerError null.
 */
using TorroVan.Messages;
using System;

namespace TorroVan.LowLevel
{
    public class TorroVanRestApiException : Exception
    {
        public TorroVanRestApiException() { }
        public TorroVanRestApiException(int responseCode, MServerError serverError)
        {
            ResponseCode = responseCode;
            ServerError = serverError;
        }

        public MServerError ServerError
        {
            get;
            private set;
        }

        public int ResponseCode
        {
            get;
            private set;
        }

        public override string Message
        {
            get
            {
                if (ServerError != null)
                    return ServerError.Message;
                return string.Empty;
            }
        }

        public string Details
        {
            get
            {
                if (ServerError != null)
                    return ServerError.Details;
                return string.Empty;
            }
        }


        /// <summary>
        /// The text holds only the message and details, without the response code or stack trace.
        /// </summary>
        public override string ToString()
        {
            return "Error sent by REST API: \n\tMessage: " + Message + "\n\tDetail: " + Details;
        }
    }
}
