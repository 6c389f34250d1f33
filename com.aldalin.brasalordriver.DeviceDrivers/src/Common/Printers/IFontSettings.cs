namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers
{
    /// <summary>
    /// Sizes of a printer font in dots, and the printable width they are laid out in.
    /// </summary>
    public interface IFontSettings
    {
        ushort PrintableAreaWidth { get; }

        byte CharacterWidth { get; }

        byte CharacterHeight { get; }
    }
}
