/*
 * An IFontSettings whose values are fixed at construction: the printable width and the character
 * cell, in dots.
 */
namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers
{
    public class FontSettings : IFontSettings
    {
        /// <summary>
        /// ushort, unlike the byte character sizes, so widths above 255 dots fit.
        /// </summary>
        public ushort PrintableAreaWidth { get; }

        public byte CharacterWidth { get; }

        public byte CharacterHeight { get; }

        public FontSettings(ushort printableAreaWidth, byte characterWidth, byte characterHeight)
        {
            PrintableAreaWidth = printableAreaWidth;
            CharacterWidth = characterWidth;
            CharacterHeight = characterHeight;
        }
    }
}
