/*
 * COM-visible program kinds with power-of-two values from 1 to 16, so each value occupies a
 * distinct bit.
 */
using System.Runtime.InteropServices;

namespace SDOv17
{
    [ComVisible(true)]
    public enum sdoProgramType
    {
        sdoProgramFincon = 1,
        sdoProgramAccplus = 2,
        sdoProgramAccount = 4,
        sdoProgramBook = 8,
        sdoProgramInstant = 16
    }
}
