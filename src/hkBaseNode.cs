using System;

namespace LanroRen
{
    /// <summary>
    /// One asset item shown in the viewer's tree.
    /// </summary>
    public class hkBaseNode
    {
        /// <summary>
        /// The item's name, the text the find dialog matches.
        /// </summary>
        public string Name = "";
        /// <summary>
        /// Shown after the name in the tree; may be empty.
        /// </summary>
        public string Description = "";
        /// <summary>
        /// One of the Tag strings of the find dialog's type tree, such as "Clip" or "State".
        /// </summary>
        public string ClassTypeString = "";
        /// <summary>
        /// True when the item's notes are active.
        /// </summary>
        public bool NotesPopUpAutomatically = false;

        public hkBaseNode(string name, string classTypeString)
        {
            Name            = name;
            ClassTypeString = classTypeString;
        }
    }
}
