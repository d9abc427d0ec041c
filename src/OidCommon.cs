/*
 * Catalogs the SNMP object identifiers that the program requests, grouped by device family and
 * subtree. Every Oid here has an empty Param, so FullOidString equals Value. Scalar objects end in
 * ".0", the instance suffix SNMP uses for a scalar. Table entries end in a prefix to which the
 * reader appends a row, or a "column.row" pair, before sending. The fields are static and shared,
 * so every reader and GetDevices use the same instances.
 */
namespace SNMPDiagWPF
{
    /// <summary>
    /// Standard MIB-II system group: sysDescr carries the identity string CommonInfo parses,
    /// then sysUpTime and sysLocation.
    /// </summary>
    public static class OidCommon
    {
        /// <summary>
        /// This is sysDescr.0. GetDevices sends its FullOidString in the broadcast GetRequest and
        /// takes the device kind from the last word of the reply.
        /// </summary>
        public static Oid oidCommonName = new Oid("oidCommonName", "1.3.6.1.2.1.1.1.0", "");
        /// <summary>
        /// sysUpTime is reported in TimeTicks, which are hundredths of a second.
        /// </summary>
        public static Oid oidESUpOfTime = new Oid("oidESUpOfTime", "1.3.6.1.2.1.1.3.0", "");
        public static Oid oidLocation = new Oid("oidLocation", "1.3.6.1.2.1.1.6.0", "");
    }

