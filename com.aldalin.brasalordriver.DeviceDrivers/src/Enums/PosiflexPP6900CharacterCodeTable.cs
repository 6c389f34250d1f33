namespace com.aldalin.brasalordriver.DeviceDrivers.Drivers.Printers.POSIFLEX.PP6900.Enums
{
    /// <summary>
    /// Character code table: the page number of ESC t. Kazakhstan is taken as 46, the ESC/POS number of
    /// Windows-1251, the page KZ-1048 (see PosiflexPP6900KazakhstanEncoding) is built on; a printer
    /// that numbers its Kazakh page otherwise needs that number here.
    /// </summary>
    public enum PosiflexPP6900CharacterCodeTable
    {
        Kazakhstan = 46
    }
}
