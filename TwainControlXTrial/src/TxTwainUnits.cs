/*
 * Measurement units fixed at explicit values 0 through 5; unUnknown is -1, outside that range.
 */
using System;
using System.Runtime.InteropServices;

namespace TwainControlXTrial
{
    [Guid("05B71020-8F18-11D8-8671-00C1261173F0")]
    public enum TxTwainUnits
    {
        unInches = 0,
        unCentimeters = 1,
        unPicas = 2,
        unPoints = 3,
        unTwips = 4,
        unPixels = 5,
        unUnknown = -1
    }
}
