/*
 * Adds to a base item a list of parameter names and a validity flag, both given at construction.
 * ValidCLI can only be read, and LastVisitedPosition is plain state that callers set and read
 * back.
 */
using System;

namespace LanroRen
{
    /// <summary>
    /// A custom generator or modifier: an item with parameters that reports whether it is valid.
    /// </summary>
    public class hkCustomNode : hkBaseNode, hkICustomNode, hkIValidCLI
    {
        private hkCustomNodeParmList m_parmList = new hkCustomNodeParmList();
        private string m_lastVisitedPosition = "";
        private bool m_valid = true;

        public hkCustomNode(string name, string classTypeString, bool valid, params string[] parmNames)
            : base(name, classTypeString)
        {
            m_valid = valid;
            // Names are appended in the order given; passing none leaves the list empty.
            m_parmList.Names.AddRange(parmNames);
        }

        public hkCustomNodeParmList CustomNodeParmList
        {
            get { return m_parmList; }
        }

        public string LastVisitedPosition
        {
            get { return m_lastVisitedPosition; }
            set { m_lastVisitedPosition = value; }
        }

        public bool ValidCLI
        {
            get { return m_valid; }
        }
    }
}
