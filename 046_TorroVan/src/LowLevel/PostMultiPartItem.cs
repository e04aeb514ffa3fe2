/*
 * Describes one part of a multipart/form-data body. SerializeHeaders writes the boundary line and
 * part headers from Boundary, Name, FileName and ContentType. The item owns its Content stream and
 * closes it on Dispose.
 */
using System;
using System.IO;

namespace TorroVan.LowLevel
{
    public class PostMultiPartItem : IDisposable
    {
        private bool disposedValue;

        public PostMultiPartItem() 
        { 
        }
        public PostMultiPartItem(string name) : this()
        {
            Name = name;
        }

        public string FileName
        {
            get;
            set;
        }

        public string ContentType
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public Stream Content
        {
            get;
            set;
        }


        public string Boundary
        {
            get;
            set;
        }

        /// <summary>
        /// Example: Boundary "xyz", Name "file", FileName "a.txt" and ContentType "text/plain" give
        /// --xyz, CRLF, Content-Disposition: form-data;name="file";filename="a.txt"; CRLF,
        /// Content-Type: text/plain CRLF, CRLF. A null or empty Name, FileName or ContentType is
        /// left out. Boundary is used as it stands.
        /// </summary>
        public string SerializeHeaders()
        {
            string retval = "--" + Boundary + "\r\nContent-Disposition: form-data;";
            if (!string.IsNullOrEmpty(Name))
            {
                retval = retval + "name=\"" + Name + "\";";
            }

            if (!string.IsNullOrEmpty(FileName))
            {
                retval = retval + "filename=\"" + FileName + "\";";
            }

            retval += "\r\n";

            if (!string.IsNullOrEmpty(ContentType))
            {
                retval = retval + "Content-Type: " + ContentType + "\r\n";
            }

            // This empty line ends the part headers, so the part's body bytes must follow the
            // returned text directly.
            retval += "\r\n";


            return retval;
        }

        #region IDisposable Support
        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes repeated Dispose calls do nothing. Setting Content to null keeps
            // a later Dispose from touching the closed stream.
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (Content != null)
                    {
                        Content.Close();
                        Content.Dispose();
                        Content = null;
                    }
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }
        #endregion
    }
}
