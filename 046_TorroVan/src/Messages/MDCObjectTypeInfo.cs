/*
 * Extends the object type settings with identity and status (code, object class, state, last
 * update date) and a list of binary content templates, and adds two lookups by code. Construction
 * and Initialize run the base defaults first, then this class's own step, which sets nothing. Each
 * lookup walks a list in order, returns the first entry whose Code.Code equals the requested one
 * with ==, and throws BadAPIUsageServiceException when none matches.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    #region Class MDCObjectTypeInfo
    [System.Serializable]
    public class MDCObjectTypeInfo : MDCObjectTypeData
    {
        [JsonProperty(PropertyName="code")]
        public MCode Code;
        [JsonProperty(PropertyName="objectClass")]
        public MCode ObjectClass;
        [JsonProperty(PropertyName="state")]
        public MState State;
        /// <summary>
        /// A DateTime value, so it is DateTime.MinValue until set and is copied by value.
        /// </summary>
        [JsonProperty(PropertyName="lastUpdateDate")]
        public DateTime LastUpdateDate;
        [JsonProperty(PropertyName="binaryContentTemplates")]
        public IList<MDCObjectTypeBCTemplateBaseInfo> BinaryContentTemplates = new List<MDCObjectTypeBCTemplateBaseInfo>(); 


        /// <summary>
        /// default constructor
        /// </summary>
        public MDCObjectTypeInfo() : base()
        {
            InitializeSpecificFields();
        }


        /// <summary>
        /// deep copy constructor
        /// </summary>
        public MDCObjectTypeInfo(MDCObjectTypeInfo toCopy) : base(toCopy)
        {
            Code = (toCopy.Code != null) ? (MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code }) : null;
            ObjectClass = (toCopy.ObjectClass != null) ? (MCode)System.Activator.CreateInstance(toCopy.ObjectClass.GetType(), new object[] { toCopy.ObjectClass }) : null;
            State = (toCopy.State != null) ? (MState)System.Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State }) : null;
            LastUpdateDate = toCopy.LastUpdateDate;
            // The templates list is new, but the template objects in it are shared with the
            // source.
            BinaryContentTemplates = new List<MDCObjectTypeBCTemplateBaseInfo>(toCopy.BinaryContentTemplates);
        }

        /// <summary>
        /// Returns this object to the same state as when it was first instantiated using a default public constructor.
        /// </summary>
        public override void Initialize()
        {
            // Base defaults are set first, then this class's; the order lets a derived default
            // override a base one.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            #region Init of fields having non-null default values
            #endregion

            #region Initialisation of lists of messages and nullable fields
            #endregion
        }


        /// <summary>
        /// Example: with templates coded A and B, asking for B returns the second entry and asking
        /// for C throws. An empty list throws before templateCode is read, while a null
        /// templateCode or an entry with a null Code fails with NullReferenceException once the
        /// loop compares.
        /// </summary>
        public MDCObjectTypeBCTemplateBaseInfo GetBinaryContentTemplateInfo(MCode templateCode)
        {
            foreach (MDCObjectTypeBCTemplateBaseInfo oBCInfo in BinaryContentTemplates)
            {
                if (oBCInfo.Code.Code == templateCode.Code)
                {
                    return oBCInfo;
                }
            }

            throw new BadAPIUsageServiceException("Unknown binary content template.");
        }

        /// <summary>
        /// A null VersionOptions or SignatureOptions gives the same exception as an unknown code,
        /// so callers cannot tell the two cases apart; a null SigningCertificates list fails in the
        /// foreach with NullReferenceException.
        /// </summary>
        public MDCObjectTypeSigningCertificateBaseInfo GetSigningCertificateInfo(MCode signingCertificateCode)
        {
            if (VersionOptions != null && VersionOptions.SignatureOptions != null)
            {
                foreach (MDCObjectTypeSigningCertificateBaseInfo oSCInfo in VersionOptions.SignatureOptions.SigningCertificates)
                {
                    if (oSCInfo.Code.Code == signingCertificateCode.Code)
                    {
                        return oSCInfo;
                    }
                }
            }

            throw new BadAPIUsageServiceException("Unknown signing certificate.");
        }
    }
    #endregion

}