    /// <summary>
    /// ENIP-PMU and ECIT objects under 45031.5: GPS status 5.1.1 to 5.1.10, diagnostic scalars
    /// 5.2.1 to 5.2.16, the filter table columns 5.3.1.c. and the measurement count 5.4.1 with its
    /// table columns 5.4.2.1.c.; the row index follows a column prefix.
    /// </summary>
    public static class OidPMU
    {
        public static Oid oidESgpsStatusLatitude = new Oid("oidESgpsStatusLatitude", "1.3.6.1.4.1.45031.5.1.1.0", "");
        public static Oid oidESgpsStatusLongitude = new Oid("oidESgpsStatusLongitude", "1.3.6.1.4.1.45031.5.1.2.0", "");
        public static Oid oidESgpsStatusAltitude = new Oid("oidESgpsStatusAltitude", "1.3.6.1.4.1.45031.5.1.3.0", "");
        public static Oid oidESgpsStatusTemperature = new Oid("oidESgpsStatusTemperature", "1.3.6.1.4.1.45031.5.1.4.0", "");
        public static Oid oidESgpsStatusPDOP = new Oid("oidESgpsStatusPDOP", "1.3.6.1.4.1.45031.5.1.5.0", "");
        public static Oid oidESgpsStatusHDOP = new Oid("oidESgpsStatusHDOP", "1.3.6.1.4.1.45031.5.1.6.0", "");
        public static Oid oidESgpsStatusVDOP = new Oid("oidESgpsStatusVDOP", "1.3.6.1.4.1.45031.5.1.7.0", "");
        public static Oid oidESgpsStatusTDOP = new Oid("oidESgpsStatusTDOP", "1.3.6.1.4.1.45031.5.1.8.0", "");
        public static Oid oidESgpsStatusNumSVsolution = new Oid("oidESgpsStatusNumSVsolution", "1.3.6.1.4.1.45031.5.1.9.0", "");
        public static Oid oidESgpsStatusNumTrackSV = new Oid("oidESgpsStatusNumTrackSV", "1.3.6.1.4.1.45031.5.1.10.0", "");
        public static Oid oiddiagSerialNumers = new Oid("oiddiagSerialNumers", "1.3.6.1.4.1.45031.5.2.1.0", "");
        public static Oid oiddiagFirmware = new Oid("oiddiagFirmware", "1.3.6.1.4.1.45031.5.2.2.0", "");
        public static Oid oiddiagBKVsynh = new Oid("oiddiagBKVsynh", "1.3.6.1.4.1.45031.5.2.3.0", "");
        public static Oid oiddiagFiltrNumber = new Oid("oiddiagFiltrNumber", "1.3.6.1.4.1.45031.5.2.4.0", "");
        public static Oid oiddiag6Ccount = new Oid("oiddiag6Ccount", "1.3.6.1.4.1.45031.5.2.5.0", "");
        public static Oid oiddiag6Dcount = new Oid("oiddiag6Dcount", "1.3.6.1.4.1.45031.5.2.6.0", "");
        public static Oid oiddiag5Ccount = new Oid("oiddiag5Ccount", "1.3.6.1.4.1.45031.5.2.7.0", "");
        public static Oid oiddiag5Dcount = new Oid("oiddiag5Dcount", "1.3.6.1.4.1.45031.5.2.8.0", "");
        public static Oid oiddiag8FABcount = new Oid("oiddiag8FABcount", "1.3.6.1.4.1.45031.5.2.9.0", "");
        public static Oid oiddiag8FACcount = new Oid("oiddiag8FACcount", "1.3.6.1.4.1.45031.5.2.10.0", "");
        public static Oid oiddiag6Cerror = new Oid("oiddiag6Cerror", "1.3.6.1.4.1.45031.5.2.11.0", "");
        public static Oid oiddiag6Derror = new Oid("oiddiag6Derror", "1.3.6.1.4.1.45031.5.2.12.0", "");
        public static Oid oiddiag5Cerror = new Oid("oiddiag5Cerror", "1.3.6.1.4.1.45031.5.2.13.0", "");
        public static Oid oiddiag5Derror = new Oid("oiddiag5Derror", "1.3.6.1.4.1.45031.5.2.14.0", "");
        public static Oid oiddiag8FABerror = new Oid("oiddiag8FABerror", "1.3.6.1.4.1.45031.5.2.15.0", "");
        public static Oid oiddiag8FACerror = new Oid("oiddiag8FACerror", "1.3.6.1.4.1.45031.5.2.16.0", "");
        /// <summary>
        /// This is a column prefix ending in ".". With Param empty, FullOidString alone names no
        /// instance, so a row must be appended. For example, row 3 of the description column is
        /// 1.3.6.1.4.1.45031.5.3.1.2.3.
        /// </summary>
        public static Oid oiddiagFiltrIndex = new Oid("oiddiagFiltrIndex", "1.3.6.1.4.1.45031.5.3.1.1.", "");
        public static Oid oiddiagFiltrDescr = new Oid("oiddiagFiltrDescr", "1.3.6.1.4.1.45031.5.3.1.2.", "");
        public static Oid oiddiagErrorFiltr = new Oid("oiddiagErrorFiltr", "1.3.6.1.4.1.45031.5.3.1.3.", "");
        /// <summary>
        /// This is the scalar that gives the row count of the 5.4.2 measurement table below.
        /// </summary>
        public static Oid oidMeasNumAllTI = new Oid("oidMeasNumAllTI", "1.3.6.1.4.1.45031.5.4.1.0", "");
        /// <summary>
        /// The measurement columns are 5.4.2.1.1 to 5.4.2.1.4. For example, row 2 of oidMeastiTime
        /// is 1.3.6.1.4.1.45031.5.4.2.1.3.2.
        /// </summary>
        public static Oid oidMeastiIndex = new Oid("oidMeastiIndex", "1.3.6.1.4.1.45031.5.4.2.1.1.", "");
        public static Oid oidMeastiParameter = new Oid("oidMeastiParameter", "1.3.6.1.4.1.45031.5.4.2.1.2.", "");
        public static Oid oidMeastiTime = new Oid("oidMeastiTime", "1.3.6.1.4.1.45031.5.4.2.1.3.", "");
        public static Oid oidMeasDescr = new Oid("oidMeasDescr", "1.3.6.1.4.1.45031.5.4.2.1.4.", "");
    }

    /// <summary>
    /// ECIT TC table under 45031.9.1: count at 9.1.1, columns 9.1.2.1.c. followed by the row.
    /// </summary>
    public static class EcitTcTable
    {
        /// <summary>
        /// This is the row count of the ECIT TC table.
        /// </summary>
        public static Oid numAllTC = new Oid("numAllTC", "1.3.6.1.4.1.45031.9.1.1.0", "");
        /// <summary>
        /// The columns are 9.1.2.1.1 and 9.1.2.1.2, each followed by the row. For example, row 7 of
        /// tcParameter is 1.3.6.1.4.1.45031.9.1.2.1.2.7.
        /// </summary>
        public static Oid tcIndex = new Oid("tcIndex", "1.3.6.1.4.1.45031.9.1.2.1.1.", "");
        public static Oid tcParameter = new Oid("tcParameter", "1.3.6.1.4.1.45031.9.1.2.1.2.", "");
    }

