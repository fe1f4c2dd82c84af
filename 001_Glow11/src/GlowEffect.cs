using System;

namespace Glow11
{
    public enum BlendMode
    {
        Additive = 0,
        Screen = 1,
    }

    public enum DownsampleResolution
    {
        /// <summary>
        /// Values are divisors of screen size, e.g. Quarter gives width/4.
        /// </summary>
        Half = 2,
        Quarter = 4,
    }

    public enum Resolution
    {
        Full = 1,
        Half = 2,
        Quarter = 4,
    }
}
