/*
 * Runs a find/select dialog over the current asset tree view. InitSearch turns the text box and
 * options into a wildcard, a scope and a list of checked type tags. FindInTreeViewMultipleWildcard
 * then walks the tree in pre-order and either collects every match or returns the next match past
 * a remembered position. Find All lists matches in the results log and highlights them; Find Next
 * selects or highlights one match and wraps to the top when none remain; Select turns the matches
 * kept in m_nodesFound into one undo group. Static fields carry the options, type checks, panel
 * state and window position from one instance of the form to the next.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace LanroRen
{
    /// <summary>
    ///  Handles all the services of the Find/Select form
    /// </summary>
    public class hkAvFindForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The owning viewer: supplies the current tree view, clicked item, current character and
        /// selection, and holds this form in AvFindForm.
        /// </summary>
        hkAssetViewer m_av = null;
        /// <summary>
        /// Zero starts from the top; it persists between clicks and is not reset when the text,
        /// options or scope change.
        /// </summary>
        private int             m_currentNodePlace  = 0; // used in find next search - keeps track of where we are in the tree view.
        /// <summary>
        /// Reset to 0 at the start of each Find Next pass; Find All and Select don't read it.
        /// </summary>
        private int             m_nodeCounter       = 0; // counts the tree nodes visited during a search

        /// <summary>
        /// select runs the same collecting walk as findAll but skips the highlight step.
        /// </summary>
        public enum SearchType
        {
            findNext,
            findAll,
            select,
        }

        /// <summary>
        /// The statics below outlive each form and are written back by event handlers, so a
        /// reopened dialog shows the last settings.
        /// </summary>
        private static bool         m_collapsed             = true;
        /// <summary>
        /// One flag per type-tree node in pre-order; null until the first form sizes it.
        /// </summary>
        private static bool[]       m_nodeTypes             = null;
        private static bool         m_selectOnFindNext      = true;
        /// <summary>
        /// Index into the Search in items All, Selected Item, Current Character.
        /// </summary>
        private static int          m_searchInIndex         = 2;        // search in: current character
        private static bool         m_includeProperties     = false;

        /// <summary>
        /// Shared by the recursive walk: once true in find-next mode it makes every level return.
        /// </summary>
        private bool                m_found                 = false;
        /// <summary>
        /// Matches from the last search, read by SelectButton_Click.
        /// </summary>
        private List<AssetViewerTreeNode> m_nodesFound      = new List<AssetViewerTreeNode>();
        /// <summary>
        /// Last matching property name from the walk; Find Next sends it on and then clears it.
        /// </summary>
        private string                    m_matchingPropertyName = "";
        public bool                 CurrentlySelecting      = false;

        /// <summary>
        /// Exposes m_found, the outcome of the last search.
        /// </summary>
        public bool Found
        {
            get { return m_found; }
            set { m_found = value; }
        }

        /// <summary>
        /// Root item of the Selected Item or Current Character scope, set by InitSearch; null for
        /// All.
        /// </summary>
        public AssetViewerTreeNode  NodeToSearchFrom = null;

        /// <summary>
        /// (0, 0) until the first close; the constructor decides when it is applied.
        /// </summary>
        static System.Drawing.Point m_savedFormLocation = new System.Drawing.Point(0, 0);
        static bool m_matchCase;
        static bool m_matchWholeWord;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="av"></param>
        public hkAvFindForm(hkAssetViewer av)
        {
            // Controls must exist before the saved statics are copied into them below.
            InitializeComponent();

            m_av = av;

            // Initialize the controls from saved settings
            searchInComboBox.SelectedIndex  = m_searchInIndex;
            matchCaseCheckBox.Checked       = m_matchCase;
            matchWholeWordCheckBox.Checked  = m_matchWholeWord;
            selectOnFindNextCheckBox.Checked= m_selectOnFindNext;
            includePropertiesCheckBox.Checked = m_includeProperties;

            // A location is restored only when both coordinates are nonzero; a saved point such as
            // (0, 150) counts as unsaved, and the designer's CenterScreen start position stays in
            // effect.
            if ((m_savedFormLocation.X != 0) &&
                 (m_savedFormLocation.Y != 0))
            {
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                this.Location      = m_savedFormLocation;
            }

            // The flags are created once, by the first form built, with one entry per node at any
            // depth (17 with the designer's tree: 11 top-level plus 6 under Nodes / Modifiers),
            // all checked, and then shared by every later instance.
            if (m_nodeTypes == null)
            {
                int count = 0;
                CountTreeNodes(limitFindTreeView.Nodes, ref count);
                m_nodeTypes = new bool[count];
                for (int i = 0; i < m_nodeTypes.Length; i++)
                {
                    m_nodeTypes[i] = true;
                }
            }

            // Without this, each Checked change below would fire the handler, which copies the
            // tree's not-yet-restored checks back over m_nodeTypes and loses the saved flags for
            // later nodes.
            limitFindTreeView.AfterCheck -= limitFindTreeView_afterCheck; // turn off events while we populate this treeview.

            int index = 0;
            // Uses the same pre-order as CountTreeNodes and InitializeNodeTypesArray, so index i
            // always names the same type node.
            InitializeTreeNodes(limitFindTreeView.Nodes, ref index);

            limitFindTreeView.AfterCheck += limitFindTreeView_afterCheck; // restore events

            limitFindCollapsePanel.Collapsed = m_collapsed;
            if (m_collapsed == true)
            {
                this.Size = new System.Drawing.Size(this.Size.Width, this.limitFindCollapsePanel.FormCollapsedHeight);
            }
            else
            {
                this.Size = new System.Drawing.Size(this.Size.Width, this.limitFindCollapsePanel.FormExpandedHeight);
                // Looks up the group node by its Name key "Nodes", which the designer gives to
                // Nodes / Modifiers, so its children are visible when the panel opens expanded.
                System.Windows.Forms.TreeNode n = this.limitFindTreeView.Nodes["Nodes"];
                if (n != null)
                    n.Expand();
            }

            // Tab skips the type filter controls and moves only among the find text, buttons and
            // options.
            limitFindAllButton.TabStop = false;
            limitFindNoneButton.TabStop = false;
            limitFindInvertButton.TabStop = false;
            limitFindTreeView.TabStop = false;

            // The handler returned by the layout manager is subscribed to FormClosed, so it runs
            // when this form closes.
            FormClosed += hkLayoutManager.MonitorGlobalF1Key(this);
        }


        /// <summary>
        /// Snapshots every node's Checked state into m_nodeTypes in pre-order, parent before its
        /// children; the caller starts index at 0, and the array needs one slot per node, as sized
        /// by CountTreeNodes.
        /// </summary>
        private void InitializeNodeTypesArray(TreeNodeCollection nodes, ref int index)
        {
            foreach (TreeNode node in nodes)
            {
                m_nodeTypes[index++] = node.Checked;
                InitializeNodeTypesArray(node.Nodes, ref index);
            }
        }


        /// <summary>
        /// Reverse of InitializeNodeTypesArray: writes m_nodeTypes[index] onto each node in the
        /// same pre-order.
        /// </summary>
        private void InitializeTreeNodes(TreeNodeCollection nodes, ref int index)
        {
            foreach (TreeNode node in nodes)
            {
                node.Checked = m_nodeTypes[index++];
                InitializeTreeNodes(node.Nodes, ref index);
            }
        }


        /// <summary>
        /// Counts every node at every depth, adding to count rather than resetting it.
        /// </summary>
        private void CountTreeNodes(System.Windows.Forms.TreeNodeCollection nodes, ref int count)
        {
            foreach (TreeNode node in nodes)
            {
                count++;
                CountTreeNodes(node.Nodes, ref count);
            }
        }


        /// <summary>
        /// Walks nodes in pre-order, numbering each visit in m_nodeCounter, and tests each node's
        /// name, and optionally its custom property names, against the wildcard, then filters by
        /// type, invalid state and notes. With placeToSearchFrom at -1 every match is added to
        /// pTreeNodeList. Otherwise only the first match numbered above placeToSearchFrom is added,
        /// placeToSearchFrom becomes its number, and the walk unwinds at once. Returns m_found,
        /// which the caller must reset beforehand.
        /// </summary>
        bool FindInTreeViewMultipleWildcard(TreeNodeCollection pNodes, ref int placeToSearchFrom, hkDataStore.Wildcard wildcard, List<string> nodeTypes, List<AssetViewerTreeNode> pTreeNodeList)
        {
            // Find-next mode only: once a hit has been recorded anywhere in the walk, each further
            // call returns at once.
            if ((placeToSearchFrom != -1) && m_found)
                return true;

            foreach (TreeNode childNode in pNodes)
            {
                // The count runs on across recursion levels, so nodes are numbered parent first,
                // then its subtree, then the next sibling.
                m_nodeCounter++;
                AssetViewerTreeNode avTreeNode = (AssetViewerTreeNode)childNode;
                string nodeText = avTreeNode.GetNodeTextWithoutDescription();

                bool propertyMatch = false;
                // Only the node a Find Next takes is the last one visited, so a name set for a
                // node walked past is cleared here.
                m_matchingPropertyName = "";
                // Property names are searched only when the option is on and the first reference
                // is a custom node.
                if (includePropertiesCheckBox.Checked &&
                     (avTreeNode.RefMaker != null) &&
                     (avTreeNode.RefMaker.RefCount > 0) &&
                     (avTreeNode.RefMaker.QuickDeref(0) is hkICustomNode))
                {
                    hkICustomNode customNode = avTreeNode.RefMaker.QuickDeref(0) as hkICustomNode;
                    foreach (String name in customNode.CustomNodeParmList.Names)
                    {
                        // No break: with several matching names the last one is kept in
                        // m_matchingPropertyName for Find Next to pass on.
                        if (wildcard.IsMatch(name))
                        {
                            propertyMatch = true;
                            customNode.LastVisitedPosition = ""; // we want to start at the beginning when we select this one
                            m_matchingPropertyName = name;
                        }
                    }
                }

                // Both the description and the multi-reference marker are stripped, so the pattern
                // is matched against the bare item name.
                nodeText = avTreeNode.GetNodeTextWithoutMultiRefSignifier(nodeText);

                if (wildcard.IsMatch(nodeText) || propertyMatch)
                {
                    if (avTreeNode.refMaker != null)
                    {
                        hkBaseNode node = avTreeNode.refMaker.QuickDeref(0);
                        // With the invalid-only option on, a node passes only if it reports itself
                        // invalid through hkIValidCLI; a node that doesn't implement it fails.
                        bool passesInvalidTest = invalidNodesOnlyCheckBox.Checked && (node is hkIValidCLI) && !(node as hkIValidCLI).ValidCLI;
                        // With the option off, the invalid test passes every node.
                        if (!invalidNodesOnlyCheckBox.Checked)
                            passesInvalidTest = true;

                        // Notes follow the same rule: with the option on, a node passes only if
                        // its notes pop up automatically; with it off, every node passes.
                        bool passesNotesTest = nodesWithNotesCheckBox.Checked && (node != null) && node.NotesPopUpAutomatically;

                        // The node's class type string must be one of the Tag strings of the
                        // checked type nodes.
                        bool typesToFindContainsCurrentType = (node != null) && nodeTypes.Contains(node.ClassTypeString);
                        if (!nodesWithNotesCheckBox.Checked)
                            passesNotesTest = true;

                        if (typesToFindContainsCurrentType)
                        {
                            if (passesInvalidTest)
                            {
                                if (passesNotesTest)
                                {
                                    // Worked example: with placeToSearchFrom at 4 and matches
                                    // numbered 4 and 9, the first is skipped and 9 is taken, which
                                    // leaves placeToSearchFrom at 9 for the next click.
                                    if ((placeToSearchFrom != -1) && (m_nodeCounter > placeToSearchFrom))
                                    {
                                        pTreeNodeList.Add(avTreeNode);
                                        placeToSearchFrom   = m_nodeCounter;
                                        m_found             = true;
                                    }
                                    else if (placeToSearchFrom == -1)
                                    {
                                        // Collect-all mode: record the match and keep walking.
                                        pTreeNodeList.Add(avTreeNode);
                                        m_found             = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // Children are searched whether or not the node itself matched.
                if (FindInTreeViewMultipleWildcard(childNode.Nodes, ref placeToSearchFrom, wildcard, nodeTypes, pTreeNodeList))
                    if(m_found && (placeToSearchFrom != -1))
                        return true;
            }
            // In collect-all mode this is true if any match was added anywhere, since m_found is
            // not cleared here.
            return m_found;
        }


        /// <summary>
        /// Builds the search inputs from the dialog: scope collection, wildcard and type list.
        /// Returns -1, leaving wildcard null, when Find Next gets blank text or the chosen scope
        /// has no item, and 0 otherwise; All keeps the current tree view's root nodes.
        /// </summary>
        private int InitSearch(SearchType searchType, string userText, out hkDataStore.Wildcard wildcard, out List<string> nodeTypes, out TreeNodeCollection nodes)
        {
            wildcard        = null;
            nodeTypes       = new List<string>();
            nodes           = null;

            hkAvTreeView avTreeView = m_av.GetCurrentTreeView();
            nodes = avTreeView.Nodes;

            // Stays null for the All scope; the other scopes set it to their root item.
            NodeToSearchFrom = null;
            RegexOptions options = RegexOptions.None;

            // get the users's text pattern from the find text box
            userText = userText.Trim();
            // Text is compared after trimming, so whitespace-only text stops Find Next here but
            // reaches the pattern as "" for Find All and Select.
            if ((userText == "") && (searchType == SearchType.findNext))
                return -1;

            // add wildcards if there currently are none and the user doesn't want to match only a whole word
            if (!userText.Contains("*") && !userText.Contains("?") && !matchWholeWordCheckBox.Checked)
            {
                    // Example: "run" becomes "*run*", so it can match inside a longer name; with
                    // Match whole word checked it stays "run", and whitespace-only text becomes
                    // "**".
                    userText = "*" + userText + "*";
            }
            // Case is ignored unless Match case is checked.
            if (!matchCaseCheckBox.Checked)
            {
                options = RegexOptions.IgnoreCase;
            }
            // The scope is chosen by the combo's display text, so these strings must stay equal to
            // the items in InitializeComponent; any other text, such as All, keeps the whole tree.
            if (searchInComboBox.Text == "Selected Item")
            {
                if (m_av.LastClickNode == null)
                {
                    return -1;
                }
                nodes           = m_av.LastClickNode.Nodes;
                NodeToSearchFrom = m_av.LastClickNode;
            }
            if (searchInComboBox.Text == "Current Character")
            {
                if (m_av.CurrentCharacter == null)
                {
                    return -1;
                }
                nodes           = m_av.CurrentCharacter.Nodes;
                NodeToSearchFrom = m_av.CurrentCharacter;
            }
            wildcard = new hkDataStore.Wildcard(userText, options);

            // nodeTypes receives the Tag of each checked type node at any depth.
            GetNodeTypesToFind(limitFindTreeView.Nodes, nodeTypes);

            return 0;
        }


        /// <summary>
        /// Runs one search of the given kind. An empty box clears earlier found-highlights and
        /// stops, and a failed InitSearch stops before BeginUpdate, so the update pause is only
        /// entered when the search will run. Select searches leave highlighting off because
        /// SelectButton_Click clears and reselects afterward.
        /// </summary>
        private void StartSearch(SearchType searchType)
        {
            hkAvTreeView avTreeView = m_av.GetCurrentTreeView();

            TreeNodeCollection nodesToSearch = avTreeView.Nodes;

            // m_found is shared with FindInTreeViewMultipleWildcard and must start false, or the
            // walk would return at once.
            m_found = false;

            // Only an exactly empty box is caught here; whitespace-only text goes on to
            // InitSearch.
            if (findTextBox.Text == "")
            {
                avTreeView.FoundNodes = null;
                return;
            }

            hkDataStore.Wildcard wildcard = null;
            List<string> nodeTypes = null;

            if (InitSearch(searchType, findTextBox.Text, out wildcard, out nodeTypes, out nodesToSearch) == -1)
            {
                return;
            }

            avTreeView.BeginUpdate();
            // Earlier reference and found highlights are dropped before new matches are added.
            avTreeView.ReferencedNodes = null;
            avTreeView.FoundNodes  = null;

            if ((searchType == SearchType.findAll) || (searchType == SearchType.select))
            {
                DoFindAllOrSelectSearch(nodesToSearch, wildcard, nodeTypes);
                // Counts m_nodesFound, which Find All clears before searching, as in "5 Nodes
                // found"; this replaces the label DoFindAllOrSelectSearch has just set.
                foundLabel.Text = m_nodesFound.Count.ToString() + " Nodes " + (searchType == SearchType.findAll ? "found" : "selected");
            }
            else if (searchType == SearchType.findNext)
            {
                DoFindNextSearch(nodesToSearch, wildcard, nodeTypes);
            }
            avTreeView.EndUpdate();
            if (searchType != SearchType.select)
                avTreeView.HiliteNodes(true);
        }


        /// <summary>
        /// Collects every match in scope, writes them to the results log and marks them in the tree
        /// view. Each log line gets FindResultsClickCallback with its tree node as data, so
        /// clicking a line later selects that item. Parents are expanded for every match, but only
        /// the last match is scrolled into view.
        /// </summary>
        private void DoFindAllOrSelectSearch(TreeNodeCollection nodesToSearch, hkDataStore.Wildcard wildcard, List<string> nodeTypes)
        {
            List<AssetViewerTreeNode> foundNodes = new List<AssetViewerTreeNode>();
            hkAvTreeView avTreeView = m_av.GetCurrentTreeView();
            // -1 switches FindInTreeViewMultipleWildcard to collect-all mode; the variable is not
            // read afterward.
            int placeToSearchFrom = -1;

            FindInTreeViewMultipleWildcard(nodesToSearch, ref placeToSearchFrom, wildcard, nodeTypes, foundNodes);

            hkDataStore.FindResults.AddHeader("Search for \"" + wildcard.ToString() + "\".");
            int nodesFound = 0;
            foreach (AssetViewerTreeNode node in foundNodes)
            {
                nodesFound++;
                if (!avTreeView.SelectedNodes.Contains(node)) // don't add the selected node(s) if they're in here, or we'll get bad drawing
                {
                    avTreeView.FoundNodes.Add(node);
                }
                // Every match goes into m_nodesFound, already-selected ones included, so a
                // following Select covers them too.
                m_nodesFound.Add(node);
                hkDataStore.FindResults.AddMessage(node.GetNodeTextWithoutDescription(), FindResultsClickCallback, node);
                
                hkAssetViewer.ExpandParents(node);
                
                // True only for the final match, so the view scrolls once.
                if (nodesFound == foundNodes.Count)
                    node.EnsureVisible();
            }

            hkDataStore.FindResults.AddHeader(nodesFound.ToString() + " results found.");
            hkDataStore.FindResults.AddHeader("");
            // The results window is brought up only when something matched, though the header and
            // count are always written.
            if (nodesFound > 0)
                hkDataStore.FindResults.ShowMe();

            foundLabel.Text = m_nodesFound.Count.ToString() + " Nodes selected";
        }


        /// <summary>
        /// Selects the item behind a clicked results-log line from scratch, with its parent chain,
        /// inside one named undo group; data that isn't a tree node, or whose first reference is
        /// null, does nothing.
        /// </summary>
        private void FindResultsClickCallback(object cbdata)
        {
            AssetViewerTreeNode avTreeNode = cbdata as AssetViewerTreeNode;
            if (avTreeNode != null)
            {
                hkBaseNode node = avTreeNode.refMaker.QuickDeref(0);
                if (node != null)
                {
                    hkUndoSystem.BeginGroup("Select Item in Find Results");
                    List<hkBaseNode> list = avTreeNode.GetParentList();
                    hkDataStore.Selection.SelectFromScratch(node, list);
                    hkMessagePump.Send(this, "SelectionChange", null, null, null);
                    hkUndoSystem.EndGroup("Select Item in Find Results");
                }
            }
        }


        /// <summary>
        /// Finds the single match after m_currentNodePlace and wraps to the top when none is left.
        /// Example: with matches numbered 3 and 8 and the place at 8, the first pass finds nothing,
        /// place and counter reset to 0, and the second pass returns match 3 with the place at 3.
        /// With no match anywhere, both passes fail and the place stays 0.
        /// </summary>
        private void DoFindNextSearch(TreeNodeCollection nodesToSearch, hkDataStore.Wildcard wildcard, List<string> nodeTypes)
        {
            List<AssetViewerTreeNode>   foundNodes          = new List<AssetViewerTreeNode>();
            hkAvTreeView                avTreeView          = m_av.GetCurrentTreeView();

            // The counter restarts each pass so visit numbers line up with m_currentNodePlace,
            // which was set from them.
            m_nodeCounter  = 0;

            // the node types to find can be updated on the fly, so get the very current one.
            GetNodeTypesToFind(limitFindTreeView.Nodes, nodeTypes);
            // The list already holds the types from InitSearch, so the call above appended them
            // again; duplicate entries make no difference to Contains.
            bool found = FindInTreeViewMultipleWildcard(nodesToSearch, ref m_currentNodePlace, wildcard, nodeTypes, foundNodes);

            if (!found)
            {
                m_currentNodePlace = 0;
                m_nodeCounter  = 0;
                found = FindInTreeViewMultipleWildcard(nodesToSearch, ref m_currentNodePlace, wildcard, nodeTypes, foundNodes);
            }

            // In find-next mode the walk stops after the first hit, so this loop runs at most
            // once.
            foreach (AssetViewerTreeNode node in foundNodes)
            {
                m_nodesFound.Add(node);
                if (selectOnFindNextCheckBox.Checked)
                {
                    // The tree's own selection is replaced by the match before the data selection
                    // is changed.
                    avTreeView.SelectedNodes = null;
                    avTreeView.SelectedNodes.Add(node);

                    if (node.RefMaker != null)
                    {
                        hkUndoSystem.BeginGroup("Select Node");
                        hkDataStore.Selections.ClearRefs();               // always clear the last selected nodes, we're going to select new ones
                        hkDataStore.SelectionTrace.ClearRefs();          // clear the trace for the objects we selected
                        m_av.Selection_AddRef(node.RefMaker.QuickDeref(0), node);
                        hkUndoSystem.EndGroup("Select Node");

                        // Set when the match came from a property name, so the property grid is
                        // told which row to show.
                        if (m_matchingPropertyName != "")
                        {
                            hkMessagePump.Send(this, "DataGridViewSelectProperty", m_matchingPropertyName);
                        }
                        hkMessagePump.Send(this, "SelectionChange", "", "", "");
                    }
                }
                else
                {
                    // Without selection the match is only highlighted, and added once.
                    if (!avTreeView.FoundNodes.Contains(node))
                        avTreeView.FoundNodes.Add(node);               
                }
                node.EnsureVisible();
            }
            // Cleared so a name from this search can't carry into the next one.
            m_matchingPropertyName = "";

        }


        /// <summary>
        ///  Scan the tree view to look for the user's search text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindButton_Click(object sender, System.EventArgs e)
        {
            // Cleared first because the search appends to it and Select reads it later.
            m_nodesFound.Clear();
            StartSearch(SearchType.findAll);
        }


        private void findNext_Button_Click(object sender, System.EventArgs e)
        {
            m_nodesFound.Clear();
            // Afterward m_nodesFound holds at most the one node found, so a following Select
            // selects only that node.
            StartSearch(SearchType.findNext);
        }


        /// <summary>
        /// Fills two parallel lists from m_nodesFound: the first referenced item of each node that
        /// has a reference, and that node, so references[i] belongs to avTreeNodes[i]. Nodes
        /// without a reference are left out of both.
        /// </summary>
        private void GenerateRefMakerOnlyLists(List<hkBaseNode> references, List<AssetViewerTreeNode> avTreeNodes)
        {
            foreach (AssetViewerTreeNode avTreeNode in m_nodesFound)
            {
                if (avTreeNode.refMaker != null)
                {
                    references.Add(avTreeNode.refMaker.QuickDeref(0));
                    avTreeNodes.Add(avTreeNode);
                }
            }
        }


        /// <summary>
        /// Returns true only when both lists have the same length and hold the same entries,
        /// compared with != at each index. Example: [A, B] and [A, B] give true, while [A, B] and
        /// [A], or [A, B] and [B, A], give false.
        /// </summary>
        private bool CompareLists(List<hkBaseNode> list1, List<hkBaseNode> list2)
        {
            bool same = true;
            if (list1.Count != list2.Count)
            {
                same = false;
            }
            else
            {
                for (int i = 0; i < list1.Count; i++)
                {
                    if (list1[i] != list2[i])
                    {
                        same = false;
                        break;
                    }
                }
            }
            return same;
        }


        /// <summary>
        ///  We know the user has selected some text, so select it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectButton_Click(object sender, System.EventArgs e)
        {
            // Public flag that is true while this handler runs.
            CurrentlySelecting = true;

            List<hkBaseNode> references = new List<hkBaseNode>();
            List<AssetViewerTreeNode> avTreeNodes = new List<AssetViewerTreeNode>();
            
            // get nodes and associated references
            GenerateRefMakerOnlyLists(references, avTreeNodes);

            // if we didn't click "Find All" to get nodes and references, then do the search now.
            if (avTreeNodes.Count == 0)
            {
                // Runs a Select search that fills m_nodesFound, then rebuilds the lists from it.
                StartSearch(SearchType.select);
                GenerateRefMakerOnlyLists(references, avTreeNodes);
            }

            // If neither the kept matches nor the new search gave a referenced item, nothing is
            // selected or added to undo.
            if (avTreeNodes.Count > 0)
            {
                hkAvTreeView avTreeView = m_av.GetCurrentTreeView();
                List<hkBaseNode> selectList = new List<hkBaseNode>();
                
                // Clearing the highlights, the new selection and the change message all fall in
                // one undo group.
                hkUndoSystem.BeginGroup("Select Items");
                avTreeView.ReferencedNodes = null;
                avTreeView.SelectedNodes = null;            // remove highlighting on selections
                avTreeView.FoundNodes  = null;

                // the node hiliting on this tree can become garbled if we select anything in visual mode inside the tree view - undo causes weird hiliting problems.
                // Therefore, we need to now get the lists for the selected nodes and make sure they are all exactly the same, i.e, selected nodes are in one place in the tree.

                List<hkBaseNode> baseList = null;

                // Starts true so that a single match, which is never compared, still passes its
                // parent list on.
                bool comparesEqual = true;
                int firstRun = 0;
                foreach (AssetViewerTreeNode avNode in avTreeNodes)
                {
                    // Each later node's parent list is compared with the one before it, and the
                    // first difference stops the loop. Example: three matches with parent lists P,
                    // P, Q give true and then false.
                    if (firstRun >0)
                    {
                        List<hkBaseNode> avList = avNode.GetParentList();
                        comparesEqual = CompareLists(avList, baseList);
                        if (comparesEqual == false)
                            break; // we can stop here
                    }
                    baseList = avNode.GetParentList();
                    firstRun++;
                }

                // The shared parent list is passed only when all matches share it; otherwise the
                // selection is made with null.
                if (comparesEqual)
                {
                    hkDataStore.Selection.SelectFromScratch(references, baseList);
                }
                else
                {
                    hkDataStore.Selection.SelectFromScratch(references, null);
                }
                hkMessagePump.Send(this, "SelectionChange", null, null, null);
                hkUndoSystem.EndGroup("Select Items");
            }

            // Counts every match, including any without a reference that was left out of the
            // selection.
            foundLabel.Text = m_nodesFound.Count.ToString() + " Nodes selected";
            // Cleared so the next Select searches again rather than reusing these matches.
            m_nodesFound.Clear();
            CurrentlySelecting = false;

        }


        /// <summary>
        /// Adds the Tag string of each checked node and visits children whether or not their parent
        /// is checked. The Nodes / Modifiers group has no Tag, so checking it adds null rather than
        /// a type name.
        /// </summary>
        private void GetNodeTypesToFind(System.Windows.Forms.TreeNodeCollection nodes, List<string> nodeTypes)
        {
            foreach (System.Windows.Forms.TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    nodeTypes.Add(node.Tag as string);
                }
                GetNodeTypesToFind(node.Nodes, nodeTypes);
            }
        }

        /// <summary>
        /// Applies "all", "none" or "invert" to every node at every depth; any other string leaves
        /// the checks alone. Each change fires AfterCheck, which rewrites m_nodeTypes, so the saved
        /// flags follow. Invert flips parent and children each on its own.
        /// </summary>
        private void ChangeTreeViewCheckBoxes(System.Windows.Forms.TreeNodeCollection nodes, string operation)
        {
            foreach (System.Windows.Forms.TreeNode node in nodes)
            {
                switch (operation)
                {
                    case "all":
                        node.Checked = true;
                        break;
                    case "none":
                        node.Checked = false;
                        break;
                    case "invert":
                        node.Checked = !node.Checked;
                        break;
                    default: break;
                }
                ChangeTreeViewCheckBoxes(node.Nodes, operation);
            }

        }

        /// <summary>
        /// Handles the collapse panel's ButtonPressed, so sender is that panel. The form is resized
        /// to the panel's collapsed or expanded form height, 290 or 597 in the designer, and the
        /// state goes into the static m_collapsed for the next form.
        /// </summary>
        private void limitFindExpandCollapseButton_Click(object sender, EventArgs e)
        {
            CustomControls.hkCollapsePanel panel = sender as CustomControls.hkCollapsePanel;
            if (panel.Collapsed)
            {
                this.Size = new System.Drawing.Size(this.Size.Width, this.limitFindCollapsePanel.FormCollapsedHeight);
                m_collapsed = true;
            }
            else
            {
                this.limitFindTreeView.ExpandAll();
                this.Size = new System.Drawing.Size(this.Size.Width, this.limitFindCollapsePanel.FormExpandedHeight);
                m_collapsed = false;
            }
        }


        /// <summary>
        /// KeyPreview is on, so Escape closes the form with DialogResult Abort whichever control
        /// has focus.
        /// </summary>
        private void findSelect_keyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                this.Close();
            }
        }


        /// <summary>
        /// Sets all checkboxes to unchecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void limitFindNoneButton_Click(object sender, EventArgs e)
        {
            ChangeTreeViewCheckBoxes(limitFindTreeView.Nodes, "none");
        }

        /// <summary>
        /// Inverts all the checkboxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void limitFindInvertButton_Click(object sender, EventArgs e)
        {
            ChangeTreeViewCheckBoxes(limitFindTreeView.Nodes, "invert");
        }
        /// <summary>
        /// Sets all the checkboxes to checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void limitFindAllButton_Click(object sender, EventArgs e)
        {
            ChangeTreeViewCheckBoxes(limitFindTreeView.Nodes, "all");
        }

        /// <summary>
        ///  Delete the static form on close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void findSelected_formClosed(object sender, FormClosedEventArgs e)
        {
            // save settings
            m_matchCase              = this.matchCaseCheckBox.Checked;
            m_searchInIndex          = this.searchInComboBox.SelectedIndex;
            m_matchWholeWord         = this.matchWholeWordCheckBox.Checked;
            m_selectOnFindNext       = this.selectOnFindNextCheckBox.Checked;
            m_includeProperties      = this.includePropertiesCheckBox.Checked;

            // The type flags and panel state are not written here; they are stored whenever they
            // change.
            m_savedFormLocation     = this.Location;

            // The form disposes itself through the viewer's reference and then clears it, so the
            // viewer must hold this instance in AvFindForm when it closes.
            m_av.AvFindForm.Dispose();
            m_av.AvFindForm = null;
        }


        private void limitFindTreeView_afterCheck(object sender, TreeViewEventArgs e)
        {
            // Rebuilds the whole flag array from the tree on every check change, in the same order
            // the constructor reads it back.
            int index = 0;
            InitializeNodeTypesArray(limitFindTreeView.Nodes, ref index);
        }


        // hit enter - init the find using the find text box text
        private void findTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the text box runs Select, not Find All or Find Next.
            if (e.KeyChar == '\r')
            {
                SelectButton_Click(sender, e);
            }
        }


        /// <summary>
        ///  Dispose() required to clean up the previously allocated resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on an explicit dispose; base.Dispose runs either way.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Animations");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Attributes");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Characters");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Events");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Gamepad Configurations");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Behaviors");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Blends");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Clips");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Custom Generators");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Custom Modifiers");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Modifier Generators");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Nodes / Modifiers", new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11});
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Sequences");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("States");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Transitions");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Transition Effects");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Variables");
            this.selectButton = new System.Windows.Forms.Button();
            this.findButton = new System.Windows.Forms.Button();
            this.findTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.includePropertiesCheckBox = new System.Windows.Forms.CheckBox();
            this.nodesWithNotesCheckBox = new System.Windows.Forms.CheckBox();
            this.invalidNodesOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.selectOnFindNextCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.matchWholeWordCheckBox = new System.Windows.Forms.CheckBox();
            this.matchCaseCheckBox = new System.Windows.Forms.CheckBox();
            this.searchInComboBox = new System.Windows.Forms.ComboBox();
            this.findNext_Button = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.foundLabel = new CustomControls.hkLabel();
            this.limitFindCollapsePanel = new CustomControls.hkCollapsePanel();
            this.limitFindGroupBox = new System.Windows.Forms.GroupBox();
            this.limitFindInvertButton = new System.Windows.Forms.Button();
            this.limitFindNoneButton = new System.Windows.Forms.Button();
            this.limitFindAllButton = new System.Windows.Forms.Button();
            this.limitFindTreeView = new System.Windows.Forms.TreeView();
            this.groupBox1.SuspendLayout();
            this.limitFindCollapsePanel.SuspendLayout();
            this.limitFindGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectButton
            // 
            this.selectButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.selectButton.Location = new System.Drawing.Point(160, 34);
            this.selectButton.Name = "selectButton";
            this.selectButton.Size = new System.Drawing.Size(60, 21);
            this.selectButton.TabIndex = 3;
            this.selectButton.Text = "Select";
            this.selectButton.UseVisualStyleBackColor = true;
            this.selectButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // findButton
            // 
            this.findButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.findButton.Location = new System.Drawing.Point(85, 34);
            this.findButton.Name = "findButton";
            this.findButton.Size = new System.Drawing.Size(69, 21);
            this.findButton.TabIndex = 2;
            this.findButton.Text = "Find All";
            this.findButton.UseVisualStyleBackColor = true;
            this.findButton.Click += new System.EventHandler(this.FindButton_Click);
            // 
            // findTextBox
            // 
            this.findTextBox.Location = new System.Drawing.Point(43, 8);
            this.findTextBox.Name = "findTextBox";
            this.findTextBox.Size = new System.Drawing.Size(177, 20);
            this.findTextBox.TabIndex = 0;
            this.findTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.findTextBox_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.includePropertiesCheckBox);
            this.groupBox1.Controls.Add(this.nodesWithNotesCheckBox);
            this.groupBox1.Controls.Add(this.invalidNodesOnlyCheckBox);
            this.groupBox1.Controls.Add(this.selectOnFindNextCheckBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.matchWholeWordCheckBox);
            this.groupBox1.Controls.Add(this.matchCaseCheckBox);
            this.groupBox1.Controls.Add(this.searchInComboBox);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(10, 61);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(210, 169);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Search Options";
            // 
            // includePropertiesCheckBox
            // 
            this.includePropertiesCheckBox.AutoSize = true;
            this.includePropertiesCheckBox.Location = new System.Drawing.Point(8, 119);
            this.includePropertiesCheckBox.Name = "includePropertiesCheckBox";
            this.includePropertiesCheckBox.Size = new System.Drawing.Size(110, 17);
            this.includePropertiesCheckBox.TabIndex = 11;
            this.includePropertiesCheckBox.Text = "Include properties";
            this.includePropertiesCheckBox.UseVisualStyleBackColor = true;
            // 
            // nodesWithNotesCheckBox
            // 
            this.nodesWithNotesCheckBox.AutoSize = true;
            this.nodesWithNotesCheckBox.Location = new System.Drawing.Point(8, 99);
            this.nodesWithNotesCheckBox.Name = "nodesWithNotesCheckBox";
            this.nodesWithNotesCheckBox.Size = new System.Drawing.Size(156, 17);
            this.nodesWithNotesCheckBox.TabIndex = 10;
            this.nodesWithNotesCheckBox.Text = "Items with active notes only";
            this.nodesWithNotesCheckBox.UseVisualStyleBackColor = true;
            // 
            // invalidNodesOnlyCheckBox
            // 
            this.invalidNodesOnlyCheckBox.AutoSize = true;
            this.invalidNodesOnlyCheckBox.Location = new System.Drawing.Point(8, 79);
            this.invalidNodesOnlyCheckBox.Name = "invalidNodesOnlyCheckBox";
            this.invalidNodesOnlyCheckBox.Size = new System.Drawing.Size(106, 17);
            this.invalidNodesOnlyCheckBox.TabIndex = 8;
            this.invalidNodesOnlyCheckBox.Text = "Invalid items only";
            this.invalidNodesOnlyCheckBox.UseVisualStyleBackColor = true;
            // 
            // selectOnFindNextCheckBox
            // 
            this.selectOnFindNextCheckBox.AutoSize = true;
            this.selectOnFindNextCheckBox.Checked = true;
            this.selectOnFindNextCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.selectOnFindNextCheckBox.Location = new System.Drawing.Point(8, 59);
            this.selectOnFindNextCheckBox.Name = "selectOnFindNextCheckBox";
            this.selectOnFindNextCheckBox.Size = new System.Drawing.Size(114, 17);
            this.selectOnFindNextCheckBox.TabIndex = 7;
            this.selectOnFindNextCheckBox.Text = "Select on find next";
            this.selectOnFindNextCheckBox.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 145);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Search in:";
            // 
            // matchWholeWordCheckBox
            // 
            this.matchWholeWordCheckBox.AutoSize = true;
            this.matchWholeWordCheckBox.Location = new System.Drawing.Point(8, 39);
            this.matchWholeWordCheckBox.Name = "matchWholeWordCheckBox";
            this.matchWholeWordCheckBox.Size = new System.Drawing.Size(113, 17);
            this.matchWholeWordCheckBox.TabIndex = 6;
            this.matchWholeWordCheckBox.Text = "Match whole word";
            this.matchWholeWordCheckBox.UseVisualStyleBackColor = true;
            // 
            // matchCaseCheckBox
            // 
            this.matchCaseCheckBox.AutoSize = true;
            this.matchCaseCheckBox.Location = new System.Drawing.Point(8, 19);
            this.matchCaseCheckBox.Name = "matchCaseCheckBox";
            this.matchCaseCheckBox.Size = new System.Drawing.Size(82, 17);
            this.matchCaseCheckBox.TabIndex = 5;
            this.matchCaseCheckBox.Text = "Match case";
            this.matchCaseCheckBox.UseVisualStyleBackColor = true;
            // 
            // searchInComboBox
            // 
            this.searchInComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchInComboBox.FormattingEnabled = true;
            this.searchInComboBox.Items.AddRange(new object[] {
            "All",
            "Selected Item",
            "Current Character"});
            this.searchInComboBox.Location = new System.Drawing.Point(62, 141);
            this.searchInComboBox.Name = "searchInComboBox";
            this.searchInComboBox.Size = new System.Drawing.Size(142, 21);
            this.searchInComboBox.TabIndex = 9;
            // 
            // findNext_Button
            // 
            this.findNext_Button.Location = new System.Drawing.Point(10, 34);
            this.findNext_Button.Name = "findNext_Button";
            this.findNext_Button.Size = new System.Drawing.Size(69, 21);
            this.findNext_Button.TabIndex = 1;
            this.findNext_Button.Text = "Find Next";
            this.findNext_Button.UseVisualStyleBackColor = true;
            this.findNext_Button.Click += new System.EventHandler(this.findNext_Button_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Find:";
            // 
            // foundLabel
            // 
            this.foundLabel.AutoSize = true;
            this.foundLabel.BorderColor = System.Drawing.Color.Transparent;
            this.foundLabel.Location = new System.Drawing.Point(15, 60);
            this.foundLabel.Name = "foundLabel";
            this.foundLabel.Padding = new System.Windows.Forms.Padding(2);
            this.foundLabel.Size = new System.Drawing.Size(4, 17);
            this.foundLabel.TabIndex = 9;
            // 
            // limitFindCollapsePanel
            // 
            this.limitFindCollapsePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.limitFindCollapsePanel.Collapsed = true;
            this.limitFindCollapsePanel.Controls.Add(this.limitFindGroupBox);
            this.limitFindCollapsePanel.ExpandedHeight = 336;
            this.limitFindCollapsePanel.FormCollapsedHeight = 290;
            this.limitFindCollapsePanel.FormExpandedHeight = 597;
            this.limitFindCollapsePanel.Location = new System.Drawing.Point(7, 236);
            this.limitFindCollapsePanel.Name = "limitFindCollapsePanel";
            this.limitFindCollapsePanel.Size = new System.Drawing.Size(220, 25);
            this.limitFindCollapsePanel.TabIndex = 8;
            this.limitFindCollapsePanel.ButtonPressed += new System.EventHandler(this.limitFindExpandCollapseButton_Click);
            // 
            // limitFindGroupBox
            // 
            this.limitFindGroupBox.Controls.Add(this.limitFindInvertButton);
            this.limitFindGroupBox.Controls.Add(this.limitFindNoneButton);
            this.limitFindGroupBox.Controls.Add(this.limitFindAllButton);
            this.limitFindGroupBox.Controls.Add(this.limitFindTreeView);
            this.limitFindGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.limitFindGroupBox.Location = new System.Drawing.Point(6, 0);
            this.limitFindGroupBox.Name = "limitFindGroupBox";
            this.limitFindGroupBox.Size = new System.Drawing.Size(210, 20);
            this.limitFindGroupBox.TabIndex = 6;
            this.limitFindGroupBox.TabStop = false;
            this.limitFindGroupBox.Text = "     Limit Find / Select by Type:";
            // 
            // limitFindInvertButton
            // 
            this.limitFindInvertButton.Location = new System.Drawing.Point(139, 305);
            this.limitFindInvertButton.Name = "limitFindInvertButton";
            this.limitFindInvertButton.Size = new System.Drawing.Size(65, 20);
            this.limitFindInvertButton.TabIndex = 10;
            this.limitFindInvertButton.Text = "Invert";
            this.limitFindInvertButton.UseVisualStyleBackColor = true;
            this.limitFindInvertButton.Click += new System.EventHandler(this.limitFindInvertButton_Click);
            // 
            // limitFindNoneButton
            // 
            this.limitFindNoneButton.Location = new System.Drawing.Point(73, 305);
            this.limitFindNoneButton.Name = "limitFindNoneButton";
            this.limitFindNoneButton.Size = new System.Drawing.Size(63, 20);
            this.limitFindNoneButton.TabIndex = 9;
            this.limitFindNoneButton.Text = "None";
            this.limitFindNoneButton.UseVisualStyleBackColor = true;
            this.limitFindNoneButton.Click += new System.EventHandler(this.limitFindNoneButton_Click);
            // 
            // limitFindAllButton
            // 
            this.limitFindAllButton.Location = new System.Drawing.Point(6, 305);
            this.limitFindAllButton.Name = "limitFindAllButton";
            this.limitFindAllButton.Size = new System.Drawing.Size(64, 20);
            this.limitFindAllButton.TabIndex = 8;
            this.limitFindAllButton.Text = "All";
            this.limitFindAllButton.UseVisualStyleBackColor = true;
            this.limitFindAllButton.Click += new System.EventHandler(this.limitFindAllButton_Click);
            // 
            // limitFindTreeView
            // 
            this.limitFindTreeView.CheckBoxes = true;
            this.limitFindTreeView.Location = new System.Drawing.Point(7, 20);
            this.limitFindTreeView.Name = "limitFindTreeView";
            treeNode1.Checked = true;
            treeNode1.Name = "Node0";
            treeNode1.Tag = "Animation";
            treeNode1.Text = "Animations";
            treeNode2.Checked = true;
            treeNode2.Name = "Node1";
            treeNode2.Tag = "Attribute";
            treeNode2.Text = "Attributes";
            treeNode3.Checked = true;
            treeNode3.Name = "Node2";
            treeNode3.Tag = "Character";
            treeNode3.Text = "Characters";
            treeNode4.Checked = true;
            treeNode4.Name = "Node3";
            treeNode4.Tag = "Event";
            treeNode4.Text = "Events";
            treeNode5.Checked = true;
            treeNode5.Name = "Node4";
            treeNode5.Tag = "GamepadConfig";
            treeNode5.Text = "Gamepad Configurations";
            treeNode6.Checked = true;
            treeNode6.Name = "Node14";
            treeNode6.Tag = "BehaviorGraph";
            treeNode6.Text = "Behaviors";
            treeNode7.Checked = true;
            treeNode7.Name = "Node15";
            treeNode7.Tag = "Blend";
            treeNode7.Text = "Blends";
            treeNode8.Checked = true;
            treeNode8.Name = "Node16";
            treeNode8.Tag = "Clip";
            treeNode8.Text = "Clips";
            treeNode9.Checked = true;
            treeNode9.Name = "Node17";
            treeNode9.Tag = "CustomGenerator";
            treeNode9.Text = "Custom Generators";
            treeNode10.Checked = true;
            treeNode10.Name = "Node18";
            treeNode10.Tag = "CustomModifier";
            treeNode10.Text = "Custom Modifiers";
            treeNode11.Checked = true;
            treeNode11.Name = "Node0";
            treeNode11.Tag = "ModifierGenerator";
            treeNode11.Text = "Modifier Generators";
            treeNode12.Checked = true;
            treeNode12.Name = "Nodes";
            treeNode12.Text = "Nodes / Modifiers";
            treeNode13.Checked = true;
            treeNode13.Name = "Node19";
            treeNode13.Tag = "Sequence";
            treeNode13.Text = "Sequences";
            treeNode14.Checked = true;
            treeNode14.Name = "Node20";
            treeNode14.Tag = "State";
            treeNode14.Text = "States";
            treeNode15.Checked = true;
            treeNode15.Name = "Node21";
            treeNode15.Tag = "Transition";
            treeNode15.Text = "Transitions";
            treeNode16.Checked = true;
            treeNode16.Name = "Node0";
            treeNode16.Tag = "CustomTransitionEffect";
            treeNode16.Text = "Transition Effects";
            treeNode17.Checked = true;
            treeNode17.Name = "Node22";
            treeNode17.Tag = "FloatVariable";
            treeNode17.Text = "Variables";
            this.limitFindTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15,
            treeNode16,
            treeNode17});
            this.limitFindTreeView.Size = new System.Drawing.Size(196, 281);
            this.limitFindTreeView.TabIndex = 7;
            this.limitFindTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.limitFindTreeView_afterCheck);
            // 
            // hkAvFindForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(232, 271);
            this.Controls.Add(this.foundLabel);
            this.Controls.Add(this.findNext_Button);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.selectButton);
            this.Controls.Add(this.limitFindCollapsePanel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.findButton);
            this.Controls.Add(this.findTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "hkAvFindForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find-Select";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.findSelected_formClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.findSelect_keyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.limitFindCollapsePanel.ResumeLayout(false);
            this.limitFindGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button selectButton;
        private System.Windows.Forms.Button findButton;
        /// <summary>
        /// Designer heights for the form: 290 collapsed, 597 expanded.
        /// </summary>
        private CustomControls.hkCollapsePanel limitFindCollapsePanel;
        private System.Windows.Forms.GroupBox limitFindGroupBox;
        private System.Windows.Forms.Button limitFindInvertButton;
        private System.Windows.Forms.Button limitFindNoneButton;
        private System.Windows.Forms.Button limitFindAllButton;
        /// <summary>
        /// Each type node's Tag holds the class type string it filters on, and the node order fixes
        /// the indexes of m_nodeTypes.
        /// </summary>
        private System.Windows.Forms.TreeView limitFindTreeView;
        private System.Windows.Forms.TextBox findTextBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox matchCaseCheckBox;
        private System.Windows.Forms.Button findNext_Button;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox matchWholeWordCheckBox;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its Text is compared with literal item names in InitSearch, and its SelectedIndex is
        /// saved in m_searchInIndex.
        /// </summary>
        private System.Windows.Forms.ComboBox searchInComboBox;
        private System.Windows.Forms.CheckBox selectOnFindNextCheckBox;
        private System.Windows.Forms.CheckBox invalidNodesOnlyCheckBox;
        private CustomControls.hkLabel foundLabel;
        private System.Windows.Forms.CheckBox nodesWithNotesCheckBox;
        private System.Windows.Forms.CheckBox includePropertiesCheckBox;
        #endregion
    }
}
