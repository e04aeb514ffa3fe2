using System;

using System.Xml.Serialization;

using Newtonsoft.Json;

using TorroVan.Types;

namespace TorroVan.Messages
{
    /// <summary>
    /// Auto Generated object
    /// 
    /// Warning, any change made in this file will be lost when the source file is regenerated.
    /// </summary>
    [Serializable]
    public class MDCObjectTypeContextUpdateIndexModelData : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        /// <para>ACCESSEUR model</para>
        /// </summary>
        [JsonProperty( PropertyName="model")]
        public MIndexModelInfo Model = null;

        /// <summary>
        /// <para>ACCESSEUR context</para>
        /// </summary>
        [JsonProperty( PropertyName="context")]
        public MDCObjectTypeCreateData Context = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectTypeContextUpdateIndexModelData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">The object to copy</param>
        public MDCObjectTypeContextUpdateIndexModelData(MDCObjectTypeContextUpdateIndexModelData toCopy)
        {
            // Context is copied through its runtime type, so the deep copy also runs the copy
            // constructors of MDCObjectTypeCreateData and its base.
            this.Model = toCopy.Model == null ? null : ((MIndexModelInfo)System.Activator.CreateInstance(toCopy.Model.GetType(), toCopy.Model));
            // A null Context stays null. Otherwise its template and certificate lists are copied
            // as new lists that hold the same items.
            this.Context = toCopy.Context == null ? null : ((MDCObjectTypeCreateData)System.Activator.CreateInstance(toCopy.Context.GetType(), toCopy.Context));
        }

        /// <summary>
        /// Initialisateur de l'objet
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }


        /// <summary>
        /// Methode d'initialisation des champs spécifiques
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
