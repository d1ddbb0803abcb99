using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LanroRen
{
    /// <summary>
    /// The viewer's shared data: the data selection with its parent chain, the find results log
    /// and the wildcard used to search.
    /// </summary>
    public static class hkDataStore
    {
        /// <summary>
        /// The data selection.
        /// </summary>
        public static hkRefMaker Selections = new hkRefMaker();
        /// <summary>
        /// The parent chain of the data selection, root first.
        /// </summary>
        public static hkRefMaker SelectionTrace = new hkRefMaker();

        /// <summary>
        /// A regex made from a wildcard pattern: * matches any run, ? one character, all else is
        /// literal, and the whole name must match.
        /// </summary>
        public class Wildcard : Regex
        {
            private string m_pattern;

            public Wildcard(string pattern, RegexOptions options)
                : base("^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", options)
            {
                m_pattern = pattern;
            }

            /// <summary>
            /// The pattern as given.
            /// </summary>
            public override string ToString()
            {
                return m_pattern;
            }
        }

        /// <summary>
        /// Makes new data selections.
        /// </summary>
        public static class Selection
        {
            public static void SelectFromScratch(hkBaseNode item, List<hkBaseNode> parentList)
            {
                SelectFromScratch(new List<hkBaseNode>(new hkBaseNode[] { item }), parentList);
            }

            /// <summary>
            /// Empties Selections and SelectionTrace, then puts items in Selections and parentList,
            /// when not null, in SelectionTrace.
            /// </summary>
            public static void SelectFromScratch(List<hkBaseNode> items, List<hkBaseNode> parentList)
            {
                Selections.ClearRefs();
                SelectionTrace.ClearRefs();
                foreach (hkBaseNode item in items)
                {
                    Selections.AddRef(item);
                }
                if (parentList != null)
                {
                    foreach (hkBaseNode parent in parentList)
                    {
                        SelectionTrace.AddRef(parent);
                    }
                }
            }
        }

        /// <summary>
        /// The find results log and its window. Lines added with a callback call it with their data
        /// when clicked.
        /// </summary>
        public static class FindResults
        {
            /// <summary>
            /// One line of the log.
            /// </summary>
            private class Line
            {
                public string           Text;
                public Action<object>   Callback;
                public object           Data;

                public override string ToString()
                {
                    return Text;
                }
            }

            private static List<Line> m_lines  = new List<Line>();
            private static Form       m_window = null;
            private static ListBox    m_list   = null;

            public static void AddHeader(string text)
            {
                AddMessage(text, null, null);
            }

            public static void AddMessage(string text, Action<object> callback, object data)
            {
                Line line = new Line();
                line.Text     = text;
                line.Callback = callback;
                line.Data     = data;
                m_lines.Add(line);
                if ((m_window != null) && !m_window.IsDisposed)
                {
                    m_list.Items.Add(line);
                    m_list.TopIndex = m_list.Items.Count - 1;
                }
            }

            /// <summary>
            /// Shows the window, a new one if the last one was closed, and brings it forward.
            /// </summary>
            public static void ShowMe()
            {
                if ((m_window == null) || m_window.IsDisposed)
                {
                    m_window = new Form();
                    m_window.Text = "Find Results";
                    m_window.Size = new Size(360, 300);
                    m_window.ShowInTaskbar = false;
                    m_list = new ListBox();
                    m_list.Name = "findResultsListBox";
                    m_list.Dock = DockStyle.Fill;
                    m_list.IntegralHeight = false;
                    m_list.Items.AddRange(m_lines.ToArray());
                    m_list.MouseClick += list_MouseClick;
                    m_window.Controls.Add(m_list);
                }
                m_window.Show();
                m_list.TopIndex = Math.Max(0, m_list.Items.Count - 1);
                m_window.BringToFront();
                m_window.Activate();
            }

            private static void list_MouseClick(object sender, MouseEventArgs e)
            {
                int index = m_list.IndexFromPoint(e.Location);
                if (index == ListBox.NoMatches)
                    return;
                Line line = (Line)m_list.Items[index];
                if (line.Callback != null)
                    line.Callback(line.Data);
            }
        }
    }
}
