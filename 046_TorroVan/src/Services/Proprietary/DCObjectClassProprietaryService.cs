using TorroVan;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{

    /// <summary>
    /// Defines the methods that you can use to manage the drcobjectclass records in a database.
    /// </summary>
    internal sealed class DCObjectClassProprietaryService : IDCObjectClassService
    {
        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="pConnection">A connection instance.</param>
        public DCObjectClassProprietaryService(ConnectionWeb pConnection)
        {
            this.Connection = pConnection;
        }

        /// <summary>
        /// Connection.
        /// </summary>
        public ConnectionWeb Connection { get; }

        /// <summary>
        /// Add a dcobjectclass to the database.
        /// </summary>
        /// <param name="pData">Object class Data to create.</param>
        public MCode Create(MDCObjectClassCreateData pData)
        {
            // The database segment stays as a {database} placeholder with no matching name in the
            // array, so it is filled in by the connection, not by this call; the created code is
            // returned.
            MCode lCode = this.Connection.SendPost<MCode>("/database/code({database})/dcobjectclass", new string[0], new IMessage[0], pData);
            return lCode;
        }

        /// <summary>
        ///   Retrieve object class from the database.
        /// </summary>
        public IList<MDCObjectClassInfo> Search(MDCObjectClassSearchCriteria pCriteria)
        {
            // Search and Count hit the same URL and differ only in the "format" query value,
            // "info" for the matching records and "count" for their number, so the criteria object
            // is sent unchanged in both.
            IList<MDCObjectClassInfo> lList = this.Connection.SendGet<IList<MDCObjectClassInfo>>(
                "/database/code({database})/dcobjectclass",
                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[]
                {
                        new MCode("info"),
                        pCriteria
                }
                );
            return lList;
        }

        /// <summary>
        /// Counts the object classes matching the criteria without loading them; pass the same
        /// criteria as Search to get the size of its result.
        /// </summary>
        public MInteger Count(MDCObjectClassSearchCriteria pCriteria)
        {

            MInteger lInt = this.Connection.SendGet<MInteger>(
                "/database/code({database})/dcobjectclass",
                new string[0],
                new IMessage[0],
                new string[] { "format", "criteria" },
                new IMessage[]
                {
                        new MCode("count"),
                        pCriteria
                }
                );
            return lInt;
        }
        /// <summary>
        ///   Loads a dcobjectclass.
        /// </summary>
        /// <param name="pDcobjectclass">dcobjectclass to load.</param>
        public MDCObjectClassInfo Load(MCode pDcobjectclass)
        {
            // The name "dcobjectclass" in the first array binds to the {dcobjectclass}
            // placeholder, and its message is at the same index in the next array; both arrays
            // must keep the same order and length.
            return this.Connection.SendGet<MDCObjectClassInfo>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})",
                new string[] { "dcobjectclass" },
                new IMessage[]
                {
                        pDcobjectclass
                },
                new string[0],
                new IMessage[0]
                );
        }

        /// <summary>
        ///   Update a dcobjectclass record.
        /// </summary>
        /// <param name="pDcobjectclass">dcobjectclass to update.</param>
        /// <param name="pData">Data to change the dcobjectclass.</param>
        public void Update(MCode pDcobjectclass, MDCObjectClassUpdateData pData)
        {
            // Update is a POST to the record URL, not a PUT; the record to change is named in the
            // path and the changes travel in the body.
            this.Connection.SendPost<object>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})",
                new string[] { "dcobjectclass" },
                new IMessage[]
                {
                        pDcobjectclass
                },
                pData
                );
        }

        /// <summary>
        ///   Desactivate a dcobjectclass record.
        /// </summary>
        /// <param name="pDcobjectclass">dcobjectclass to desactivate.</param>
        public void Desactivate(MCode pDcobjectclass)
        {
            // Deactivation is its own sub-resource with no body, so the record stays on the server
            // and Reactivate can undo it, unlike Delete.
            this.Connection.SendPost<object>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})/desactivate",
                new string[] { "dcobjectclass" },
                new IMessage[]
                {
                        pDcobjectclass
                },
                null
                );
        }

        /// <summary>
        ///   Reactivate a dcobjectclass record.
        /// </summary>
        /// <param name="pDcobjectclass">dcobjectclass to reactivate.</param>
        public void Reactivate(MCode pDcobjectclass)
        {
            this.Connection.SendPost<object>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})/reactivate",
                new string[] { "dcobjectclass" },
                new IMessage[]
                {
                        pDcobjectclass
                },
                null
                );
        }

        /// <summary>
        /// Remove a dcobjectclass.
        /// </summary>
        /// <param name="pDcobjectclass">dcobjectclass to remove.</param>
        public void Delete(MCode pDcobjectclass)
        {
            // Delete removes the record itself; use Desactivate when the record should be kept but
            // made inactive.
            this.Connection.SendDelete<object>(
                "/database/code({database})/dcobjectclass/code({dcobjectclass})",
                new string[] { "dcobjectclass" },
                new IMessage[]
                {
                        pDcobjectclass
                }
                );
        }
    }
}
