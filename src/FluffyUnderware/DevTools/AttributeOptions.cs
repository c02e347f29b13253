/*
 * Declares attribute option flags, message box kinds, value clamping modes and an interface that
 * carries a group path.
 */
using System;

namespace FluffyUnderware.DevTools
{

    [Flags]
    public enum AttributeOptionsFlags
    {
        None = 0,
        Compact = 1,
        Clipboard = 128,
        Zero = 256,
        One = 512,
        Negate = 1024,
        /// <summary>
        /// Full is 1920, the sum of Clipboard, Zero, One and Negate (128+256+512+1024), and
        /// FullCompact adds Compact for 1921.
        /// </summary>
        Full=1920,
        FullCompact=1921
    }

    /// <summary>
    /// Message Box types
    /// </summary>
    public enum DTMessageType
    {
        None,
        Info,
        Warning,
        Error
    }

    public enum DTValueClamping
    {
        None,
        Min,
        Max,
        Range
    }

    public interface IDTGroupParsingAttribute
    {
        string Path { 
            get;
        }
    }
}
