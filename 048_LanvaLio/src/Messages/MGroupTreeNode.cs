/*
 * Represents one node of a grouping tree: the field that is grouped on, the value of that group,
 * and child nodes of the same type. Nesting nodes builds a tree of any depth. Nodes starts as an
 * empty list, so a leaf has zero children rather than null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MGroupTreeNode : IMessage
    {
        #region Public properties

        [JsonProperty(PropertyName = "field")]
        public MCode Field { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "nodes")]
        public IList<MGroupTreeNode> Nodes { get; set; } = new List<MGroupTreeNode>();
        #endregion


        #region Constructors

        public MGroupTreeNode()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MGroupTreeNode(MGroupTreeNode toCopy)
        {
            // Field is cloned through the one-argument constructor of its runtime type. A null
            // Field stays null.
            this.Field = toCopy.Field == null ? null : (MCode)Activator.CreateInstance(toCopy.Field.GetType(), toCopy.Field);
            this.Value = toCopy.Value;
            this.Nodes = new List<MGroupTreeNode>(toCopy.Nodes);
        }
        #endregion


        #region Initializations

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #endregion
    }
}
