using System.Collections.Generic;

namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Storage
{
    /// <summary>
    /// A monochrome picture to print, kept by the cash-register program.
    /// </summary>
    public interface IGraphic
    {
        /// <summary>
        /// The picture as raster lines of at most lineWidth bytes each, eight dots a byte, top line
        /// first.
        /// </summary>
        IEnumerable<byte[]> Normalize(int lineWidth);
    }
}