    /// <summary>
    /// ECIT statistics table under 45031.9.2, laid out as 9.1.
    /// </summary>
    public static class EcitStatTable
    {
        /// <summary>
        /// This is the row count of the ECIT statistics table. Its four columns follow under
        /// 9.2.2.1.
        /// </summary>
        public static Oid diagEcitStatNumber = new Oid("diagEcitStatNumber", "1.3.6.1.4.1.45031.9.2.1.0", "");
        public static Oid diagEcitStatIndex = new Oid("diagEcitStatIndex", "1.3.6.1.4.1.45031.9.2.2.1.1.", "");
        public static Oid diagEcitStatDescr = new Oid("diagEcitStatDescr", "1.3.6.1.4.1.45031.9.2.2.1.2.", "");
        public static Oid diagErrorEcitStatSV0 = new Oid("diagErrorEcitStatSV0", "1.3.6.1.4.1.45031.9.2.2.1.3.", "");
        public static Oid diagErrorEcitStatSV1 = new Oid("diagErrorEcitStatSV1", "1.3.6.1.4.1.45031.9.2.2.1.4.", "");
    }

    /// <summary>
    /// ECIT statistical measurements under 45031.9.3, laid out as 9.1.
    /// </summary>
    public static class EcitStatMeas
    {
        /// <summary>
        /// This is the row count of the statistical measurements. Its nine columns run from
        /// 9.3.2.1.1 to 9.3.2.1.9.
        /// </summary>
        public static Oid numStatRow = new Oid("numStatRow", "1.3.6.1.4.1.45031.9.3.1.0", "");
        /// <summary>
        /// This has the same field name as EcitStatTable.diagEcitStatIndex but sits under 9.3, so
        /// the class name decides which table is meant.
        /// </summary>
        public static Oid diagEcitStatIndex = new Oid("diagEcitStatIndex", "1.3.6.1.4.1.45031.9.3.2.1.1.", "");
        public static Oid diagStatParameter = new Oid("diagStatParameter", "1.3.6.1.4.1.45031.9.3.2.1.2.", "");
        public static Oid diagStatPeriod = new Oid("diagStatPeriod", "1.3.6.1.4.1.45031.9.3.2.1.3.", "");
        public static Oid diagStatStartTime = new Oid("diagStatStartTime", "1.3.6.1.4.1.45031.9.3.2.1.4.", "");
        public static Oid diagStatAverage = new Oid("diagStatAverage", "1.3.6.1.4.1.45031.9.3.2.1.5.", "");
        public static Oid diagStatSquareDeviation = new Oid("diagStatSquareDeviation", "1.3.6.1.4.1.45031.9.3.2.1.6.", "");
        public static Oid diagStatMaximum = new Oid("diagStatMaximum", "1.3.6.1.4.1.45031.9.3.2.1.7.", "");
        public static Oid diagStatTimeMaxAverage = new Oid("diagStatTimeMaxAverage", "1.3.6.1.4.1.45031.9.3.2.1.8.", "");
        public static Oid diagStatMaxAverage = new Oid("diagStatMaxAverage", "1.3.6.1.4.1.45031.9.3.2.1.9.", "");
    }

    /// <summary>
    /// IEC 61850 archive under 45031.10: the report count, then two tables whose entry prefix
    /// takes "column.row".
    /// </summary>
    public static class Iec61850Archive
    {
        /// <summary>
        /// This is the count scalar of the archive.
        /// </summary>
        public static Oid iec61850RCBcount = new Oid("iec61850RCBcount", "1.3.6.1.4.1.45031.10.1.0", "");
        /// <summary>
        /// These two prefixes take "column.row". For example, column 2 row 5 of the RCB counter
        /// table is 1.3.6.1.4.1.45031.10.2.2.5.
        /// </summary>
        public static Oid rcbCounterTable = new Oid("rcbCounterTable", "1.3.6.1.4.1.45031.10.2.", "");
        public static Oid tc61850ArchiveTable = new Oid("tc61850ArchiveTable", "1.3.6.1.4.1.45031.10.3.", "");
    }

