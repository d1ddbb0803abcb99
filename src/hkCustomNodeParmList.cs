using System;
using System.Collections.Generic;

namespace LanroRen
{
    /// <summary>
    /// The parameters of a custom node.
    /// </summary>
    public class hkCustomNodeParmList
    {
        /// <summary>
        /// The parameter names, in order.
        /// </summary>
        public List<string> Names = new List<string>();
    }
}
