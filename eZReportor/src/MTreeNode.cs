/*
 * Holds one node of a named tree: its name, a guid string, a numeric id, a stored child count and
 * a list of child nodes. The setters replace null with an empty string or a new empty list, so
 * these getters never return null.
 */
using System;
using System.Collections.Generic;

namespace eZReportor
{
    public class MTreeNode
    {
        private string name = string.Empty;
        /// <summary>
        /// Set only through its own property and never derived from Children, so it can differ from
        /// Children.Count.
        /// </summary>
        private uint childrenCount = 0;
        private List<MTreeNode> children = new List<MTreeNode>();
        private string guid = string.Empty;
        private uint id = 0;

        public string Name
        {
            get { return name; }
            set { name = value ?? string.Empty; }
        }

        public uint ChildrenCount
        {
            get { return childrenCount; }
            set { childrenCount = value; }
        }

        public List<MTreeNode> Children
        {
            get { return children; }
            set { children = value ?? new List<MTreeNode>(); }
        }

        public string Guid
        {
            get { return guid; }
            set { guid = value ?? string.Empty; }
        }

        public uint ID
        {
            get { return id; }
            set { id = value; }
        }
    }
}