    /// <summary>
    /// RSTP under 45031.7: bridge scalars 7.1.1 to 7.1.5, then the port table columns 7.2.1.c, to
    /// which AddOidForTableRequest appends ".row".
    /// </summary>
    public static class Rstp
    {
        public static Oid rstpBridgeId = new Oid("rstpBridgeId", "1.3.6.1.4.1.45031.7.1.1.0", "");
        public static Oid rstpDesRoot = new Oid("rstpDesRoot", "1.3.6.1.4.1.45031.7.1.2.0", "");
        public static Oid rstpTopologyChange = new Oid("rstpTopologyChange", "1.3.6.1.4.1.45031.7.1.3.0", "");
        public static Oid rstpTopologyChangeTime = new Oid("rstpTopologyChangeTime", "1.3.6.1.4.1.45031.7.1.4.0", "");
        public static Oid rstpTopologyChangeCount = new Oid("rstpTopologyChangeCount", "1.3.6.1.4.1.45031.7.1.5.0", "");
        /// <summary>
        /// The port table columns have no trailing dot, so the appended text must start with one.
        /// For example, ".1" on the index column gives 1.3.6.1.4.1.45031.7.2.1.1.1.
        /// </summary>
        public static Oid rstpTableIndex = new Oid("rstpTableIndex", "1.3.6.1.4.1.45031.7.2.1.1", "");
        public static Oid rstpTableStatePort = new Oid("rstpTableStatePort", "1.3.6.1.4.1.45031.7.2.1.2", "");
        public static Oid rstpTableRolePort = new Oid("rstpTableRolePort", "1.3.6.1.4.1.45031.7.2.1.3", "");
        public static Oid rstpTableEdgePort = new Oid("rstpTableEdgePort", "1.3.6.1.4.1.45031.7.2.1.4", "");
        public static Oid rstpTableLinkType = new Oid("rstpTableLinkType", "1.3.6.1.4.1.45031.7.2.1.5", "");
        public static Oid rstpTablePathCoast = new Oid("rstpTablePathCoast", "1.3.6.1.4.1.45031.7.2.1.6", "");
    }

    /// <summary>
    /// ENCS TC survey under 45031.3.2: count at 3.2.1, entry prefix 3.2.2.1. to which the reader
    /// appends "column.row".
    /// </summary>
    public static class EncsTcOprosa
    {
        /// <summary>
        /// All four entry fields share one prefix, so the field alone does not pick a column. The
        /// appended "column.row" does: for example, "3.4" gives 1.3.6.1.4.1.45031.3.2.2.1.3.4.
        /// </summary>
        public static Oid numAllTCopr = new Oid("numAllTCopr", "1.3.6.1.4.1.45031.3.2.1.0", "");
        public static Oid tcOprIndex = new Oid("tcOprIndex", "1.3.6.1.4.1.45031.3.2.2.1.", "");
        public static Oid tcOprAdrRTU1 = new Oid("tcOprAdrRTU1", "1.3.6.1.4.1.45031.3.2.2.1.", "");
        public static Oid tcOprParameter = new Oid("tcOprParameter", "1.3.6.1.4.1.45031.3.2.2.1.", "");
        public static Oid tcOprTime = new Oid("tcOprTime", "1.3.6.1.4.1.45031.3.2.2.1.", "");
    }

    /// <summary>
    /// ENCS TC table under 45031.3.3, laid out as 3.2.
    /// </summary>
    public static class EncsTcTable
    {
        /// <summary>
        /// As in EncsTcOprosa, the three entry fields share the 3.3.2.1. prefix, and the column
        /// comes from the appended "column.row".
        /// </summary>
        public static Oid numAllTC = new Oid("numAllTC", "1.3.6.1.4.1.45031.3.3.1.0", "");
        public static Oid tcIndex = new Oid("tcIndex", "1.3.6.1.4.1.45031.3.3.2.1.", "");
        public static Oid tcAdrRTU1 = new Oid("tcAdrRTU1", "1.3.6.1.4.1.45031.3.3.2.1.", "");
        public static Oid tcParameter = new Oid("tcParameter", "1.3.6.1.4.1.45031.3.3.2.1.", "");
    }

    /// <summary>
    /// ENCS TI table under 45031.3.4: count at 3.4.1, column prefixes 3.4.2.1.c. followed by the row.
    /// </summary>
    public static class EncsTiTable
    {
        /// <summary>
        /// This is the row count of the ENCS TI table.
        /// </summary>
        public static Oid numAllTI = new Oid("numAllTI", "1.3.6.1.4.1.45031.3.4.1.0", "");
        /// <summary>
        /// Unlike the 3.2 and 3.3 tables, each column here has its own prefix, so only the row is
        /// appended. For example, row 4 of tiTime is 1.3.6.1.4.1.45031.3.4.2.1.4.4.
        /// </summary>
        public static Oid tiIndex = new Oid("tiIndex", "1.3.6.1.4.1.45031.3.4.2.1.1.", "");
        public static Oid tiAdrRTU1 = new Oid("tiAdrRTU1", "1.3.6.1.4.1.45031.3.4.2.1.2.", "");
        public static Oid tiParameter = new Oid("tiParameter", "1.3.6.1.4.1.45031.3.4.2.1.3.", "");
        public static Oid tiTime = new Oid("tiTime", "1.3.6.1.4.1.45031.3.4.2.1.4.", "");
    }
}
