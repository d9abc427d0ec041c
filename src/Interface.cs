using SNMPDiagWPF.Properties;

namespace SNMPDiagWPF
{
    /// <summary>
    /// One row of the interface table (MIB-II ifTable), updated in place while bound.
    /// </summary>
    public class Interface : NotifyPropertyChanged
    {
        private int ifIndex;
        private string ifDescr;
        private string ifCOM;
        private string ifInOctets;
        private string ifOutOctets;
        private string ifPhysAddress;

        public int IfIndex { get => ifIndex; set { ifIndex = value; OnPropertyChanged("IfIndex"); OnPropertyChanged("IfIndexString"); } }
        public string IfIndexString => $"{IfIndex}";
        public string IfDescr { get => ifDescr; set { ifDescr = value; OnPropertyChanged("IfDescr"); } }
        public string IfCOM { get => ifCOM; set { ifCOM = value; OnPropertyChanged("IfCOM"); } }
        public string IfInOctets { get => ifInOctets; set { ifInOctets = value; OnPropertyChanged("IfInOctets"); } }
        public string IfOutOctets { get => ifOutOctets; set { ifOutOctets = value; OnPropertyChanged("IfOutOctets"); } }
        public string IfPhysAddress { get => ifPhysAddress; set { ifPhysAddress = value; OnPropertyChanged("IfPhysAddress"); } }
    }

    /// <summary>
    /// One port of the RSTP table, in the order the reader queues its columns.
    /// </summary>
    public class RstpTable
    {
        public int RstpIndex { get; }
        public string RstpState { get; }
        public string RstpRole { get; }
        public string RstpEdge { get; }
        public string RstpLink { get; }
        public string RstpPastCoast { get; }

        public RstpTable(int index, string state, string role, string edge, string linkType, string pathCost)
        {
            RstpIndex = index;
            RstpState = state;
            RstpRole = role;
            RstpEdge = edge;
            RstpLink = linkType;
            RstpPastCoast = pathCost;
        }
    }

    /// <summary>
    /// Row type of the unused IEC 61850 report archive.
    /// </summary>
    public class Archive61850
    {
    }

    /// <summary>
    /// One entry of the IEC 61850 TC archive.
    /// </summary>
    public class TcArchive61850
    {
        public int Index { get; }
        public string Value { get; }

        public TcArchive61850(int index, string value)
        {
            Index = index;
            Value = value;
        }
    }

    /// <summary>
    /// One satellite of the GNSS table. The device's used flag 1 shows as the localized yes,
    /// which GnssInfo counts.
    /// </summary>
    public class SatteliteInfo
    {
        public int IdSat { get; }
        public int SvPRN { get; }
        public string SvSignalLevel { get; }
        public string SvType { get; }
        public string SvUsed { get; }

        public SatteliteInfo(int idSat, int svPRN, string svSignalLevel, string svType, string svUsed)
        {
            IdSat = idSat;
            SvPRN = svPRN;
            SvSignalLevel = svSignalLevel;
            SvType = svType;
            SvUsed = svUsed == "1" ? Localization.yes : Localization.no;
        }
    }
}
