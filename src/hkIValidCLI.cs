using System;

namespace LanroRen
{
    /// <summary>
    /// An item that can tell whether it is valid.
    /// </summary>
    public interface hkIValidCLI
    {
        /// <summary>
        /// False when the item is invalid.
        /// </summary>
        bool ValidCLI { get; }
    }
}
