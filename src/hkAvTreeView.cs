using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LanroRen
{
    /// <summary>
    /// The viewer's tree. It keeps the selected, found and referenced nodes and paints each kind
    /// in its own colour.
    /// </summary>
    public class hkAvTreeView : TreeView
    {
        public static readonly Color SelectedColor   = Color.LightSkyBlue;
        public static readonly Color FoundColor      = Color.Khaki;
        public static readonly Color ReferencedColor = Color.PaleGreen;

        private List<AssetViewerTreeNode> m_selectedNodes   = new List<AssetViewerTreeNode>();
        private List<AssetViewerTreeNode> m_foundNodes      = new List<AssetViewerTreeNode>();
        private List<AssetViewerTreeNode> m_referencedNodes = new List<AssetViewerTreeNode>();

        /// <summary>
        /// Never null: setting null removes the highlight from the nodes held and leaves an empty
        /// list. The same goes for FoundNodes and ReferencedNodes.
        /// </summary>
        public List<AssetViewerTreeNode> SelectedNodes
        {
            get { return m_selectedNodes; }
            set { m_selectedNodes = ReplaceList(m_selectedNodes, value); }
        }

        public List<AssetViewerTreeNode> FoundNodes
        {
            get { return m_foundNodes; }
            set { m_foundNodes = ReplaceList(m_foundNodes, value); }
        }

        public List<AssetViewerTreeNode> ReferencedNodes
        {
            get { return m_referencedNodes; }
            set { m_referencedNodes = ReplaceList(m_referencedNodes, value); }
        }

        private static List<AssetViewerTreeNode> ReplaceList(List<AssetViewerTreeNode> oldList, List<AssetViewerTreeNode> newList)
        {
            PaintNodes(oldList, Color.Empty);
            return (newList != null) ? newList : new List<AssetViewerTreeNode>();
        }

        private static void PaintNodes(List<AssetViewerTreeNode> nodes, Color color)
        {
            foreach (AssetViewerTreeNode node in nodes)
            {
                node.BackColor = color;
            }
        }

        /// <summary>
        /// True paints referenced, found and selected nodes, selected last so it wins; false takes
        /// the colours off.
        /// </summary>
        public void HiliteNodes(bool hilite)
        {
            PaintNodes(m_referencedNodes, hilite ? ReferencedColor : Color.Empty);
            PaintNodes(m_foundNodes,      hilite ? FoundColor      : Color.Empty);
            PaintNodes(m_selectedNodes,   hilite ? SelectedColor   : Color.Empty);
        }
    }
}
