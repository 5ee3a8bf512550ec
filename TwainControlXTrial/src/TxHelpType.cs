/*
 * Help lookup kinds: implicit values make htKeyword 0 and htContext 1.
 */
using System;
using System.Runtime.InteropServices;

namespace TwainControlXTrial
{
    [Guid("C46A891B-8107-11D8-8671-00C1261173F0")]
    public enum TxHelpType
    {
        htKeyword,
        htContext
    }
}
