using System;
using System.Collections.Generic;

namespace LanroRen
{
    /// <summary>
    /// Holds references to items, in the order they were added.
    /// </summary>
    public class hkRefMaker
    {
        private List<hkBaseNode> m_refs = new List<hkBaseNode>();

        public int RefCount
        {
            get { return m_refs.Count; }
        }

        /// <summary>
        /// The item held at index.
        /// </summary>
        public hkBaseNode QuickDeref(int index)
        {
            return m_refs[index];
        }

        public void AddRef(hkBaseNode node)
        {
            m_refs.Add(node);
        }

        public void ClearRefs()
        {
            m_refs.Clear();
        }
    }
}
