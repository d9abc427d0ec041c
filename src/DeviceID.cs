/// <summary>
/// Member numbers are explicit and have gaps, so keep each value unchanged when adding members.
/// </summary>
public enum DeviceID
{
    encs3m = 3,
    encm3 = 6,
    encs3mEX = 7,
    enmuD = 8,
    enipPMU = 21,
    encsBkv = 28,
    enmuAv31 = 31,
    enmuAv32 = 32,
    enmuAv33 = 33,
    ecit = 34,
}
/// <summary>
/// Numbered from zero without gaps.
/// </summary>
public enum tbNames
{
    iftab = 0,
    chnltab = 1,
    gsmencm = 2,
    gpstab = 3,
    maptab = 4,
    enmutab = 5,
    eniptab = 6,
    tcptabletab = 7,
    diagpmu = 8,
    filterpmu = 9,
    meas = 10,
    diagencsbkv = 11,
    ptpgnss = 12,
    quarz = 13,
    archive61850 = 14,
    rstp = 15,
    gsmencs = 16,
    tcoprosa = 17,
    tctable = 18,
    titable = 19,
    ecittctable = 20,
    ecitstattable = 21,
    ecitstatmeastable = 22,
}
