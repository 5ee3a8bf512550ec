/*
 * Pixel types: ptBW 0, ptGray 1, ptRGB 2 by order; ptUnknown -1.
 */
using System;
using System.Runtime.InteropServices;

namespace TwainControlXTrial
{
    [Guid("8B4D04C2-8B98-11D8-8671-00C1261173F0")]
    public enum TxPixelType
    {
        ptBW,
        ptGray,
        ptRGB,
        ptUnknown = -1
    }
}
