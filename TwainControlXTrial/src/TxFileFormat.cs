/*
 * Lists image file formats by explicit numbers 0–9, so reordering names keeps each value fixed.
 */
using System;
using System.Runtime.InteropServices;

namespace TwainControlXTrial
{
    [Guid("4A90DE04-0E14-4E93-8CB9-259BA37C1FFE")]
    public enum TxFileFormat
    {
        ffTIFF = 0,
        ffPICT = 1,
        ffBMP = 2,
        ffXBM = 3,
        ffJPEG = 4,
        ffFPX = 5,
        ffTIFFMult = 6,
        ffPNG = 7,
        ffSPIFF = 8,
        ffEXIF = 9,
        /// <summary>
        /// ffUnknown is -1, outside the 0–9 range.
        /// </summary>
        ffUnknown = -1
    }
}
