using System;

namespace LanroRen
{
    /// <summary>
    /// An item with a list of parameters.
    /// </summary>
    public interface hkICustomNode
    {
        hkCustomNodeParmList CustomNodeParmList { get; }
        /// <summary>
        /// Where the property grid was last left in this item's parameters; "" starts at the top.
        /// </summary>
        string LastVisitedPosition { get; set; }
    }
}
