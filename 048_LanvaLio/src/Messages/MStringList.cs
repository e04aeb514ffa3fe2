using System;
using System.Collections.Generic;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Liste de strings
    /// </summary>
    [Serializable]
    public class MStringList : IMessage
    {
        /// <summary>Liste des chaines</summary>
        [JsonProperty (PropertyName = "strings")]
        public IList<MString> Strings { get;  set;} = new List<MString>();
        /// <summary>
        /// Méthode d'initialisation.
        /// </summary>
        public virtual void Initialize()
        {
            // Strings is not cleared here; an existing list keeps its items.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Méthode d'initialisation des champs.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public MStringList()
        {
            // Strings has already been set to an empty list by its initialiser, so a new instance
            // never holds a null list.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MStringList(MStringList toCopy)
        {
            // Only the list is new; its MString items are the same objects as in toCopy, so
            // changing an item shows in both. Throws if toCopy.Strings is null.
            Strings = new List<MString>(toCopy.Strings);
        }

    }
}
