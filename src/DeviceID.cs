/// <summary>
/// Numeric device identifiers and the string names of the tabs; enum members carry explicit, gapped
/// values, so casting an int such as 4 or 9 to DeviceID gives an unnamed value rather than a listed
/// member.
/// </summary>
public enum DeviceID
{
    encs3m = 3,
    encm3 = 6,
    encs3mEX = 7,
    enmuD = 8,
    /// <summary>
    /// Values jump here from 8 to 21, and then to 28 for the next member.
    /// </summary>
    enipPMU = 21,
    encsBkv = 28,
    enmuAv31 = 31,
    enmuAv32 = 32,
    enmuAv33 = 33,
    ecit = 34,
}
/// <summary>
/// Tab names, in tab order: the n-th constant names the n-th tab.
/// </summary>
public static class tbNames
{
    /// <summary>
    /// Each value equals its own identifier, so the 23 constants name 23 tabs.
    /// </summary>
    public const string iftab = "iftab";
    public const string chnltab = "chnltab";
    public const string gsmencm = "gsmencm";
    public const string gpstab = "gpstab";
    public const string maptab = "maptab";
    public const string enmutab = "enmutab";
    public const string eniptab = "eniptab";
    public const string tcptabletab = "tcptabletab";
    public const string diagpmu = "diagpmu";
    public const string filterpmu = "filterpmu";
    public const string meas = "meas";
    public const string diagencsbkv = "diagencsbkv";
    public const string ptpgnss = "ptpgnss";
    public const string quarz = "quarz";
    public const string archive61850 = "archive61850";
    public const string rstp = "rstp";
    public const string gsmencs = "gsmencs";
    public const string tcoprosa = "tcoprosa";
    public const string tctable = "tctable";
    public const string titable = "titable";
    public const string ecittctable = "ecittctable";
    public const string ecitstattable = "ecitstattable";
    public const string ecitstatmeastable = "ecitstatmeastable";
}
