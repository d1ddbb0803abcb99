using System;
using System.Collections.Generic;

namespace LanroRen
{
    /// <summary>
    /// Groups changes for undo. Groups nest; each outermost group becomes one entry of History
    /// when it ends.
    /// </summary>
    public static class hkUndoSystem
    {
        /// <summary>
        /// The names of the finished outermost groups, oldest first.
        /// </summary>
        public static List<string> History = new List<string>();
        private static Stack<string> m_openGroups = new Stack<string>();

        public static void BeginGroup(string name)
        {
            m_openGroups.Push(name);
        }

        public static void EndGroup(string name)
        {
            string outerName = m_openGroups.Pop();
            if (m_openGroups.Count == 0)
                History.Add(outerName);
        }
    }
}
