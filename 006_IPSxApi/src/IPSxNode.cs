/*
 * Batch, document or page node identified by a Guid, carrying a type string and a list of fields.
 * The child and update calls delegate to the static IPSxGlobal.Provider, so the node holds no
 * children itself.
 */
using System;
using System.Collections.Generic;

namespace IPSx.Api
{
    public class IPSxNode
    {
        /// <summary>
        /// Set only by the constructor that takes a parent, otherwise null.
        /// </summary>
        public IPSxNode Parent { get; }

        public Guid Guid { get; }

        public string Name { get; set; }

        public string Type { get; }

        public IPSxNodeType NodeType { get; }

        /// <summary>
        /// Each node gets its own list, which callers fill in place because the property has no
        /// setter.
        /// </summary>
        public List<IPSxField> Fields { get; } = new List<IPSxField>();

        public IPSxNode(IPSxNodeType nodeType, Guid guid, string name, string type)
        {
            NodeType = nodeType;
            Guid = guid;
            Name = name;
            Type = type;
        }

        public IPSxNode(IPSxNodeType nodeType, Guid guid, string name, string type, IPSxNode parent)
        {
            NodeType = nodeType;
            Guid = guid;
            Name = name;
            Type = type;
            Parent = parent;
        }

        /// <summary>
        /// Children come fresh from the provider on each call.
        /// </summary>
        public List<IPSxNode> GetChildren()
        {
            return IPSxGlobal.Provider.GetChildren(this);
        }

        public void Update()
        {
            IPSxGlobal.Provider.Update(this);
        }
    }
}
