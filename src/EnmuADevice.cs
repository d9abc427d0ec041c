/*
 * Holds the PTP state of one ENMU-A in static members, so there is one shared set for the whole
 * program. Whatever reads the device writes raw reply values into the object properties, the
 * message dumps into the strings, and rows into the five observable collections. It then calls
 * OnStaticPropertyChanged, which tells every binding to re-read. The derived members are computed
 * from the stored values each time they are read: the grandmaster class and accuracy come from
 * bytes 48 and 49 of the Announce dump, and the table sizes add the used and empty counts. The raw
 * values therefore have to be written before the notification is raised.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SNMPDiagWPF
{
    /// <summary>
    /// PTP state of an ENMU-A, as Base's ENMU readers store it: raw reply values, the hex dumps of
    /// the PTP messages, the tables and the values derived from them.
    /// </summary>
    public class EnmuADevice
    {
        /// <summary>
        /// Raw values are typed object and keep whatever the decoded reply held. Only the count
        /// properties used by the Get…Sum methods are converted to numbers here; the rest go to the
        /// view as they are.
        /// </summary>
        public static object enablePTP { get; set; }
        public static object secondKSZ8463 { get; set; }
        public static object ptpSynh { get; set; }
        public static object ptpSyntonize { get; set; }
        public static object ptpSynhronize { get; set; }
        public static object signAdjClock { get; set; }
        public static object nsAdjClock { get; set; }
        public static object ptpNumClockMaster { get; set; }
        /// <summary>
        /// With ptpNumClockMaster, this is one of the two terms of GetPtpNnumEmptyClockMasterSum.
        /// </summary>
        public static object ptpNnumEmptyClockMaster { get; set; }
        public static object ptpNumClockNotQual { get; set; }
        /// <summary>
        /// With ptpNumClockNotQual, this is one of the two terms of GetPtpNumEmptyClockNotQualSum.
        /// </summary>
        public static object ptpNumEmptyClockNotQual { get; set; }
        public static object ptpCountInitNewMaster { get; set; }
        public static object ptpCountPTPinit { get; set; }
        public static object ptpDelayMeshPathEth0 { get; set; }
        public static object ptpDelayMeshPathEth1 { get; set; }
        public static object millisecond { get; set; }
        public static object internalSecond { get; set; }
        public static object millisecondPPS { get; set; }
        public static object numOfInterfaces { get; set; }
        public static object indexEmptyForeignMasterDS { get; set; }
        public static object indexMasterDS { get; set; }
        public static object indexEmptyNonQualifiedDS { get; set; }
        public static object indexNonQualifiedDS { get; set; }
        public static object ptpErrorPTPspisok { get; set; }
        public static object ptpStatisticSignDelta { get; set; }
        public static object ptpStatisticDeltaNsec { get; set; }
        public static object msReadTimePTP { get; set; }
        public static object ptpWaitDelayResp { get; set; }
        public static object ptpWaitDelayRespOnPort { get; set; }
        public static object ptpWaitCorrectMS { get; set; }
        public static object ptpStartSyntonize { get; set; }
        public static object ptpDelayMeshPath { get; set; }
        public static object ptpStartSendInterval { get; set; }
        public static object ptpStartRxInterval { get; set; }
        public static object ptpTriggerTime { get; set; }
        public static object signPTPsnsRATEbuffered { get; set; }
        public static object ptpPTPsnsRATEbuffered { get; set; }
        public static object ptpPTPclkCTLbuffered { get; set; }
        public static object ptpSendXDelayReqMsEth0 { get; set; }
        public static object ptpSendxDelayReqMsEth1 { get; set; }
        public static object ptpDelayRespCount { get; set; }
        /// <summary>
        /// These hold hex dumps in the "AA:BB:…" form. Only ptpAnnounce is parsed here, by
        /// AnnounceByte; the others are shown as text.
        /// </summary>
        public static string ptpSync { get; set; }
        public static string ptpAnnounce { get; set; }
        public static string ptpHeader { get; set; }
        public static string ptpDelay { get; set; }

        /// <summary>
        /// Unlike the other four collections, this one has a setter. Assigning a new collection
        /// leaves bindings on the old instance until StaticPropertyChanged is raised, whereas
        /// changes made in place raise CollectionChanged at once.
        /// </summary>
        public static ObservableCollection<PtpStasticTable> ptpStasticTable { get; set; } = new ObservableCollection<PtpStasticTable>();
        /// <summary>
        /// These collections are get-only, so they can only be refilled in place. Each Clear or Add
        /// raises CollectionChanged, and any grid bound to the collection picks that up.
        /// </summary>
        public static ObservableCollection<PtpPdelReqTable> ptpPdelReqTable { get; } = new ObservableCollection<PtpPdelReqTable>();
        public static ObservableCollection<PtpProfileTable> ptpProfileTable { get; } = new ObservableCollection<PtpProfileTable>();
        public static ObservableCollection<PtpMastersTable> ptpMastersTable { get; } = new ObservableCollection<PtpMastersTable>();
        public static ObservableCollection<PtpNonQualifiedTable> ptpNonQualifiedTable { get; } = new ObservableCollection<PtpNonQualifiedTable>();

        /// <summary>
        /// This is a stored value and is separate from GetGrandmasterClockClass. It changes only
        /// when it is assigned, not when ptpAnnounce changes.
        /// </summary>
        public static string GrandmasterClockClass { get; set; }

        /// <summary>
        /// Raised with an empty name after each read, so that every bound member is read again.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        /// <summary>
        /// An empty property name means all properties, so WPF re-evaluates every static binding,
        /// including computed ones such as GrandmasterClockAccuracy. Call it once after all values
        /// of a read are written, so the view shows one consistent set.
        /// </summary>
        public static void OnStaticPropertyChanged()
        {
            // The sender is null because the members are static and there is no instance to pass.
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// grandmasterClockQuality.clockAccuracy of the Announce message, in hex as the standard
        /// lists it.
        /// </summary>
        public static string GrandmasterClockAccuracy => AnnounceByte(49) is byte accuracy ? $"0x{accuracy:X2}" : "-";

        /// <summary>
        /// Table sizes: the used plus the empty entries.
        /// </summary>
        public static int PtpNnumEmptyClockMasterSum { get; set; }
        /// <summary>
        /// This is stored and is not refreshed by GetPtpNumEmptyClockNotQualSum; it keeps its last
        /// assigned value. The same holds for PtpNnumEmptyClockMasterSum.
        /// </summary>
        public static int ptpNumEmptyClockNotQualSum { get; set; }

        /// <summary>
        /// grandmasterClockQuality.clockClass of the Announce message.
        /// </summary>
        public static string GetGrandmasterClockClass() => AnnounceByte(48) is byte clockClass ? $"{clockClass}" : "-";

        /// <summary>
        /// Convert.ToInt32 turns a null value into 0 and parses numeric strings. For example, a
        /// used count of "3" and an empty count of 5 give 8; if both are unset, the result is 0.
        /// </summary>
        public static int GetPtpNnumEmptyClockMasterSum() => Convert.ToInt32(ptpNumClockMaster) + Convert.ToInt32(ptpNnumEmptyClockMaster);

        /// <summary>
        /// Works the same way for the non-qualified clocks: for example, 2 used and 6 empty give 8.
        /// </summary>
        public static int GetPtpNumEmptyClockNotQualSum() => Convert.ToInt32(ptpNumClockNotQual) + Convert.ToInt32(ptpNumEmptyClockNotQual);

        /// <summary>
        /// Byte of the whole Announce message (34-byte header, then the body) from its hex dump
        /// "AA:BB:…", or null when the dump is shorter.
        /// </summary>
        private static byte? AnnounceByte(int index)
        {
            // A null dump is treated as empty. An empty string splits into one empty element, so
            // indices 48 and 49 yield null and the callers show "-".
            string[] bytes = (ptpAnnounce ?? string.Empty).Split(':');
            // Each part is parsed as base 16, so "1A" gives 26. Index 48 is the 34-byte header
            // plus 14, so the dump needs at least 49 parts before a value is returned.
            return bytes.Length > index ? Convert.ToByte(bytes[index], 16) : (byte?)null;
        }
    }

    /// <summary>
    /// PTP statistics of one port.
    /// </summary>
    public class PtpStasticTable
    {
        /// <summary>
        /// The row index is an int while the counters stay object, so the grid sorts this column
        /// numerically.
        /// </summary>
        public int ptpStatisticIndex { get; set; }
        public object ethPTPreceive { get; set; }
        public object ethPeerDelayReceive { get; set; }
        public object pdelReqSend { get; set; }
        public object pdelReqReceive { get; set; }
        public object pdelRespSend { get; set; }
        public object pdelRespReceive { get; set; }
        public object pDelayRespNotReceive { get; set; }
        public object pdelRespFollowUpSend { get; set; }
        public object pdelRespFollowUpReceive { get; set; }
        public object pdelTimeStampProcess { get; set; }
        public object syncSend { get; set; }
        public object syncReceive { get; set; }
        public object syncProcess { get; set; }
        public object followUpSend { get; set; }
        public object followUpReceive { get; set; }
        public object followUpProcess { get; set; }
        public object delReqSend { get; set; }
        public object delReqReceive { get; set; }
        public object delRespSend { get; set; }
        public object delRespReceive { get; set; }
        public object delRespProcess { get; set; }
        public object delRespNotReceive { get; set; }
        public object annonceSend { get; set; }
        public object annonceReceive { get; set; }
        public object rxVlanReceive { get; set; }
        public object vidReceive { get; set; }
        public object cosReceive { get; set; }
        public object rxVlanPDreceive { get; set; }
        public object vidPDreceive { get; set; }
        public object cosPDreceive { get; set; }
    }

    /// <summary>
    /// Pdelay_Req messages of one port, as hex dumps.
    /// </summary>
    public class PtpPdelReqTable
    {
        /// <summary>
        /// The index is the row's port; both message fields are hex-dump strings.
        /// </summary>
        public object ptpPdelReqIndex { get; set; }
        public string ptpReceivePdelReq { get; set; }
        public string ptpSendPdelReq { get; set; }
    }

    /// <summary>
    /// PTP profile of one port.
    /// </summary>
    public class PtpProfileTable
    {
        public object ptpProfileIndex { get; set; }
        public object ptpProfileEnable { get; set; }
        public object ptpProfileVid { get; set; }
        public object ptpProfileVlanCos { get; set; }
        public object ptpProfileDomein { get; set; }
        public object ptpProfileAnnonceInterv { get; set; }
        public object ptpProfileDelayInterval { get; set; }
        public object ptpProfileLogDelayReqInterval { get; set; }
        /// <summary>
        /// The clock identity and MAC are kept as formatted text rather than raw reply values.
        /// </summary>
        public string ptpProfileClockIdent { get; set; }
        public string ptpProfileMac { get; set; }
    }

    /// <summary>
    /// One entry of the foreign masters data set.
    /// </summary>
    public class PtpMastersTable
    {
        /// <summary>
        /// The index fields are kept as received. The MAC, port identity, clock quality and
        /// grandmaster identity are text.
        /// </summary>
        public object ptpMastersIndex { get; set; }
        public object ptpMastersPredIndex { get; set; }
        public object ptpMastersNextIndex { get; set; }
        public object ptpMastersAnnonceCounter { get; set; }
        public object ptpMastersRxTime { get; set; }
        public object ptpMastersRxPort { get; set; }
        public object ptpMastersMask { get; set; }
        public object ptpMastersUTCoffset { get; set; }
        public object ptpMastersPriority1 { get; set; }
        public object ptpMastersPriority2 { get; set; }
        public object ptpMastersStepsRemoved { get; set; }
        public object ptpMastersFlagField { get; set; }
        public string ptpMastersMAC { get; set; }
        public string ptpMastersPortIdent { get; set; }
        public string ptpMastersClockQuality { get; set; }
        public string ptpMastersGrandmasterIdentity { get; set; }
    }

    /// <summary>
    /// One entry of the non-qualified clocks data set.
    /// </summary>
    public class PtpNonQualifiedTable
    {
        /// <summary>
        /// This type has the same column layout as PtpMastersTable, for the non-qualified data set.
        /// </summary>
        public object ptpNonQualifiedIndex { get; set; }
        public object ptpNonQualifiedPredIndex { get; set; }
        public object ptpNonQualifiedNextIndex { get; set; }
        public object ptpNonQualifiedAnnonceCounter { get; set; }
        public object ptpNonQualifiedRxTime { get; set; }
        public object ptpNonQualifiedRxPort { get; set; }
        public object ptpNonQualifiedMask { get; set; }
        public object ptpNonQualifiedUTCoffset { get; set; }
        public object ptpNonQualifiedPriority1 { get; set; }
        public object ptpNonQualifiedPriority2 { get; set; }
        public object ptpNonQualifiedStepsRemoved { get; set; }
        public object ptpNonQualifiedFlagField { get; set; }
        public string ptpNonQualifiedMAC { get; set; }
        public string ptpNonQualifiedPortIdent { get; set; }
        public string ptpNonQualifiedClockQuality { get; set; }
        public string ptpNonQualifiedGrandmasterIdentity { get; set; }
    }
}
