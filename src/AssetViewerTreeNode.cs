using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanroRen
{
    /// <summary>
    /// A tree item of the asset viewer. Its Text is the item's name, then the multi-reference
    /// signifier when the same item is shown at more than one place, then the description.
    /// Folder nodes hold no item.
    /// </summary>
    public class AssetViewerTreeNode : TreeNode
    {
        /// <summary>
        /// Marks an item that is shown at more than one place in the tree.
        /// </summary>
        public const string MultiRefSignifier = " [+]";
        /// <summary>
        /// Put between the name and the description.
        /// </summary>
        public const string DescriptionSeparator = " - ";

        /// <summary>
        /// Holds the node's item; null for a folder node.
        /// </summary>
        public hkRefMaker refMaker = null;
        private bool m_multiRef = false;

        /// <summary>
        /// A folder node: text only, no item.
        /// </summary>
        public AssetViewerTreeNode(string text) : base(text)
        {
        }

        public AssetViewerTreeNode(hkBaseNode item)
        {
            refMaker = new hkRefMaker();
            refMaker.AddRef(item);
            UpdateText();
        }

        /// <summary>
        /// The same ref maker as refMaker.
        /// </summary>
        public hkRefMaker RefMaker
        {
            get { return refMaker; }
        }

        /// <summary>
        /// True when the item is shown at more than one place in the tree; adds the signifier.
        /// </summary>
        public bool MultiRef
        {
            get { return m_multiRef; }
            set { m_multiRef = value; UpdateText(); }
        }

        private void UpdateText()
        {
            string description = refMaker.QuickDeref(0).Description;
            Text = GetNodeTextWithoutDescription() + ((description == "") ? "" : DescriptionSeparator + description);
        }

        /// <summary>
        /// The name with the signifier, if any; the whole text of a folder node, or of a node whose
        /// first reference is null.
        /// </summary>
        public string GetNodeTextWithoutDescription()
        {
            if ((refMaker == null) || (refMaker.QuickDeref(0) == null))
                return Text;
            return refMaker.QuickDeref(0).Name + (m_multiRef ? MultiRefSignifier : "");
        }

        public string GetNodeTextWithoutMultiRefSignifier(string text)
        {
            return text.Replace(MultiRefSignifier, "");
        }

        /// <summary>
        /// The items of this node's ancestors, root first; folder nodes are left out.
        /// </summary>
        public List<hkBaseNode> GetParentList()
        {
            List<hkBaseNode> list = new List<hkBaseNode>();
            for (AssetViewerTreeNode parent = Parent as AssetViewerTreeNode; parent != null; parent = parent.Parent as AssetViewerTreeNode)
            {
                if (parent.refMaker != null)
                    list.Insert(0, parent.refMaker.QuickDeref(0));
            }
            return list;
        }
    }
}
