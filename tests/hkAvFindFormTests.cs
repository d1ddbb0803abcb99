/*
 * Drives the Find/Select dialog through its own controls and checks the outcome in four places:
 * the result lines, the selection store, the asset tree and the undo history. Lines reads the
 * result text straight from a private static list. FindAll notes how many lines exist before a
 * search and keeps only the lines that search appends. Node walks the asset tree to find an item
 * by name. Every test opens the dialog with Open and expects a tree holding items such as Run,
 * RunBlend, RunFast, RunSlow, IdleToRun, FootIK, IdleClip, WalkClip and Patrol.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using static LanroRen.Harness;

namespace LanroRen
{
    /// <summary>
    /// One test per use of the Find/Select dialog, then the rules those uses rest on.
    /// </summary>
    public static class hkAvFindFormTests
    {
        // ---- what the user sees ----

        private static List<string> Lines()
        {
            // Reads the private static m_lines field of hkDataStore.FindResults by reflection, so
            // the checks see the text exactly as it was written and ignore how the window shows
            // it. Each entry is turned into text with ToString.
            List<string> lines = new List<string>();
            foreach (object line in (System.Collections.IList)typeof(hkDataStore.FindResults).GetField("m_lines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                lines.Add(line.ToString());
            return lines;
        }

        private static Form ResultsWindow()
        {
            // Finds the results window by its caption, and a hidden window counts as absent. Tests
            // can therefore Hide it and then check whether a search brings it back.
            foreach (Form form in Application.OpenForms)
                if ((form.Text == "Find Results") && form.Visible)
                    return form;
            return null;
        }

        private static string Selected()
        {
            List<string> names = new List<string>();
            // Keeps the store's order, so a check of the names also checks their order. An empty
            // selection gives "".
            for (int i = 0; i < hkDataStore.Selections.RefCount; i++)
                names.Add(hkDataStore.Selections.QuickDeref(i).Name);
            return string.Join(",", names);
        }

        private static string Nodes(List<AssetViewerTreeNode> nodes)
        {
            List<string> names = new List<string>();
            foreach (AssetViewerTreeNode node in nodes)
                names.Add(node.refMaker.QuickDeref(0).Name);
            return string.Join(",", names);
        }

        private static AssetViewerTreeNode Node(string name)
        {
            List<TreeNode> todo = new List<TreeNode>();
            foreach (TreeNode node in Viewer.GetCurrentTreeView().Nodes)
                todo.Add(node);
            for (int i = 0; i < todo.Count; i++)
            {
                // The cast requires every tree node to be an AssetViewerTreeNode; any other node
                // type throws.
                AssetViewerTreeNode node = (AssetViewerTreeNode)todo[i];
                if ((node.refMaker != null) && (node.refMaker.QuickDeref(0).Name == name))
                    return node;
                foreach (TreeNode child in node.Nodes)
                    todo.Add(child);
            }
            throw new Exception("no node " + name);
        }

        private static void Press(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
            // Pump runs after each click and before the caller reads any state.
            Pump(100);
        }

        /// <summary>
        /// Types text in the find box and clicks the button; returns the names listed under the
        /// last header of the results window.
        /// </summary>
        private static string FindAll(Form form, string text)
        {
            Get<TextBox>(form, "findTextBox").Text = text;
            int start = Lines().Count;
            Press(form, "findButton");
            List<string> lines = Lines().GetRange(start, Lines().Count - start);
            if (lines.Count < 3)
                return "";
            return string.Join(",", lines.GetRange(1, Math.Max(0, lines.Count - 3)));
        }

        private static void Scope(Form form, string scope)
        {
            Get<ComboBox>(form, "searchInComboBox").SelectedItem = scope;
        }

        private static void Tick(Form form, string box, bool on)
        {
            Get<CheckBox>(form, box).Checked = on;
        }

        private static TreeNode TypeNode(Form form, string text)
        {
            // Looks only at the top-level type nodes and their direct children; deeper levels are
            // not reached.
            foreach (TreeNode node in Get<TreeView>(form, "limitFindTreeView").Nodes)
            {
                if (node.Text == text)
                    return node;
                foreach (TreeNode child in node.Nodes)
                    if (child.Text == text)
                        return child;
            }
            throw new Exception("no type " + text);
        }

        // ---- one test per use ----

        public static void CtrlFOpensTheDialogAndAReopenedOneKeepsTheSettings()
        {
            // Open must hand back the same dialog on a second call. The collapsed height is 290
            // and the expanded height is 597.
            hkAvFindForm form = Open();
            Equal("Find-Select", form.Text, "title");
            Equal("Current Character", Get<ComboBox>(form, "searchInComboBox").Text, "scope");
            Check(Get<CheckBox>(form, "selectOnFindNextCheckBox").Checked, "Select on find next not checked");
            Check(Get<CustomControls.hkCollapsePanel>(form, "limitFindCollapsePanel").Collapsed, "type panel not collapsed");
            Equal(290, form.Height, "form height");
            Check(Open() == form, "second Ctrl+F made another dialog");

            // Changes every kind of setting (a check box, the scope, a type check, the panel and
            // the location) before closing, so the reopened dialog can show each one was kept.
            Tick(form, "matchCaseCheckBox", true);
            Scope(form, "All");
            TypeNode(form, "States").Checked = false;
            Press(form, "expandCollapseButton");
            form.Location = new Point(300, 200);
            Pump(200);
            form.Close();
            Pump(200);

            form = Open();
            Check(Get<CheckBox>(form, "matchCaseCheckBox").Checked, "Match case not kept");
            Equal("All", Get<ComboBox>(form, "searchInComboBox").Text, "scope");
            // Unchecking States must leave its sibling Clips checked.
            Check(!TypeNode(form, "States").Checked && TypeNode(form, "Clips").Checked, "type checks not kept");
            Equal(597, form.Height, "expanded form height");
            Equal(new Point(300, 200), form.Location, "place");
        }

        public static void FindAllListsHighlightsAndExpandsTheMatches()
        {
            hkAvFindForm form = Open();
            // "run" has no wildcard, so it is searched as "*run*" (see the header at Lines()[0]).
            // It ignores case, which is why IdleToRun matches. With five matches the count line
            // lands at index 1 + 5 = 6.
            Equal("Run,RunBlend,RunFast,RunSlow,IdleToRun", FindAll(form, "run"), "results");
            Equal("Search for \"*run*\".", Lines()[0], "header");
            Equal("5 results found.", Lines()[6], "count line");
            Equal("", Lines()[7], "blank line");
            Check(ResultsWindow() != null, "results window not shown");
            Equal("Run,RunBlend,RunFast,RunSlow,IdleToRun", Nodes(Viewer.GetCurrentTreeView().FoundNodes), "found in tree");
            // Found nodes get FoundColor, and their ancestors are expanded so that the matches are
            // visible.
            Equal(hkAvTreeView.FoundColor, Node("RunFast").BackColor, "found colour");
            Check(Node("RunBlend").IsExpanded && Node("Run").IsExpanded, "parents not expanded");
            Equal("5 Nodes found", Get<Label>(form, "foundLabel").Text, "label");
        }

        public static void FindNextGoesToTheNextMatchAndSelectsIt()
        {
            hkAvFindForm form = Open();
            Get<TextBox>(form, "findTextBox").Text = "run";
            // The first Find Next selects the first match in tree order, and the second selects
            // the next one. Each one adds its own "Select Node" undo entry.
            Press(form, "findNext_Button");
            Equal("Run", Selected(), "selection");
            Press(form, "findNext_Button");
            Equal("RunBlend", Selected(), "selection after second click");
            Equal("RunBlend", Nodes(Viewer.GetCurrentTreeView().SelectedNodes), "selected in tree");
            Equal("Select Node,Select Node", string.Join(",", hkUndoSystem.History), "undo");

            // With Select on find next unticked, Find Next still moves the found highlight (to
            // RunFast) but leaves the selection on RunBlend.
            Tick(form, "selectOnFindNextCheckBox", false);
            Press(form, "findNext_Button");
            Equal("RunBlend", Selected(), "selection without Select on find next");
            Equal("RunFast", Nodes(Viewer.GetCurrentTreeView().FoundNodes), "found in tree");

            // Text made only of spaces counts as no text, so Find Next leaves the tree unchanged.
            Get<TextBox>(form, "findTextBox").Text = "  ";
            Press(form, "findNext_Button");
            Equal("RunFast", Nodes(Viewer.GetCurrentTreeView().FoundNodes), "blank text changed the tree");
        }

        public static void SelectMakesTheMatchesTheSelection()
        {
            hkAvFindForm form = Open();
            FindAll(form, "run");
            // Selecting five matches records a single "Select Items" undo entry, not one entry per
            // node.
            Press(form, "selectButton");
            Equal("Run,RunBlend,RunFast,RunSlow,IdleToRun", Selected(), "selection");
            Equal("Run,RunBlend,RunFast,RunSlow,IdleToRun", Nodes(Viewer.GetCurrentTreeView().SelectedNodes), "selected in tree");
            Equal("Select Items", string.Join(",", hkUndoSystem.History), "undo");
            Equal("5 Nodes selected", Get<Label>(form, "foundLabel").Text, "label");

            // After Find Next, Enter must leave only Run selected, not the five nodes Select
            // chose.
            Press(form, "findNext_Button");
            Key(form, "Return");
            Equal("Run", Selected(), "Enter after Find Next");
        }

        public static void ClickingAResultsLineSelectsThatItem()
        {
            hkAvFindForm form = Open();
            FindAll(form, "run");
            ListBox list = Get<ListBox>(ResultsWindow(), "findResultsListBox");
            // Counting from the end: the last line is blank, the one before it is the count, and
            // then come IdleToRun, RunSlow and RunFast. Count - 5 therefore points at RunFast
            // however many earlier searches are in the list.
            int index = list.Items.Count - 3 - 2;
            Equal("RunFast", list.Items[index].ToString(), "line clicked");
            Rectangle line = list.GetItemRectangle(index);
            // Clicks 10 pixels inside the item's left edge, halfway down its height.
            Click(list, new Point(line.Left + 10, line.Top + line.Height / 2));
            Equal("RunFast", Selected(), "selection");
            Equal("Select Item in Find Results", string.Join(",", hkUndoSystem.History), "undo");
            Equal(hkAvTreeView.SelectedColor, Node("RunFast").BackColor, "selected colour");
        }

        public static void TheScopeLimitsTheSearch()
        {
            hkAvFindForm form = Open();
            // Current Character finds one clip. All also reaches a second IdleClip and WalkClip
            // under another character.
            Equal("IdleClip [+]", FindAll(form, "clip"), "Current Character");
            Scope(form, "All");
            Equal("IdleClip [+],IdleClip [+],WalkClip", FindAll(form, "clip"), "All");
            TreeView tree = Viewer.GetCurrentTreeView();
            AssetViewerTreeNode patrol = Node("Patrol");
            patrol.EnsureVisible();
            // Moves the dialog beside the viewer and hides the results window so that the click on
            // Patrol lands on the tree.
            form.Location = new Point(Viewer.Right + 10, Viewer.Top);
            ResultsWindow().Hide();
            Pump(200);
            Click(tree, new Point(patrol.Bounds.Left + 5, patrol.Bounds.Top + patrol.Bounds.Height / 2));
            // Scope "Selected Item" depends on this click, so the test confirms the viewer
            // recorded it first.
            Check(Viewer.LastClickNode == patrol, "click on Patrol not seen ");
            Scope(form, "Selected Item");
            // Selected Item searches below Patrol and leaves Patrol itself out. After the click,
            // Current Character covers Patrol's character, VillainBehavior, and includes the
            // character node itself.
            Equal("IdleClip [+],WalkClip", FindAll(form, "*"), "Selected Item");
            Scope(form, "Current Character");
            Equal("VillainBehavior,Patrol,IdleClip [+],WalkClip", FindAll(form, "*"), "Current Character after the click");
        }

        public static void MatchCaseWholeWordAndWildcards()
        {
            hkAvFindForm form = Open();
            Scope(form, "All");
            Tick(form, "matchCaseCheckBox", true);
            // Match case keeps only the all-lowercase hero_run. Match whole word then keeps only
            // the exact name Run.
            Equal("hero_run", FindAll(form, "run"), "Match case");
            Tick(form, "matchWholeWordCheckBox", true);
            Equal("Run", FindAll(form, "Run"), "Match whole word");
            Tick(form, "matchCaseCheckBox", false);
            Tick(form, "matchWholeWordCheckBox", false);
            // Each ? stands for exactly one character, so "Run????" matches the 7-letter names
            // RunFast and RunSlow but not RunBlend (8 letters). No stars are added because the
            // text already holds a wildcard.
            Equal("RunFast,RunSlow", FindAll(form, "Run????"), "? typed");
        }

        public static void InvalidAndNotesFilters()
        {
            hkAvFindForm form = Open();
            Tick(form, "invalidNodesOnlyCheckBox", true);
            // FootIK is the only invalid item, and Run is the only item with active notes.
            Equal("FootIK", FindAll(form, "*"), "invalid only");
            Tick(form, "invalidNodesOnlyCheckBox", false);
            Tick(form, "nodesWithNotesCheckBox", true);
            Equal("Run", FindAll(form, "*"), "active notes only");
            // Adds a child whose single reference is null; the notes filter must skip it and still
            // return Run.
            AssetViewerTreeNode gone = Viewer.AddItem(Node("Run"), new hkBaseNode("RunGone", "State"));
            gone.refMaker.ClearRefs();
            gone.refMaker.AddRef(null);
            Equal("Run", FindAll(form, "run"), "active notes only, past an item whose reference is null");
        }

        public static void IncludePropertiesFindsAParameterAndFindNextNamesIt()
        {
            List<string> sent = new List<string>();
            // Collects every property name sent on "DataGridViewSelectProperty", so the test can
            // see which parameter Find Next names.
            hkMessagePump.Register("DataGridViewSelectProperty", delegate(object sender, object[] args) { sent.Add((string)args[0]); });
            hkAvFindForm form = Open();
            Equal("", FindAll(form, "runweight"), "without Include properties");
            Tick(form, "includePropertiesCheckBox", true);
            Equal("FootIK", FindAll(form, "runweight"), "with Include properties");
            Press(form, "findNext_Button");
            Equal("FootIK", Selected(), "selection");
            // The name is sent with its own casing (runWeight), not with the casing typed in the
            // box.
            Equal("runWeight", string.Join(",", sent), "property sent");
        }

        public static void TypeFilterAndItsPanel()
        {
            hkAvFindForm form = Open();
            // Unchecking States drops Run from the results. None then clears every type, and
            // Invert after None checks every type again.
            TypeNode(form, "States").Checked = false;
            Equal("RunBlend,RunFast,RunSlow,IdleToRun", FindAll(form, "run"), "States unchecked");
            Press(form, "limitFindNoneButton");
            Equal("", FindAll(form, "run"), "None");
            Press(form, "limitFindInvertButton");
            Equal("Run,RunBlend,RunFast,RunSlow,IdleToRun", FindAll(form, "run"), "Invert");
            TypeNode(form, "Clips").Checked = false;
            // All restores every type, including Clips, which was unchecked just before.
            Press(form, "limitFindAllButton");
            Equal("Run,RunBlend,RunFast,RunSlow,IdleToRun", FindAll(form, "run"), "All");

            Press(form, "expandCollapseButton");
            Equal(597, form.Height, "expanded form");
            // Expanding the panel also expands the "Nodes / Modifiers" group in the type tree.
            Check(TypeNode(form, "Nodes / Modifiers").IsExpanded, "type tree not expanded");
            Press(form, "expandCollapseButton");
            Equal(290, form.Height, "collapsed form");
        }

        public static void EscapeClosesAndF1OpensTheHelpWhileOpen()
        {
            // A unique temporary path serves as the help location. The test treats the file
            // appearing there as proof that F1 reached the help.
            string help = Path.Combine(Path.GetTempPath(), "hkAvFindHelp" + Guid.NewGuid().ToString("N"));
            hkLayoutManager.HelpNamespace = help;
            hkAvFindForm form = Open();
            Key(form, "F1");
            Pump(500);
            Check(File.Exists(help), "F1 opened no help");
            File.Delete(help);

            Tick(form, "matchWholeWordCheckBox", true);
            Key(form, "Escape");
            Check(Viewer.AvFindForm == null, "Escape left the dialog open");
            // Calls the protected OnKeyDown by reflection on the closed form, so the key reaches
            // it directly. No help file may appear after the dialog has closed.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.F1) });
            Pump(500);
            Check(!File.Exists(help), "F1 still watched after close");
            // Closing with Escape still saves the settings, so Match whole word is ticked on
            // reopen.
            Check(Get<CheckBox>(Open(), "matchWholeWordCheckBox").Checked, "settings not saved on Escape");
        }

        // ---- rules the uses rest on ----

        public static void Rule_WildcardAddsStarsOnlyWithoutWildcardsOrWholeWord()
        {
            hkAvFindForm form = Open();
            Scope(form, "All");
            // A typed * stops stars from being added, so only names starting with run match and
            // IdleToRun drops out. The header shows the pattern as typed.
            Equal("Run,RunBlend,RunFast,RunSlow", FindAll(form, "run*"), "* typed: no stars added");
            Equal("Search for \"run*\".", Lines()[0], "header keeps the pattern");
            Tick(form, "matchWholeWordCheckBox", true);
            Equal("Run", FindAll(form, "run"), "whole word ignores case without Match case");
            Equal("RunBlend", FindAll(form, "Run?lend"), "? matches one character");
        }

        public static void Rule_FindNextFollowsTreeOrderAndWraps()
        {
            hkAvFindForm form = Open();
            Scope(form, "All");
            Get<TextBox>(form, "findTextBox").Text = "clip";
            List<string> path = new List<string>();
            // Three matches exist under All, so the fourth press must wrap to the first. Each step
            // records the last SelectionTrace entry next to the current selection.
            for (int i = 0; i < 4; i++)
            {
                Press(form, "findNext_Button");
                path.Add(hkDataStore.SelectionTrace.QuickDeref(hkDataStore.SelectionTrace.RefCount - 1).Name + "/" + Selected());
            }
            // Idle's IdleClip comes before Patrol's clips, and after WalkClip the search returns
            // to Idle/IdleClip.
            Equal("Idle/IdleClip,Patrol/IdleClip,Patrol/WalkClip,Idle/IdleClip", string.Join(",", path), "order");
        }

        public static void Rule_ScopesWithoutANodeDoNothing()
        {
            hkAvFindForm form = Open();
            // Selected Item has no clicked node here, and Current Character is then set to null.
            // Neither scope may write lines, select anything or mark found nodes.
            Scope(form, "Selected Item");
            Get<TextBox>(form, "findTextBox").Text = "run";
            Press(form, "findButton");
            Press(form, "findNext_Button");
            Viewer.CurrentCharacter = null;
            Scope(form, "Current Character");
            Press(form, "findButton");
            Equal(0, Lines().Count, "results written");
            Equal("", Selected(), "selection");
            Equal(0, Viewer.GetCurrentTreeView().FoundNodes.Count, "found in tree");
        }

        public static void Rule_FindAllWithoutAMatchOrText()
        {
            hkAvFindForm form = Open();
            FindAll(form, "run");
            int lines = Lines().Count;
            // An empty box writes no lines and clears the found highlights left by the previous
            // search.
            FindAll(form, "");
            Equal(lines, Lines().Count, "an empty box wrote results");
            Equal(0, Viewer.GetCurrentTreeView().FoundNodes.Count, "an empty box kept the found highlights");
            // The window is hidden first so the final check can see whether a search with no match
            // reopens it. The count line sits second from the end.
            ResultsWindow().Hide();
            Equal("", FindAll(form, "zzz"), "results");
            Equal("0 results found.", Lines()[Lines().Count - 2], "count line");
            Check(ResultsWindow() == null, "results window brought up without a match");
        }

        public static void Rule_FiltersCombine()
        {
            hkAvFindForm form = Open();
            Tick(form, "invalidNodesOnlyCheckBox", true);
            Tick(form, "nodesWithNotesCheckBox", true);
            // The filters combine: FootIK has no notes and Run is not invalid, so nothing passes
            // both.
            Equal("", FindAll(form, "*"), "invalid and notes together");
        }

        public static void Rule_TypeFilterGroupNodeAddsNoType()
        {
            hkAvFindForm form = Open();
            Press(form, "limitFindNoneButton");
            TypeNode(form, "Nodes / Modifiers").Checked = true;
            // Checking the group node alone adds no type, while a checked child counts even when
            // its group is unchecked.
            Equal("", FindAll(form, "clip"), "group checked alone");
            TypeNode(form, "Nodes / Modifiers").Checked = false;
            TypeNode(form, "Clips").Checked = true;
            Equal("IdleClip [+]", FindAll(form, "clip"), "Clips checked under an unchecked group");
        }

        public static void Rule_SelectReusesFindAllAndPassesTheParentListOnlyWhenShared()
        {
            hkAvFindForm form = Open();
            Tick(form, "matchWholeWordCheckBox", true);
            // Find All's two matches are kept, and the box is then changed to "zzz". Select must
            // still use the stored matches rather than search for "zzz". Because those matches
            // share a parent list, SelectionTrace holds 4 references.
            FindAll(form, "Run????");
            Get<TextBox>(form, "findTextBox").Text = "zzz";
            Press(form, "selectButton");
            Equal("RunFast,RunSlow", Selected(), "Find All's matches reused");
            Equal(4, hkDataStore.SelectionTrace.RefCount, "shared parent list");

            Tick(form, "matchWholeWordCheckBox", false);
            Get<TextBox>(form, "findTextBox").Text = "run";
            // With new text and Match whole word off, this Select runs its own search. Its matches
            // have different parent lists, so SelectionTrace ends up empty.
            Press(form, "selectButton");
            Equal("Run,RunBlend,RunFast,RunSlow,IdleToRun", Selected(), "Select without Find All searches");
            Equal(0, hkDataStore.SelectionTrace.RefCount, "parent lists differ");
        }

        public static void Rule_CollapsePanelHeights()
        {
            hkAvFindForm form = Open();
            CustomControls.hkCollapsePanel panel = Get<CustomControls.hkCollapsePanel>(form, "limitFindCollapsePanel");
            GroupBox box = Get<GroupBox>(form, "limitFindGroupBox");
            // In both states the group box is 5 pixels shorter than its panel: 25/20 collapsed and
            // 336/331 expanded. The type buttons must fit inside the expanded box.
            Equal(25, panel.Height, "collapsed panel");
            Equal(20, box.Height, "collapsed group box");
            Press(form, "expandCollapseButton");
            Check(!panel.Collapsed, "button did not expand");
            Equal(336, panel.Height, "expanded panel");
            Equal(331, box.Height, "expanded group box");
            Check(Get<Button>(form, "limitFindAllButton").Bottom <= box.Height, "type buttons outside the group box");
        }
    }
}
