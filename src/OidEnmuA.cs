/*
 * Creates shared Oid objects for one block of identifiers under 1.3.6.1.4.1.45031.8.2, with the
 * final arc running from 1 to 50 in declaration order and no gaps. Entries ending in ".0" are
 * scalar instances. The five ending in ".1." (arcs 7, 15, 16, 19 and 22) are table-entry prefixes
 * that need a column and a row index appended. All fields are built together on first access to
 * the class and are shared by every reader.
 */
namespace SNMPDiagWPF
{
    /// <summary>
    /// As in the other identifier class, each name argument matches its field name. The fields are
    /// static and not readonly, so reassigning one changes it for all users.
    /// </summary>
    public static class OidEnmuA
    {
        public static Oid enablePTP = new Oid("enablePTP", "1.3.6.1.4.1.45031.8.2.1.0", "");
        public static Oid secondKSZ8463 = new Oid("secondKSZ8463", "1.3.6.1.4.1.45031.8.2.2.0", "");
        public static Oid millisecond = new Oid("millisecond", "1.3.6.1.4.1.45031.8.2.3.0", "");
        public static Oid internalSecond = new Oid("internalSecond", "1.3.6.1.4.1.45031.8.2.4.0", "");
        public static Oid millisecondPPS = new Oid("millisecondPPS", "1.3.6.1.4.1.45031.8.2.5.0", "");
        public static Oid numOfInterfaces = new Oid("numOfInterfaces", "1.3.6.1.4.1.45031.8.2.6.0", "");
        /// <summary>
        /// A table-entry prefix needs a column and a row appended: adding "2.1" gives
        /// "…8.2.7.1.2.1".
        /// </summary>
        public static Oid ptpStasticTable = new Oid("ptpStasticTable", "1.3.6.1.4.1.45031.8.2.7.1.", "");
        public static Oid ptpSynh = new Oid("ptpSynh", "1.3.6.1.4.1.45031.8.2.8.0", "");
        public static Oid ptpSyntonize = new Oid("ptpSyntonize", "1.3.6.1.4.1.45031.8.2.9.0", "");
        public static Oid ptpSynhronize = new Oid("ptpSynhronize", "1.3.6.1.4.1.45031.8.2.10.0", "");
        public static Oid ptpHeader = new Oid("ptpHeader", "1.3.6.1.4.1.45031.8.2.11.0", "");
        public static Oid ptpAnnounce = new Oid("ptpAnnounce", "1.3.6.1.4.1.45031.8.2.12.0", "");
        public static Oid ptpSync = new Oid("ptpSync", "1.3.6.1.4.1.45031.8.2.13.0", "");
        public static Oid ptpDelay = new Oid("ptpDelay", "1.3.6.1.4.1.45031.8.2.14.0", "");
        public static Oid ptpPdelReqTable = new Oid("ptpPdelReqTable", "1.3.6.1.4.1.45031.8.2.15.1.", "");
        public static Oid ptpProfileTable = new Oid("ptpProfileTable", "1.3.6.1.4.1.45031.8.2.16.1.", "");
        /// <summary>
        /// Each of the tables at arcs 19 and 22 is preceded by two scalars on the arcs just before
        /// it (17 and 18, then 20 and 21). Arcs 23 to 26 hold four further scalars whose names pair
        /// with those two tables.
        /// </summary>
        public static Oid indexEmptyForeignMasterDS = new Oid("indexEmptyForeignMasterDS", "1.3.6.1.4.1.45031.8.2.17.0", "");
        public static Oid indexMasterDS = new Oid("indexMasterDS", "1.3.6.1.4.1.45031.8.2.18.0", "");
        public static Oid ptpMastersTable = new Oid("ptpMastersTable", "1.3.6.1.4.1.45031.8.2.19.1.", "");
        public static Oid indexEmptyNonQualifiedDS = new Oid("indexEmptyNonQualifiedDS", "1.3.6.1.4.1.45031.8.2.20.0", "");
        public static Oid indexNonQualifiedDS = new Oid("indexNonQualifiedDS", "1.3.6.1.4.1.45031.8.2.21.0", "");
        public static Oid ptpNonQualifiedTable = new Oid("ptpNonQualifiedTable", "1.3.6.1.4.1.45031.8.2.22.1.", "");
        public static Oid ptpNumClockMaster = new Oid("ptpNumClockMaster", "1.3.6.1.4.1.45031.8.2.23.0", "");
        public static Oid ptpNnumEmptyClockMaster = new Oid("ptpNnumEmptyClockMaster", "1.3.6.1.4.1.45031.8.2.24.0", "");
        public static Oid ptpNumClockNotQual = new Oid("ptpNumClockNotQual", "1.3.6.1.4.1.45031.8.2.25.0", "");
        public static Oid ptpNumEmptyClockNotQual = new Oid("ptpNumEmptyClockNotQual", "1.3.6.1.4.1.45031.8.2.26.0", "");
        public static Oid ptpErrorPTPspisok = new Oid("ptpErrorPTPspisok", "1.3.6.1.4.1.45031.8.2.27.0", "");
        public static Oid ptpCountInitNewMaster = new Oid("ptpCountInitNewMaster", "1.3.6.1.4.1.45031.8.2.28.0", "");
        public static Oid ptpCountPTPinit = new Oid("ptpCountPTPinit", "1.3.6.1.4.1.45031.8.2.29.0", "");
        public static Oid ptpStatisticSignDelta = new Oid("ptpStatisticSignDelta", "1.3.6.1.4.1.45031.8.2.30.0", "");
        public static Oid ptpStatisticDeltaNsec = new Oid("ptpStatisticDeltaNsec", "1.3.6.1.4.1.45031.8.2.31.0", "");
        public static Oid msReadTimePTP = new Oid("msReadTimePTP", "1.3.6.1.4.1.45031.8.2.32.0", "");
        public static Oid ptpWaitDelayResp = new Oid("ptpWaitDelayResp", "1.3.6.1.4.1.45031.8.2.33.0", "");
        public static Oid ptpWaitDelayRespOnPort = new Oid("ptpWaitDelayRespOnPort", "1.3.6.1.4.1.45031.8.2.34.0", "");
        public static Oid ptpWaitCorrectMS = new Oid("ptpWaitCorrectMS", "1.3.6.1.4.1.45031.8.2.35.0", "");
        /// <summary>
        /// This forms an adjacent pair with nsAdjClock on arcs 36 and 37. The same side-by-side
        /// layout occurs at 30 and 31 and at 45 and 46, so in OID order the members of each pair
        /// come one after the other.
        /// </summary>
        public static Oid signAdjClock = new Oid("signAdjClock", "1.3.6.1.4.1.45031.8.2.36.0", "");
        public static Oid nsAdjClock = new Oid("nsAdjClock", "1.3.6.1.4.1.45031.8.2.37.0", "");
        public static Oid ptpStartSyntonize = new Oid("ptpStartSyntonize", "1.3.6.1.4.1.45031.8.2.38.0", "");
        public static Oid ptpDelayMeshPath = new Oid("ptpDelayMeshPath", "1.3.6.1.4.1.45031.8.2.39.0", "");
        /// <summary>
        /// The Eth0 and Eth1 variants take consecutive arcs, 40 and 41 here and 48 and 49 further
        /// down, following the combined value at 39.
        /// </summary>
        public static Oid ptpDelayMeshPathEth0 = new Oid("ptpDelayMeshPathEth0", "1.3.6.1.4.1.45031.8.2.40.0", "");
        public static Oid ptpDelayMeshPathEth1 = new Oid("ptpDelayMeshPathEth1", "1.3.6.1.4.1.45031.8.2.41.0", "");
        public static Oid ptpStartSendInterval = new Oid("ptpStartSendInterval", "1.3.6.1.4.1.45031.8.2.42.0", "");
        public static Oid ptpStartRxInterval = new Oid("ptpStartRxInterval", "1.3.6.1.4.1.45031.8.2.43.0", "");
        public static Oid ptpTriggerTime = new Oid("ptpTriggerTime", "1.3.6.1.4.1.45031.8.2.44.0", "");
        public static Oid signPTPsnsRATEbuffered = new Oid("signPTPsnsRATEbuffered", "1.3.6.1.4.1.45031.8.2.45.0", "");
        public static Oid ptpPTPsnsRATEbuffered = new Oid("ptpPTPsnsRATEbuffered", "1.3.6.1.4.1.45031.8.2.46.0", "");
        public static Oid ptpPTPclkCTLbuffered = new Oid("ptpPTPclkCTLbuffered", "1.3.6.1.4.1.45031.8.2.47.0", "");
        public static Oid ptpSendXDelayReqMsEth0 = new Oid("ptpSendXDelayReqMsEth0", "1.3.6.1.4.1.45031.8.2.48.0", "");
        public static Oid ptpSendxDelayReqMsEth1 = new Oid("ptpSendxDelayReqMsEth1", "1.3.6.1.4.1.45031.8.2.49.0", "");
        /// <summary>
        /// Arc 50 is the highest arc used in this block.
        /// </summary>
        public static Oid ptpDelayRespCount = new Oid("ptpDelayRespCount", "1.3.6.1.4.1.45031.8.2.50.0", "");
    }
}
