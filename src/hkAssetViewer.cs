using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanroRen
{
    /// <summary>
    /// The asset viewer window: a tree view of the assets that fills it. Ctrl+F opens the
    /// Find/Select dialog, and the "SelectionChange" message makes the tree show the data
    /// selection.
    /// </summary>
    public class hkAssetViewer : Form
    {
        private hkAvTreeView m_treeView = new hkAvTreeView();
        /// <summary>
        /// Every tree node that shows an item, by item, to mark items shown at several places.
        /// </summary>
        private Dictionary<hkBaseNode, List<AssetViewerTreeNode>> m_itemNodes = new Dictionary<hkBaseNode, List<AssetViewerTreeNode>>();

        /// <summary>
        /// The tree node the user last clicked.
        /// </summary>
        public AssetViewerTreeNode LastClickNode = null;
        /// <summary>
        /// The Character node that holds the last clicked node.
        /// </summary>
        public AssetViewerTreeNode CurrentCharacter = null;
        /// <summary>
        /// The open Find/Select dialog, or null.
        /// </summary>
        public hkAvFindForm AvFindForm = null;

        public hkAssetViewer()
        {
            Text = "Asset Viewer";
            Size = new System.Drawing.Size(400, 600);
            KeyPreview = true;
            m_treeView.Name = "assetTreeView";
            m_treeView.Dock = DockStyle.Fill;
            m_treeView.HideSelection = false;
            m_treeView.NodeMouseClick += treeView_NodeMouseClick;
            Controls.Add(m_treeView);
            KeyDown += assetViewer_KeyDown;
            hkMessagePump.Register("SelectionChange", OnSelectionChange);
        }

        public hkAvTreeView GetCurrentTreeView()
        {
            return m_treeView;
        }

        /// <summary>
        /// Adds a node showing item under parent, or at the root when parent is null.
        /// </summary>
        public AssetViewerTreeNode AddItem(TreeNode parent, hkBaseNode item)
        {
            AssetViewerTreeNode node = new AssetViewerTreeNode(item);
            ((parent != null) ? parent.Nodes : m_treeView.Nodes).Add(node);
            List<AssetViewerTreeNode> nodes;
            if (!m_itemNodes.TryGetValue(item, out nodes))
            {
                nodes = new List<AssetViewerTreeNode>();
                m_itemNodes[item] = nodes;
            }
            nodes.Add(node);
            foreach (AssetViewerTreeNode n in nodes)
            {
                n.MultiRef = nodes.Count > 1;
            }
            return node;
        }

        /// <summary>
        /// Adds item to the data selection and the node's parent list to the selection trace.
        /// </summary>
        public void Selection_AddRef(hkBaseNode item, AssetViewerTreeNode treeNode)
        {
            hkDataStore.Selections.AddRef(item);
            foreach (hkBaseNode parent in treeNode.GetParentList())
            {
                hkDataStore.SelectionTrace.AddRef(parent);
            }
        }

        public static void ExpandParents(TreeNode node)
        {
            for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
            {
                parent.Expand();
            }
        }

        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            LastClickNode = e.Node as AssetViewerTreeNode;
            for (AssetViewerTreeNode node = LastClickNode; node != null; node = node.Parent as AssetViewerTreeNode)
            {
                if ((node.refMaker != null) && (node.refMaker.QuickDeref(0) != null) && (node.refMaker.QuickDeref(0).ClassTypeString == "Character"))
                {
                    CurrentCharacter = node;
                    break;
                }
            }
        }

        /// <summary>
        /// Ctrl+F opens the find dialog, or brings the open one forward.
        /// </summary>
        private void assetViewer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != (Keys.Control | Keys.F))
                return;
            if (AvFindForm == null)
            {
                AvFindForm = new hkAvFindForm(this);
                AvFindForm.Show(this);
            }
            AvFindForm.Activate();
            e.Handled = true;
        }

        /// <summary>
        /// Shows as selected the tree nodes whose items are in the data selection.
        /// </summary>
        private void OnSelectionChange(object sender, object[] args)
        {
            List<AssetViewerTreeNode> selected = new List<AssetViewerTreeNode>();
            for (int i = 0; i < hkDataStore.Selections.RefCount; i++)
            {
                List<AssetViewerTreeNode> nodes;
                if (m_itemNodes.TryGetValue(hkDataStore.Selections.QuickDeref(i), out nodes))
                    selected.AddRange(nodes);
            }
            m_treeView.SelectedNodes = selected;
            m_treeView.HiliteNodes(true);
        }
    }
}
