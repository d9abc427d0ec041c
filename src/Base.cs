/*
 * Polls one device over SNMP and publishes each reading as a static property or an
 * ObservableCollection, which WPF bindings watch through StaticPropertyChanged. Init stores the
 * shared Connection and UI Dispatcher and reads the device name. A change of tab aborts and
 * restarts a worker thread that runs SetInfoCycle: common and synchronization data first, then the
 * reader for the selected tab. GetAllInformation reads every visible tab. Table readers reset the
 * connection's OID list, add one OID per cell and send one packet. They accept a reply only when
 * it holds rows times columns values, and resize the bound collection on the UI thread when its
 * size changed.
 */
namespace SNMPDiagWPF
{
    using GMap.NET;
    using Properties;
    using Localization = Properties.Localization;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    /// <summary>
    /// Nearly all state is static, so every Base instance shares one connection, one dispatcher and
    /// one set of readings. Only enmuA, encs2, Enip, FlagStarting and t belong to an instance.
    /// </summary>
    public class Base : NotifyPropertyChanged
    {
        /// <summary>
        /// Signature shared by the static events below. Readers raise them with a null sender,
        /// except the GetChannels failure path, which passes an Exception, and Init, which passes a
        /// status string as the sender.
        /// </summary>
        public delegate void EventMethod(object sender, EventArgs e);

        /// <summary>
        /// UI-thread dispatcher set by Init. The readers run on a worker thread, so every Clear,
        /// Add or row replacement on a bound collection goes through this dispatcher.
        /// </summary>
        private static Dispatcher dispatcher;
        /// <summary>
        /// Connection set by Init and used by every reader. Readers build a request with
        /// ResetOidForRequest and AddOidForRequest and send it with a parameterless
        /// SnmpPacketRequest, so one reader's list must be sent before the next reader resets it.
        /// </summary>
        private static Connection conn;
        /// <summary>
        /// Configuration passed to the two-argument constructor. Timeout reads it, so Init needs
        /// that constructor to have run first.
        /// </summary>
        private static Configuration _setting;
        /// <summary>
        /// Stays -1 until the first tab is chosen. CurrentTabIndex starts no worker while either
        /// the old index or the new one is negative.
        /// </summary>
        private static int _CurrentTabIndex = -1;
        private static TabItem _CurrentTab;
        private static bool _ExpandSynh = false;
        private static bool _enmuTabExpander = false;
        private static int _enmuTabIndex = 0;
        /// <summary>
        /// Initial progress is 50 of 100 until a reader sets its own maximum and value.
        /// </summary>
        private static int progressValue = 50;
        private static int progressMaximum = 100;
        /// <summary>
        /// Duration of the last request in seconds. SetVisibilityProgressBarTabItem compares it
        /// with RequestSecond (0.2 s) to decide whether a tab shows a progress bar.
        /// </summary>
        private static double _RequestTimeSecond;
        private static bool _IsPacketResponse = true;
        private static int maxOidInPacket = 25;
        /// <summary>
        /// GetInterfaces sets this to true only for encm3. It then adds a fifth OID per interface,
        /// the physical address, and parses five values per row instead of four.
        /// </summary>
        private static bool isMacExists = false;
        private static string _community = "public";
        /// <summary>
        /// Null until Init assigns a new collection, so Interfaces cannot be read or bound before
        /// Init.
        /// </summary>
        private static ObservableCollection<Interface> interfacesList;
        /// <summary>
        /// These collections are created at load time, so their Count is valid before the first
        /// read and the size checks in the readers work on the first pass.
        /// </summary>
        private static ObservableCollection<Ecit_TcTable> ecit_tcTable = new ObservableCollection<Ecit_TcTable>();
        private static ObservableCollection<Ecit_StatTable> ecit_statTable = new ObservableCollection<Ecit_StatTable>();
        private static ObservableCollection<EcitStatMeasTable> ecitStatisticMeasTable = new ObservableCollection<EcitStatMeasTable>();
        private static ObservableCollection<Archive61850> archive = new ObservableCollection<Archive61850>();
        private static ObservableCollection<TcArchive61850> tcarchive = new ObservableCollection<TcArchive61850>();
        /// <summary>
        /// Raised by readers when they finish. A success passes null arguments; a failed count
        /// request passes a new EventArgs. Readers raise it directly, so a handler must be attached
        /// before the first read.
        /// </summary>
        public static event EventMethod OnGetFullData;
        /// <summary>
        /// Each ECIT diagnostic string shows "-" until GetDiagnosticECIT fills it. EcitResetValue
        /// writes "-" back when a reply has the wrong size.
        /// </summary>
        private static string maxTemperatureExt = "-";
        private static string minTemperatureExt = "-";
        private static string averageTemperatureExt = "-";
        private static string maxTemperatureInt = "-";
        private static string minTemperatureInt = "-";
        private static string averageTemperatureInt = "-";
        private static string numSummTimes = "-";
        private static string debugTimerGPSsynh = "-";
        private static string debugSnmpDeltaT = "-";
        private static string debugStatisticDeltaT = "-";
        private static string debugTimeQuality = "-";
        private static string debugSVcntError = "-";
        private static string voltageCorrectTemperKoeff = "-";

        // ENMU BKV
        public EnmuADevice enmuA { get; set; }
        public EncsBkv encs2 { get; set; }

        /// <summary>
        /// Raises StaticPropertyChanged with a null sender. WPF binds to static properties by
        /// finding a static event with exactly this name and handler type, so renaming the event
        /// breaks those bindings.
        /// </summary>
        private static void OnStaticPropertyChanged(string property_name)
        {
            if (StaticPropertyChanged != null)
            {
                StaticPropertyChanged.Invoke(null, new PropertyChangedEventArgs(property_name));
            }
        }

        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;



        /// <summary>
        /// Set from outside this class. SetInfoCycle reads its Name on the UI thread to choose the
        /// reader, and SetVisibilityProgressBarTabItem uses it to choose which progress bar to
        /// show.
        /// </summary>
        public static TabItem CurrentTab
        {
            get => _CurrentTab;
            set
            {
                _CurrentTab = value;
                OnStaticPropertyChanged("CurrentTab");
            }
        }

        /// <summary>
        /// Setting the index restarts the polling worker, refreshes progress-bar visibility and
        /// announces both CurrentTabIndex and CurrentTab.
        /// </summary>
        public static int CurrentTabIndex
        {
            get => _CurrentTabIndex;
            set
            {
                // The worker restarts only when the index moves between two valid values. From -1
                // to 0 nothing starts, from 2 to 2 nothing restarts, and from 1 to 3 the worker is
                // replaced.
                if (value >= 0 && _CurrentTabIndex >= 0 && _CurrentTabIndex != value)
                {
                    CurrentTabChange();
                }
                // Stored after the restart call and before the progress bars are recomputed.
                // SetInfoCycle uses this index only when CurrentTab has no name.
                _CurrentTabIndex = value;
                SetVisibilityProgressBarTabItem();
                OnStaticPropertyChanged("CurrentTabIndex");
                OnStaticPropertyChanged("CurrentTab");
            }
        }

        /// <summary>
        /// Receive timeout that Init copies onto the connection.
        /// </summary>
        public static int Timeout => _setting.TimeOut;

        internal int t;

        public static double RequestTimeSecond
        {
            get => _RequestTimeSecond;
            set => _RequestTimeSecond = value;
        }

        /// <summary>
        /// Worker thread created by CurrentTabChange. It is aborted and replaced on each tab switch
        /// and runs a single SetInfoCycle.
        /// </summary>
        public static Thread MainThread;

        public static bool ExpandSynh
        {
            get => _ExpandSynh;
            set
            {
                _ExpandSynh = value;
                OnStaticPropertyChanged("ExpandSynh");
            }
        }

        /// <summary>
        /// Opening the ENMU expander reads the additional ENMU block at once, on the caller's
        /// thread. Closing it only stores false; GetEnmu then skips the sub-tab tables.
        /// </summary>
        public static bool enmuTabExpander
        {
            get => _enmuTabExpander;
            set
            {
                _enmuTabExpander = value;
                if (value)
                {
                    GetEnmuAdditional();
                }
            }
        }


        /// <summary>
        /// Setter side effect: a value at or above the maximum hides the tab progress bars before
        /// the change is announced.
        /// </summary>
        public static int ProgressValue
        {
            get => progressValue;
            set
            {
                progressValue = value;
                // Reaching or passing the maximum hides all three tab progress bars. With the
                // maximum of 10240 set by GetTcArchive, any value from 10240 up hides them.
                if (progressValue >= ProgressMaximum)
                {
                    ResetVisibilityProgressBarTabItem();
                }
                OnStaticPropertyChanged("ProgressValue");
            }
        }

        public static int ProgressMaximum
        {
            get => progressMaximum;
            set
            {
                progressMaximum = value;
                OnStaticPropertyChanged("ProgressMaximum");
            }
        }

        public static bool IsPacketResponse
        {
            get => _IsPacketResponse;
            set
            {
                _IsPacketResponse = value;
                OnStaticPropertyChanged("IsPacketResponse");
            }
        }

        public static int MaxOidInPacket
        {
            get => maxOidInPacket;
            set
            {
                maxOidInPacket = value;
                OnStaticPropertyChanged("MaxOidInPacket");
            }
        }

        public static bool IsMacExists
        {
            get => isMacExists;
            set
            {
                isMacExists = value;
                OnStaticPropertyChanged("IsMacExists");
            }
        }

        public static string Community
        {
            get => _community;
            set
            {
                _community = value;
                OnStaticPropertyChanged("Community");
            }
        }

        public static ObservableCollection<Ecit_TcTable> EcitTcValueTable
        {
            get => ecit_tcTable;
            set
            {
                ecit_tcTable = value;
                OnStaticPropertyChanged("EcitTcValueTable");
            }
        }

        public static ObservableCollection<Ecit_StatTable> EcitStatValueTable
        {
            get => ecit_statTable;
            set
            {
                ecit_statTable = value;
                OnStaticPropertyChanged("EcitStatValueTable");
            }
        }

        public static ObservableCollection<EcitStatMeasTable> EcitStatisticMeasTable
        {
            get => ecitStatisticMeasTable;
            set
            {
                ecitStatisticMeasTable = value;
                OnStaticPropertyChanged("EcitStatisticMeasTable");
            }
        }

        public static string MaxTemperatureExt
        {
            get => maxTemperatureExt;
            set
            {
                maxTemperatureExt = value;
                OnStaticPropertyChanged("MaxTemperatureExt");
            }
        }

        public static string MinTemperatureExt
        {
            get => minTemperatureExt;
            set
            {
                minTemperatureExt = value;
                OnStaticPropertyChanged("MinTemperatureExt");
            }
        }

        public static string AverageTemperatureExt
        {
            get => averageTemperatureExt;
            set
            {
                averageTemperatureExt = value;
                OnStaticPropertyChanged("AverageTemperatureExt");
            }
        }

        public static string MaxTemperatureInt
        {
            get => maxTemperatureInt;
            set
            {
                maxTemperatureInt = value;
                OnStaticPropertyChanged("MaxTemperatureInt");
            }
        }

        public static string MinTemperatureInt
        {
            get => minTemperatureInt;
            set
            {
                minTemperatureInt = value;
                OnStaticPropertyChanged("MinTemperatureInt");
            }
        }

        public static string AverageTemperatureInt
        {
            get => averageTemperatureInt;
            set
            {
                averageTemperatureInt = value;
                OnStaticPropertyChanged("AverageTemperatureInt");
            }
        }

        public static string NumSummTimes
        {
            get => numSummTimes;
            set
            {
                numSummTimes = value;
                OnStaticPropertyChanged("NumSummTimes");
            }
        }

        public static string DebugTimerGPSsynh
        {
            get => debugTimerGPSsynh;
            set
            {
                debugTimerGPSsynh = value;
                OnStaticPropertyChanged("DebugTimerGPSsynh");
            }
        }

        public static string DebugSnmpDeltaT
        {
            get => debugSnmpDeltaT;
            set
            {
                debugSnmpDeltaT = value;
                OnStaticPropertyChanged("DebugSnmpDeltaT");
            }
        }

        public static string DebugStatisticDeltaT
        {
            get => debugStatisticDeltaT;
            set
            {
                debugStatisticDeltaT = value;
                OnStaticPropertyChanged("DebugStatisticDeltaT");
            }
        }

        public static string DebugTimeQuality
        {
            get => debugTimeQuality;
            set
            {
                debugTimeQuality = value;
                OnStaticPropertyChanged("DebugTimeQuality");
            }
        }

        public static string DebugSVcntError
        {
            get => debugSVcntError;
            set
            {
                debugSVcntError = value;
                OnStaticPropertyChanged("DebugSVcntError");
            }
        }

        public static string VoltageCorrectTemperKoeff
        {
            get => voltageCorrectTemperKoeff;
            set
            {
                voltageCorrectTemperKoeff = value;
                OnStaticPropertyChanged("VoltageCorrectTemperKoeff");
            }
        }

        /// <summary>
        /// Writes "-" back into all thirteen ECIT strings, each with its own notification.
        /// GetDiagnosticECIT calls it when its second reply does not hold exactly 13 values, so old
        /// readings do not stay on screen.
        /// </summary>
        private static void EcitResetValue()
        {
            MaxTemperatureExt = "-";
            MinTemperatureExt = "-";
            AverageTemperatureExt = "-";
            MaxTemperatureInt = "-";
            MinTemperatureInt = "-";
            AverageTemperatureInt = "-";
            NumSummTimes = "-";
            DebugTimerGPSsynh = "-";

            DebugSnmpDeltaT = "-";
            DebugStatisticDeltaT = "-";
            DebugTimeQuality = "-";
            DebugSVcntError = "-";

            VoltageCorrectTemperKoeff = "-";
        }

        /// <summary>
        /// Assigns seven ECIT strings in argument order, each raising its own change notification.
        /// The four debug strings and the coefficient string keep their values.
        /// </summary>
        private static void SetValues(string arg_MaxTemperatureExt, string arg_MinTemperatureExt, string arg_AverageTemperatureExt, string arg_MaxTemperatureInt, string arg_MinTemperatureInt, string arg_AverageTemperatureInt, string arg_NumSummTimes)
        {
            MaxTemperatureExt = arg_MaxTemperatureExt;
            MinTemperatureExt = arg_MinTemperatureExt;
            AverageTemperatureExt = arg_AverageTemperatureExt;
            MaxTemperatureInt = arg_MaxTemperatureInt;
            MinTemperatureInt = arg_MinTemperatureInt;
            AverageTemperatureInt = arg_AverageTemperatureInt;
            NumSummTimes = arg_NumSummTimes;
        }

        /// <summary>
        /// Reads the ECIT TC table: a row count, then index and parameter for every row in one
        /// packet. Three rows give six OIDs, and the reply must hold six values; otherwise the
        /// table keeps its previous state.
        /// </summary>
        private static void GetEcitTcTable()
        {
            // A bool count reply is handled as a failed request. The reader reports completion
            // with a non-null EventArgs and stops before touching the table.
            var count = conn.SnmpPacketRequest(EcitTcTable.numAllTC);

            if (count is bool)
            {
                OnGetFullData(null, new EventArgs());
                return;
            }

            conn.ResetOidForRequest();

            // Rows are numbered from 1 on the device and the number is the OID suffix. Index comes
            // before parameter for each row; the parsing below reads them in that order as
            // val[i*2] and val[i*2+1].
            for (int i = 1; i <= (int)count; i++)
            {
                conn.AddOidForRequest(EcitTcTable.tcIndex, string.Format("{0}", i));
                conn.AddOidForRequest(EcitTcTable.tcParameter, string.Format("{0}", i));
            }

            var val = conn.SnmpPacketRequest();

            // An empty reply leaves the table unchanged and raises no completion event.
            if (val.Length == 0)
            {
                return;
            }
            // The table is rebuilt only when its size does not match the reply, for example 4 rows
            // against a 6-value reply. The loop variable is safe in the lambda because
            // Dispatcher.Invoke runs it synchronously; an asynchronous BeginInvoke would let i
            // move on before the Add runs.
            if (EcitTcValueTable.Count * 2 != val.Length)
            {
                dispatcher.Invoke(() => EcitTcValueTable.Clear());
                for (int i = 0; i < (int)count; i++)
                {
                    dispatcher.Invoke(() => EcitTcValueTable.Add(new Ecit_TcTable((int)val[i * 2], val[i * 2 + 1].ToString())));
                }
            }

            // Checked again after a possible rebuild. The in-place copy below runs only when every
            // row has its two values.
            if (EcitTcValueTable.Count * 2 != val.Length)
            {
                return;
            }

            // Existing row objects are updated property by property on the worker thread instead
            // of being replaced, so the collection itself raises no change notification here.
            for (int i = 0; i < (int)count; i++)
            {
                EcitTcValueTable[i].TcIndex = (int)val[i * 2];
                EcitTcValueTable[i].TcParameter = val[i * 2 + 1].ToString();
                // The display state strips "!" before parsing: "!0" and "0" both show OFF, and any
                // other integer, such as "1" or "!5", shows ON. Text that is not an integer throws
                // to the caller's catch.
                EcitTcValueTable[i].TcParameterString = int.Parse(EcitTcValueTable[i].TcParameter.Replace("!", "")) == 0 ? "OFF" : "ON";
            }

            OnGetFullData(null, null);
        }

        /// <summary>
        /// Same count-then-packet pattern as the TC table, with four columns per row: index,
        /// description and two error counters. Two rows give eight OIDs and need an eight-value
        /// reply.
        /// </summary>
        private static void GetEcitStatTable()
        {
            var count = conn.SnmpPacketRequest(EcitStatTable.diagEcitStatNumber);

            if (count is bool)
            {
                OnGetFullData(null, new EventArgs());
                return;
            }

            conn.ResetOidForRequest();

            for (int i = 1; i <= (int)count; i++)
            {
                conn.AddOidForRequest(EcitStatTable.diagEcitStatIndex, string.Format("{0}", i));
                conn.AddOidForRequest(EcitStatTable.diagEcitStatDescr, string.Format("{0}", i));
                conn.AddOidForRequest(EcitStatTable.diagErrorEcitStatSV0, string.Format("{0}", i));
                conn.AddOidForRequest(EcitStatTable.diagErrorEcitStatSV1, string.Format("{0}", i));
            }

            var val = conn.SnmpPacketRequest();

            if (val.Length == 0)
            {
                return;
            }

            // Rebuilt on a size mismatch with rows made from the reply. Each Add runs
            // synchronously through Invoke, so the captured i is still the current row.
            if (EcitStatValueTable.Count * 4 != val.Length)
            {
                dispatcher.Invoke(() => EcitStatValueTable.Clear());
                for (int i = 0; i < (int)count; i++)
                {
                    // The two error counters are unboxed as long, so a reply value of any other
                    // boxed type throws here and the rebuild stops part way.
                    dispatcher.Invoke(() => EcitStatValueTable.Add(new Ecit_StatTable((int)val[i * 4], val[i * 4 + 1].ToString(), (long)val[i * 4 + 2], (long)val[i * 4 + 3])));
                }
            }

            if (EcitStatValueTable.Count * 4 != val.Length)
            {
                return;
            }

            // All four fields are overwritten in the existing row objects; the description is
            // taken as text.
            for (int i = 0; i < (int)count; i++)
            {
                EcitStatValueTable[i].EcitStatIndex = (int)val[i * 4];
                EcitStatValueTable[i].EcitStatDescr = val[i * 4 + 1].ToString();
                EcitStatValueTable[i].ErrorEcitStatSV0 = (long)val[i * 4 + 2];
                EcitStatValueTable[i].ErrorEcitStatSV1 = (long)val[i * 4 + 3];
            }

            OnGetFullData(null, null);
        }

        /// <summary>
        /// Two packets. The first returns four identity values, the second thirteen values copied
        /// in reply order into the ECIT strings. A successful read raises the completion event
        /// after each packet, so twice.
        /// </summary>
        private static void GetDiagnosticECIT()
        {
            var res = conn.SnmpPacketRequest(
                OidPMU.oiddiagSerialNumers,
                OidPMU.oiddiagFirmware,

                OidPMU.oiddiagBKVsynh,
                OidPMU.oiddiagFiltrNumber
                );
            // Any count other than four leaves the identity properties unchanged and skips the
            // second packet.
            if (res.Length != 4)
            {
                return;
            }
            int i = 0;
            // The serial number is unboxed as long and the filter count as int. A reply of another
            // boxed type throws to the caller's catch before the later fields are set.
            DiagSerialNumers = (long)res[i++];
            DiagFirmware = res[i++].ToString();

            DiagBKVsynh = res[i++].ToString();
            DiagFiltrNumber = (int)res[i++];

            // The first completion event is raised here, before the second packet is sent.
            OnGetFullData(null, null);

            res = conn.SnmpPacketRequest(
                OidPMU.oidESgpsStatusLatitude,
                OidPMU.oidESgpsStatusLongitude,
                OidPMU.oidESgpsStatusAltitude,

                OidPMU.oidESgpsStatusPDOP,
                OidPMU.oidESgpsStatusHDOP,
                OidPMU.oidESgpsStatusVDOP,
                OidPMU.oidESgpsStatusTDOP,

                OidENCS.oid_ENCS2_DebugEnableSynhInternalSekunds,
                OidENCS.oid_ENCS2_DebugSnmpDeltaT,
                OidENCS.oid_ENCS2_DebugCountOfBadPPS,
                OidENCS.oid_ENCS2_DebugEnableSynhEnks,
                OidENCS.oid_ENCS2_DebugEnableTransmitTimeToEnks,

                OidPMU.oidESgpsStatusTemperature
            );

            // Unlike the first packet, a wrong count here resets every ECIT string to "-".
            if (res.Length != 13)
            {
                EcitResetValue();
                return;
            }

            i = 0;
            MaxTemperatureExt = res[i++].ToString();
            MinTemperatureExt = res[i++].ToString();
            AverageTemperatureExt = res[i++].ToString();
            MaxTemperatureInt = res[i++].ToString();
            MinTemperatureInt = res[i++].ToString();
            AverageTemperatureInt = res[i++].ToString();

            NumSummTimes = res[i++].ToString();

            // These four values are unboxed as long before formatting. The other nine are
            // formatted from whatever type the reply holds.
            DebugTimerGPSsynh = ((long)res[i++]).ToString();
            DebugSnmpDeltaT = ((long)res[i++]).ToString();
            DebugStatisticDeltaT = ((long)res[i++]).ToString();
            DebugTimeQuality = ((long)res[i++]).ToString();

            DebugSVcntError = res[i++].ToString();

            VoltageCorrectTemperKoeff = res[i++].ToString();
            OnGetFullData(null, null);
        }

        /// <summary>
        /// Reads the ECIT statistic-measurement table with nine columns per row; every column
        /// except the index is kept as text. Two rows give 18 OIDs and need an 18-value reply.
        /// </summary>
        private static void GetEcitStatMeasTable()
        {
            var count = conn.SnmpPacketRequest(EcitStatMeas.numStatRow);

            if (count is bool)
            {
                OnGetFullData(null, new EventArgs());
                return;
            }

            conn.ResetOidForRequest();

            for (int i = 1; i <= (int)count; i++)
            {
                conn.AddOidForRequest(EcitStatMeas.diagEcitStatIndex, string.Format("{0}", i));
                conn.AddOidForRequest(EcitStatMeas.diagStatParameter, string.Format("{0}", i));
                conn.AddOidForRequest(EcitStatMeas.diagStatPeriod, string.Format("{0}", i));
                conn.AddOidForRequest(EcitStatMeas.diagStatStartTime, string.Format("{0}", i));
                conn.AddOidForRequest(EcitStatMeas.diagStatAverage, string.Format("{0}", i));
                conn.AddOidForRequest(EcitStatMeas.diagStatSquareDeviation, string.Format("{0}", i));
                conn.AddOidForRequest(EcitStatMeas.diagStatMaximum, string.Format("{0}", i));
                conn.AddOidForRequest(EcitStatMeas.diagStatTimeMaxAverage, string.Format("{0}", i));
                conn.AddOidForRequest(EcitStatMeas.diagStatMaxAverage, string.Format("{0}", i));
            }

            var val = conn.SnmpPacketRequest();

            if (val.Length == 0)
            {
                return;
            }

            // Rebuilt with rows built from the reply when the size does not equal nine values per
            // row. Row i starts at val[i*9].
            if (EcitStatisticMeasTable.Count * 9 != val.Length)
            {
                dispatcher.Invoke(() => EcitStatisticMeasTable.Clear());
                for (int i = 0; i < (int)count; i++)
                {
                    dispatcher.Invoke(() => EcitStatisticMeasTable.Add(new EcitStatMeasTable((int)val[i * 9], val[i * 9 + 1].ToString(), val[i * 9 + 2].ToString(), val[i * 9 + 3].ToString(), val[i * 9 + 4].ToString(), val[i * 9 + 5].ToString(), val[i * 9 + 6].ToString(), val[i * 9 + 7].ToString(), val[i * 9 + 8].ToString())));
                }
            }

            if (EcitStatisticMeasTable.Count * 9 != val.Length)
            {
                return;
            }

            // Rows are updated in place, in the same column order the OIDs were added.
            for (int i = 0; i < (int)count; i++)
            {
                EcitStatisticMeasTable[i].EcitStatIndex = (int)val[i * 9];
                EcitStatisticMeasTable[i].StatParameter = val[i * 9 + 1].ToString();
                EcitStatisticMeasTable[i].StatPeriod = val[i * 9 + 2].ToString();
                EcitStatisticMeasTable[i].StatStartTime = val[i * 9 + 3].ToString();
                EcitStatisticMeasTable[i].StatAverage = val[i * 9 + 4].ToString();
                EcitStatisticMeasTable[i].StatSquareDeviation = val[i * 9 + 5].ToString();
                EcitStatisticMeasTable[i].StatMaximum = val[i * 9 + 6].ToString();
                EcitStatisticMeasTable[i].StatTimeMaxAverage = val[i * 9 + 7].ToString();
                EcitStatisticMeasTable[i].StatMaxAverage = val[i * 9 + 8].ToString();
            }

            OnGetFullData(null, null);
        }

        /// <summary>
        /// Reads sixteen debug values in one packet into EncsBkv, in request order. Any other count
        /// leaves EncsBkv unchanged and raises no event.
        /// </summary>
        private static void GetEncs2Diag()
        {
            var res = conn.SnmpPacketRequest(
                OidENCS.oid_ENCS2_DebugSnmpLocalSecond,
                OidENCS.oid_ENCS2_DebugEnableSynhInternalSekunds,
                OidENCS.oid_ENCS2_DebugSnmpDeltaT,
                OidENCS.oid_ENCS2_DebugCountOfBadPPS,
                OidENCS.oid_ENCS2_DebugEnableSynhEnks,
                OidENCS.oid_ENCS2_DebugEnableTransmitTimeToEnks,
                OidENCS.oid_ENCS2_DebugSnmpMsAtPPS,
                OidENCS.oid_ENCS2_DebugSnmpMillisecond,
                OidENCS.oid_ENCS2_DebugSnmpMytimeMsCapture8FAB,
                OidENCS.oid_ENCS2_DebugSnmpMytimeMsCapture8FAC,
                OidENCS.oid_ENCS2_DebugSnmpIgnoreGPSsecond,
                OidENCS.oid_ENCS2_DebugSnmpTSIPstatisticSecTSIPkadr,
                OidENCS.oid_ENCS2_DebugSnmpMytimeTFnoUTCinfo,
                OidENCS.oid_ENCS2_DebugSnmpDeltaTbad,
                OidENCS.oid_ENCS2_DebugSnmpPredDeltaBad,
                OidENCS.oid_ENCS2_DebugSnmpSecondUTCsec);

            // Must equal the number of OIDs in the request above; adding an OID without raising
            // this number makes every reply fail the check.
            int expectedCount = 16;
            if (res.Length != expectedCount)
            {
                return;
            }

            int i = 0;
            EncsBkv.DebugSnmpLocalSecond = res[i++];
            // Offset between the PC clock and the device's local second. The reply is taken as
            // Unix time, converted to local time and subtracted from now: a PC at 12:00:03 and a
            // device second that converts to 12:00:00 give three seconds.
            EncsBkv.LocalTimeSubLocalSecond = DateTime.Now - Parser.UnixTimeToDateTime(EncsBkv.DebugSnmpLocalSecond).ToLocalTime();
            EncsBkv.DebugEnableSynhInternalSekunds = res[i++];
            EncsBkv.DebugSnmpDeltaT = res[i++];
            EncsBkv.DebugCountOfBadPPS = res[i++];
            EncsBkv.DebugEnableSynhEnks = res[i++];
            EncsBkv.DebugEnableTransmitTimeToEnks = res[i++];
            EncsBkv.DebugSnmpMsAtPPS = res[i++];
            EncsBkv.DebugSnmpMillisecond = res[i++];
            EncsBkv.DebugSnmpMytimeMsCapture8FAB = res[i++];
            EncsBkv.DebugSnmpMytimeMsCapture8FAC = res[i++];
            EncsBkv.DebugSnmpIgnoreGPSsecond = res[i++];
            EncsBkv.DebugSnmpTSIPstatisticSecTSIPkadr = res[i++];
            EncsBkv.DebugSnmpMytimeTFnoUTCinfo = res[i++];
            EncsBkv.DebugSnmpDeltaTbad = res[i++];
            EncsBkv.DebugSnmpPredDeltaBad = res[i++];
            EncsBkv.DebugSnmpSecondUTCsec = res[i++];

            OnGetFullData(null, null);
        }

        /// <summary>
        /// Reads the current GPS–PTP delta and its rolling index. Deltas beyond the limit are
        /// logged with the PC time, and index values skipped since the previous call are counted.
        /// </summary>
        public static void GetPpsDiagLog(bool isPacket)
        {
            var res = conn.SnmpPacketRequest(OidENCS.oid_ENCS2_IndexDeltaGPSPTP, OidENCS.oid_ENCS2_CurrentDeltaGPSPTP);
            if (res.Length != 2)
            {
                return;
            }

            EncsBkv.IndexDeltaGPSPTP = (int)res[0];
            EncsBkv.CurrentDeltaGPSPTP = (int)res[1];
            // Math.Abs makes both signs count: with a limit of 100, a delta of -150 is logged and
            // one of -80 is not.
            if (Math.Abs(EncsBkv.CurrentDeltaGPSPTP) > EncsBkv.CurrentDeltaGpsPtpLimit)
                EncsBkv.GpsPtpLimitList.Add(new GpsPtpLimitItem(DateTime.Now, EncsBkv.CurrentDeltaGPSPTP));

            // A LastValue of 0 means there is no previous reading, so the first call only records
            // the index.
            if (EncsBkv.LastValue != 0)
            {
                int delta = Math.Abs(EncsBkv.LastValue - EncsBkv.IndexDeltaGPSPTP);
                // Neighbouring indices give no loss, and so does the step from 60 back to 1.
                // Otherwise the gap is the difference: 10 followed by 13 gives 3, which is added
                // to LostIndexCountMax. A repeated index, 10 then 10, gives 0.
                EncsBkv.LostIndexCount = delta == 1 || (EncsBkv.LastValue == 60 && EncsBkv.IndexDeltaGPSPTP == 1) ? 0 : delta;
                if (EncsBkv.LostIndexCount >= 1)
                {
                    EncsBkv.LostIndexCountMax += EncsBkv.LostIndexCount;
                }
            }

            // Stored for the next call whatever the outcome above.
            EncsBkv.LastValue = EncsBkv.IndexDeltaGPSPTP;
        }

        /// <summary>
        /// Logs the delta, raises OnGraphData, then reads six minute and hour statistics.
        /// ConnectError is cleared only when all six values arrive and set by any exception. A
        /// short reply returns early and leaves ConnectError as it was.
        /// </summary>
        public static void GetPPSdiag()
        {
            try
            {
                // Logging runs before the graph event so the graph sees the new delta.
                GetPpsDiagLog(IsPacketResponse);
                OnGraphData(null, null);

                var res = conn.SnmpPacketRequest(
                    OidENCS.oid_ENCS2_MaxMinuteDeltaGPSPTP,
                    OidENCS.oid_ENCS2_MinMinuteDeltaGPSPTP,
                    OidENCS.oid_ENCS2_AverageMinuteDeltaGPSPTP,
                    OidENCS.oid_ENCS2_MaxHourDeltaGPSPTP,
                    OidENCS.oid_ENCS2_MinHourDeltaGPSPTP,
                    OidENCS.oid_ENCS2_AverageHourDeltaGPSPTP);

                // Any count other than six leaves the statistics and ConnectError unchanged.
                if (res.Length != 6)
                {
                    return;
                }

                EncsBkv.MaxMinuteDeltaGPSPTP = (int)res[0];
                EncsBkv.MinMinuteDeltaGPSPTP = (int)res[1];
                EncsBkv.AverageMinuteDeltaGPSPTP = (int)res[2];
                EncsBkv.MaxHourDeltaGPSPTP = (int)res[3];
                EncsBkv.MinHourDeltaGPSPTP = (int)res[4];
                EncsBkv.AverageHourDeltaGPSPTP = (int)res[5];
                EncsBkv.ConnectError = false;

                OnGetFullData(null, null);
            }
            catch (Exception)
            {
                // Any failure in the three steps above, including a cast of a reply value that is
                // not an int, marks the connection as failed instead of propagating.
                EncsBkv.ConnectError = true;
            }
        }

        /// <summary>
        /// Reads five values: three second-length figures kept as text, and two integers for the
        /// selected filter and the antenna state. On success both the data event and the graph
        /// event fire.
        /// </summary>
        public static void GetPPSQuarzDiag()
        {
            var res = conn.SnmpPacketRequest(
                OidENCS.oid_ENCS2_AverageLengthSecond,
                OidENCS.oid_ENCS2_AverageLengthSecondMax,
                OidENCS.oid_ENCS2_AverageLengthSecondMin,
                OidENCS.oid_ENCS2_SelectedFilterOrSecond,
                OidENCS.oid_ENCS2_ReadyToGPSAntennaFailure);

            if (res.Length != 5)
            {
                return;
            }

            EncsBkv.AverageLengthSecond = res[0].ToString();
            EncsBkv.AverageLengthSecondMax = res[1].ToString();
            EncsBkv.AverageLengthSecondMin = res[2].ToString();
            EncsBkv.SelectedFilterOrSecond = (int)res[3];
            EncsBkv.ReadyToGPSAntennaFailure = (int)res[4];

            // The data event comes before the graph event, as in GetPPSdiag.
            OnGetFullData(null, null);
            OnGraphData(null, null);
        }

        /// <summary>
        /// Selecting an ENMU sub-tab reads the ENMU data at once, on the caller's thread, in
        /// addition to the worker cycle.
        /// </summary>
        public static int enmuTabIndex
        {
            get => _enmuTabIndex;
            set
            {
                _enmuTabIndex = value;
                GetEnmu();
            }
        }

        /// <summary>
        /// Always reads the common ENMU block; the sub-tab data is read only while the expander is
        /// open. Index 0 reads the additional block and 1 to 5 the PTP tables; any other index
        /// reads nothing extra. The EnmuADevice notification and the completion event follow in
        /// every case.
        /// </summary>
        private static void GetEnmu()
        {
            GetEnmuCommon();

            if (enmuTabExpander)
            {
                switch (enmuTabIndex)
                {
                    case 0:
                        GetEnmuAdditional();
                        break;

                    case 1:
                        GetPtpStasticTable();
                        break;

                    case 2:
                        GetPtpProfileTable();
                        break;

                    case 3:
                        GetPtpMastersTable();
                        break;

                    case 4:
                        GetPtpNonQualifiedTable();
                        break;

                    case 5:
                        GetPtpPdelReqTable();
                        break;
                }
            }

            // Announced even when the reads above changed nothing, so views refresh from the
            // current EnmuADevice values.
            EnmuADevice.OnStaticPropertyChanged();
            OnGetFullData(null, null);
        }

        /// <summary>
        /// Reads the common block, the additional block and all five PTP tables, whatever the
        /// expander and sub-tab state; GetAllInformation uses it. The order matters: the common
        /// block sets the two clock sums that size the masters and non-qualified tables, and the
        /// additional block sets numOfInterfaces, which sizes the per-port tables.
        /// </summary>
        private static void GetEnmuAllInformation()
        {
            GetEnmuCommon();
            GetEnmuAdditional();
            GetPtpStasticTable();
            GetPtpProfileTable();
            GetPtpMastersTable();
            GetPtpNonQualifiedTable();
            GetPtpPdelReqTable();

            EnmuADevice.OnStaticPropertyChanged();
            OnGetFullData(null, null);
        }

        /// <summary>
        /// Reads seventeen scalar ENMU values in one packet, OIDs with no suffix. It then
        /// recomputes the three derived values from the fields just set.
        /// </summary>
        public static void GetEnmuCommon()
        {
            conn.ResetOidForRequest();

            conn.AddOidForRequest(OidEnmuA.enablePTP, "");
            conn.AddOidForRequest(OidEnmuA.secondKSZ8463, "");
            conn.AddOidForRequest(OidEnmuA.ptpSynh, "");
            conn.AddOidForRequest(OidEnmuA.ptpSync, "");
            conn.AddOidForRequest(OidEnmuA.ptpSyntonize, "");
            conn.AddOidForRequest(OidEnmuA.ptpSynhronize, "");
            conn.AddOidForRequest(OidEnmuA.signAdjClock, "");
            conn.AddOidForRequest(OidEnmuA.nsAdjClock, "");
            conn.AddOidForRequest(OidEnmuA.ptpAnnounce, "");
            conn.AddOidForRequest(OidEnmuA.ptpNumClockMaster, "");
            conn.AddOidForRequest(OidEnmuA.ptpNnumEmptyClockMaster, "");
            conn.AddOidForRequest(OidEnmuA.ptpNumClockNotQual, "");
            conn.AddOidForRequest(OidEnmuA.ptpNumEmptyClockNotQual, "");
            conn.AddOidForRequest(OidEnmuA.ptpCountInitNewMaster, "");
            conn.AddOidForRequest(OidEnmuA.ptpCountPTPinit, "");
            conn.AddOidForRequest(OidEnmuA.ptpDelayMeshPathEth0, "");
            conn.AddOidForRequest(OidEnmuA.ptpDelayMeshPathEth1, "");

            var res = conn.SnmpPacketRequest();

            // An empty reply leaves EnmuADevice unchanged, including the derived sums.
            if (res.Length == 0)
            {
                return;
            }

            int i = 0;
            EnmuADevice.enablePTP = res[i++];
            EnmuADevice.secondKSZ8463 = res[i++];
            EnmuADevice.ptpSynh = res[i++];
            // The sync, announce and similar composite values go through Parser.ParseReq; the
            // other values are stored as returned.
            EnmuADevice.ptpSync = Parser.ParseReq(res[i++]);
            EnmuADevice.ptpSyntonize = res[i++];
            EnmuADevice.ptpSynhronize = res[i++];
            EnmuADevice.signAdjClock = res[i++];
            EnmuADevice.nsAdjClock = res[i++];
            EnmuADevice.ptpAnnounce = Parser.ParseReq(res[i++]);
            EnmuADevice.ptpNumClockMaster = res[i++];
            EnmuADevice.ptpNnumEmptyClockMaster = res[i++];
            EnmuADevice.ptpNumClockNotQual = res[i++];
            EnmuADevice.ptpNumEmptyClockNotQual = res[i++];
            EnmuADevice.ptpCountInitNewMaster = res[i++];
            EnmuADevice.ptpCountPTPinit = res[i++];
            EnmuADevice.ptpDelayMeshPathEth0 = res[i++];
            EnmuADevice.ptpDelayMeshPathEth1 = res[i++];

            // Recomputed from the new fields. The two sums decide how many rows GetPtpMastersTable
            // and GetPtpNonQualifiedTable request.
            EnmuADevice.GrandmasterClockClass = EnmuADevice.GetGrandmasterClockClass();
            EnmuADevice.PtpNnumEmptyClockMasterSum = EnmuADevice.GetPtpNnumEmptyClockMasterSum();
            EnmuADevice.ptpNumEmptyClockNotQualSum = EnmuADevice.GetPtpNumEmptyClockNotQualSum();
        }

        /// <summary>
        /// Reads 28 scalar values in request order. Any other count leaves the block unchanged,
        /// including numOfInterfaces, which sizes the per-port tables.
        /// </summary>
        public static void GetEnmuAdditional()
        {
            var res = conn.SnmpPacketRequest(
                OidEnmuA.millisecond,
                OidEnmuA.internalSecond,
                OidEnmuA.millisecondPPS,
                OidEnmuA.numOfInterfaces,
                OidEnmuA.ptpHeader,
                OidEnmuA.ptpDelay,
                OidEnmuA.indexEmptyForeignMasterDS,
                OidEnmuA.indexMasterDS,
                OidEnmuA.indexEmptyNonQualifiedDS,
                OidEnmuA.indexNonQualifiedDS,
                OidEnmuA.ptpErrorPTPspisok,
                OidEnmuA.ptpStatisticSignDelta,
                OidEnmuA.ptpStatisticDeltaNsec,
                OidEnmuA.msReadTimePTP,
                OidEnmuA.ptpWaitDelayResp,
                OidEnmuA.ptpWaitDelayRespOnPort,
                OidEnmuA.ptpWaitCorrectMS,
                OidEnmuA.ptpStartSyntonize,
                OidEnmuA.ptpDelayMeshPath,
                OidEnmuA.ptpStartSendInterval,
                OidEnmuA.ptpStartRxInterval,
                OidEnmuA.ptpTriggerTime,
                OidEnmuA.signPTPsnsRATEbuffered,
                OidEnmuA.ptpPTPsnsRATEbuffered,
                OidEnmuA.ptpPTPclkCTLbuffered,
                OidEnmuA.ptpSendXDelayReqMsEth0,
                OidEnmuA.ptpSendxDelayReqMsEth1,
                OidEnmuA.ptpDelayRespCount);

            // Must equal the number of OIDs requested above.
            if (res.Length != 28)
            {
                return;
            }

            int i = 0;
            EnmuADevice.millisecond = res[i++];
            EnmuADevice.internalSecond = res[i++];
            EnmuADevice.millisecondPPS = res[i++];
            EnmuADevice.numOfInterfaces = res[i++];
            EnmuADevice.ptpHeader = Parser.ParseReq(res[i++]);
            EnmuADevice.ptpDelay = Parser.ParseReq(res[i++]);
            EnmuADevice.indexEmptyForeignMasterDS = res[i++];
            EnmuADevice.indexMasterDS = res[i++];
            EnmuADevice.indexEmptyNonQualifiedDS = res[i++];
            EnmuADevice.indexNonQualifiedDS = res[i++];
            EnmuADevice.ptpErrorPTPspisok = res[i++];
            EnmuADevice.ptpStatisticSignDelta = res[i++];
            EnmuADevice.ptpStatisticDeltaNsec = res[i++];
            EnmuADevice.msReadTimePTP = res[i++];
            EnmuADevice.ptpWaitDelayResp = res[i++];
            EnmuADevice.ptpWaitDelayRespOnPort = res[i++];
            EnmuADevice.ptpWaitCorrectMS = res[i++];
            EnmuADevice.ptpStartSyntonize = res[i++];
            EnmuADevice.ptpDelayMeshPath = res[i++];
            EnmuADevice.ptpStartSendInterval = res[i++];
            EnmuADevice.ptpStartRxInterval = res[i++];
            EnmuADevice.ptpTriggerTime = res[i++];
            EnmuADevice.signPTPsnsRATEbuffered = res[i++];
            EnmuADevice.ptpPTPsnsRATEbuffered = res[i++];
            EnmuADevice.ptpPTPclkCTLbuffered = res[i++];
            EnmuADevice.ptpSendXDelayReqMsEth0 = res[i++];
            EnmuADevice.ptpSendxDelayReqMsEth1 = res[i++];
            EnmuADevice.ptpDelayRespCount = res[i++];
        }

        /// <summary>
        /// Reads 25 counters per port and then a seven-column VLAN block, with OID suffix
        /// "column.port". With two ports the first packet holds 50 OIDs and the second 14.
        /// </summary>
        private static void GetPtpStasticTable()
        {
            var tableOid = OidEnmuA.ptpStasticTable;
            conn.ResetOidForRequest();
            int fieldCount = 25;

            for (int port = 1; port < (int)EnmuADevice.numOfInterfaces + 1; port++)
            {
                for (int column = 1; column <= fieldCount; column++)
                {
                    // Columns are the inner loop, so the reply is grouped by port: port 1's 25
                    // values, then port 2's, matching the stat[i*25 + n] reads below.
                    conn.AddOidForRequest(tableOid, string.Format("{0}.{1}", column, port));
                }
            }
            var stat = conn.SnmpPacketRequest();

            conn.ResetOidForRequest();
            for (int port = 1; port < (int)EnmuADevice.numOfInterfaces + 1; port++)
            {
                // Columns 25 to 31 repeat column 25 from the first packet. The first of the seven
                // values is not copied below, so VLAN offsets 1 to 6 are columns 26 to 31.
                for (int column = 25; column <= 31; column++)
                {
                    conn.AddOidForRequest(tableOid, string.Format("{0}.{1}", column, port));
                }
            }
            var vlan = conn.SnmpPacketRequest();

            // Checked after both packets are sent. An empty counter reply leaves the table
            // unchanged even when the VLAN reply arrived.
            if (stat.Length == 0)
            {
                return;
            }

            // Sized from numOfInterfaces, not from the reply, and filled with blank rows that the
            // loop below replaces.
            if (EnmuADevice.ptpStasticTable.Count != (int)EnmuADevice.numOfInterfaces)
            {
                dispatcher.Invoke(() => EnmuADevice.ptpStasticTable.Clear());
                for (int i = 0; i < (int)EnmuADevice.numOfInterfaces; i++)
                {
                    dispatcher.Invoke(() => EnmuADevice.ptpStasticTable.Add(new PtpStasticTable()));
                }
            }

            // A reply without 25 values per row leaves the blank or previous rows in place.
            if (stat.Length != fieldCount * EnmuADevice.ptpStasticTable.Count)
            {
                return;
            }

            for (int i = 0; i < (int)EnmuADevice.numOfInterfaces; i++)
            {
                var row = new PtpStasticTable();
                // Only the index is unboxed to int; the other counters are stored as the reply
                // objects.
                row.ptpStatisticIndex = (int)stat[i * fieldCount];
                row.ethPTPreceive = stat[i * fieldCount + 1];
                row.ethPeerDelayReceive = stat[i * fieldCount + 2];
                row.pdelReqSend = stat[i * fieldCount + 3];
                row.pdelReqReceive = stat[i * fieldCount + 4];
                row.pdelRespSend = stat[i * fieldCount + 5];
                row.pdelRespReceive = stat[i * fieldCount + 6];
                row.pDelayRespNotReceive = stat[i * fieldCount + 7];
                row.pdelRespFollowUpSend = stat[i * fieldCount + 8];
                row.pdelRespFollowUpReceive = stat[i * fieldCount + 9];
                row.pdelTimeStampProcess = stat[i * fieldCount + 10];
                row.syncSend = stat[i * fieldCount + 11];
                row.syncReceive = stat[i * fieldCount + 12];
                row.syncProcess = stat[i * fieldCount + 13];
                row.followUpSend = stat[i * fieldCount + 14];
                row.followUpReceive = stat[i * fieldCount + 15];
                row.followUpProcess = stat[i * fieldCount + 16];
                row.delReqSend = stat[i * fieldCount + 17];
                row.delReqReceive = stat[i * fieldCount + 18];
                row.delRespSend = stat[i * fieldCount + 19];
                row.delRespReceive = stat[i * fieldCount + 20];
                row.delRespProcess = stat[i * fieldCount + 21];
                row.delRespNotReceive = stat[i * fieldCount + 22];
                row.annonceSend = stat[i * fieldCount + 23];
                row.annonceReceive = stat[i * fieldCount + 24];

                // VLAN fields are copied only when the second reply holds the 7 values of every
                // row. Otherwise the new row leaves them at their initial values.
                if (vlan.Length == 7 * (int)EnmuADevice.numOfInterfaces)
                {
                    row.rxVlanReceive = vlan[i * 7 + 1];
                    row.vidReceive = vlan[i * 7 + 2];
                    row.cosReceive = vlan[i * 7 + 3];
                    row.rxVlanPDreceive = vlan[i * 7 + 4];
                    row.vidPDreceive = vlan[i * 7 + 5];
                    row.cosPDreceive = vlan[i * 7 + 6];
                }

                // Each row is replaced by a new object through the indexer, which makes the
                // ObservableCollection raise a Replace notification for that position. Invoke is
                // synchronous, so i still names the row just built.
                dispatcher.Invoke(() => EnmuADevice.ptpStasticTable[i] = row);
            }
        }

        /// <summary>
        /// Reads three columns per port: index, received and sent Pdelay requests. Unlike the
        /// statistics table, it is resized before the request is built. Two ports give six OIDs.
        /// </summary>
        private static void GetPtpPdelReqTable()
        {
            var tableOid = OidEnmuA.ptpPdelReqTable;
            conn.ResetOidForRequest();
            int fieldCount = 3;

            // Resized to one blank row per port whenever the count differs. The loop runs from 1,
            // but it only counts additions.
            if (EnmuADevice.ptpPdelReqTable.Count != (int)EnmuADevice.numOfInterfaces)
            {
                dispatcher.Invoke(() => EnmuADevice.ptpPdelReqTable.Clear());
                for (int i = 1; i < (int)EnmuADevice.numOfInterfaces + 1; i++)
                {
                    dispatcher.Invoke(() => EnmuADevice.ptpPdelReqTable.Add(new PtpPdelReqTable()));
                }
            }

            for (int port = 1; port < (int)EnmuADevice.numOfInterfaces + 1; port++)
            {
                for (int column = 1; column <= fieldCount; column++)
                {
                    conn.AddOidForRequest(tableOid, string.Format("{0}.{1}", column, port));
                }
            }

            var val = conn.SnmpPacketRequest();

            // Compared with the resized table, so a reply of the wrong size leaves the blank or
            // previous rows in place.
            if (val.Length != fieldCount * EnmuADevice.ptpPdelReqTable.Count)
            {
                return;
            }

            for (int i = 0; i < (int)EnmuADevice.numOfInterfaces; i++)
            {
                var row = new PtpPdelReqTable();
                row.ptpPdelReqIndex = val[i * fieldCount];
                // The received and sent values go through Parser.ParseReq; the index is stored as
                // returned.
                row.ptpReceivePdelReq = Parser.ParseReq(val[i * fieldCount + 1]);
                row.ptpSendPdelReq = Parser.ParseReq(val[i * fieldCount + 2]);

                dispatcher.Invoke(() => EnmuADevice.ptpPdelReqTable[i] = row);
            }
        }

        /// <summary>
        /// Reads ten profile columns per port into new rows. Clock identity and MAC go through
        /// Parser.ParseReq; the other columns are stored as returned.
        /// </summary>
        private static void GetPtpProfileTable()
        {
            var tableOid = OidEnmuA.ptpProfileTable;
            conn.ResetOidForRequest();
            int fieldCount = 10;

            // Resized to one blank row per port before the request, as in the Pdelay table.
            if (EnmuADevice.ptpProfileTable.Count != (int)EnmuADevice.numOfInterfaces)
            {
                dispatcher.Invoke(() => EnmuADevice.ptpProfileTable.Clear());
                for (int i = 1; i < (int)EnmuADevice.numOfInterfaces + 1; i++)
                {
                    dispatcher.Invoke(() => EnmuADevice.ptpProfileTable.Add(new PtpProfileTable()));
                }
            }

            for (int port = 1; port < (int)EnmuADevice.numOfInterfaces + 1; port++)
            {
                for (int column = 1; column <= fieldCount; column++)
                {
                    conn.AddOidForRequest(tableOid, string.Format("{0}.{1}", column, port));
                }
            }

            var val = conn.SnmpPacketRequest();

            if (val.Length != fieldCount * EnmuADevice.ptpProfileTable.Count)
            {
                return;
            }

            for (int i = 0; i < (int)EnmuADevice.numOfInterfaces; i++)
            {
                var row = new PtpProfileTable();
                row.ptpProfileIndex = val[i * fieldCount];
                row.ptpProfileEnable = val[i * fieldCount + 1];
                row.ptpProfileVid = val[i * fieldCount + 2];
                row.ptpProfileVlanCos = val[i * fieldCount + 3];
                // Column 5 is the clock identity and column 10 the MAC; both need parsing before
                // display.
                row.ptpProfileClockIdent = Parser.ParseReq(val[i * fieldCount + 4]);
                row.ptpProfileDomein = val[i * fieldCount + 5];
                row.ptpProfileAnnonceInterv = val[i * fieldCount + 6];
                row.ptpProfileDelayInterval = val[i * fieldCount + 7];
                row.ptpProfileLogDelayReqInterval = val[i * fieldCount + 8];
                row.ptpProfileMac = Parser.ParseReq(val[i * fieldCount + 9]);

                dispatcher.Invoke(() => EnmuADevice.ptpProfileTable[i] = row);
            }
        }

        /// <summary>
        /// Reads one row per entry counted by PtpNnumEmptyClockMasterSum, set by GetEnmuCommon,
        /// with 16 columns and suffix "column.row". With a sum of 0 no OIDs are added, and a
        /// non-empty table is cleared.
        /// </summary>
        private static void GetPtpMastersTable()
        {
            var tableOid = OidEnmuA.ptpMastersTable;
            conn.ResetOidForRequest();
            int fieldCount = 16;

            // The size follows the sum from the last common read, so GetEnmuCommon must run before
            // this method for the row count to be current.
            if (EnmuADevice.ptpMastersTable.Count != EnmuADevice.PtpNnumEmptyClockMasterSum)
            {
                dispatcher.Invoke(() => EnmuADevice.ptpMastersTable.Clear());
                for (int i = 1; i < EnmuADevice.PtpNnumEmptyClockMasterSum + 1; i++)
                {
                    dispatcher.Invoke(() => EnmuADevice.ptpMastersTable.Add(new PtpMastersTable()));
                }
            }

            for (int row = 1; row < EnmuADevice.PtpNnumEmptyClockMasterSum + 1; row++)
            {
                for (int column = 1; column <= fieldCount; column++)
                {
                    conn.AddOidForRequest(tableOid, string.Format("{0}.{1}", column, row));
                }
            }

            var val = conn.SnmpPacketRequest();

            // Sixteen values per row are required; otherwise the blank rows stay.
            if (val.Length != fieldCount * EnmuADevice.ptpMastersTable.Count)
            {
                return;
            }

            for (int i = 0; i < EnmuADevice.PtpNnumEmptyClockMasterSum; i++)
            {
                var master = new PtpMastersTable();
                master.ptpMastersIndex = val[i * fieldCount];
                master.ptpMastersPredIndex = val[i * fieldCount + 1];
                master.ptpMastersNextIndex = val[i * fieldCount + 2];
                master.ptpMastersAnnonceCounter = val[i * fieldCount + 3];
                master.ptpMastersRxTime = val[i * fieldCount + 4];
                master.ptpMastersRxPort = val[i * fieldCount + 5];
                master.ptpMastersMAC = Parser.ParseReq(val[i * fieldCount + 6]);
                master.ptpMastersMask = val[i * fieldCount + 7];
                master.ptpMastersUTCoffset = val[i * fieldCount + 8];
                master.ptpMastersPortIdent = Parser.ParseReq(val[i * fieldCount + 9]);
                master.ptpMastersPriority1 = val[i * fieldCount + 10];
                master.ptpMastersClockQuality = Parser.ParseReq(val[i * fieldCount + 11]);
                master.ptpMastersPriority2 = val[i * fieldCount + 12];
                master.ptpMastersGrandmasterIdentity = Parser.ParseReq(val[i * fieldCount + 13]);
                master.ptpMastersStepsRemoved = val[i * fieldCount + 14];
                master.ptpMastersFlagField = val[i * fieldCount + 15];

                dispatcher.Invoke(() => EnmuADevice.ptpMastersTable[i] = master);
            }
        }

        /// <summary>
        /// Same 16-column layout and suffixes as the masters table, sized by
        /// ptpNumEmptyClockNotQualSum from GetEnmuCommon.
        /// </summary>
        private static void GetPtpNonQualifiedTable()
        {
            var tableOid = OidEnmuA.ptpNonQualifiedTable;
            conn.ResetOidForRequest();
            int fieldCount = 16;

            // Resized to match the non-qualified sum before the request, with blank rows replaced
            // below.
            if (EnmuADevice.ptpNonQualifiedTable.Count != EnmuADevice.ptpNumEmptyClockNotQualSum)
            {
                dispatcher.Invoke(() => EnmuADevice.ptpNonQualifiedTable.Clear());
                for (int i = 1; i < EnmuADevice.ptpNumEmptyClockNotQualSum + 1; i++)
                {
                    dispatcher.Invoke(() => EnmuADevice.ptpNonQualifiedTable.Add(new PtpNonQualifiedTable()));
                }
            }

            for (int row = 1; row < EnmuADevice.ptpNumEmptyClockNotQualSum + 1; row++)
            {
                for (int column = 1; column <= fieldCount; column++)
                {
                    conn.AddOidForRequest(tableOid, string.Format("{0}.{1}", column, row));
                }
            }

            var val = conn.SnmpPacketRequest();

            if (val.Length != fieldCount * EnmuADevice.ptpNonQualifiedTable.Count)
            {
                return;
            }

            for (int i = 0; i < EnmuADevice.ptpNumEmptyClockNotQualSum; i++)
            {
                var clock = new PtpNonQualifiedTable();
                clock.ptpNonQualifiedIndex = val[i * fieldCount];
                clock.ptpNonQualifiedPredIndex = val[i * fieldCount + 1];
                clock.ptpNonQualifiedNextIndex = val[i * fieldCount + 2];
                clock.ptpNonQualifiedAnnonceCounter = val[i * fieldCount + 3];
                clock.ptpNonQualifiedRxTime = val[i * fieldCount + 4];
                clock.ptpNonQualifiedRxPort = val[i * fieldCount + 5];
                clock.ptpNonQualifiedMAC = Parser.ParseReq(val[i * fieldCount + 6]);
                clock.ptpNonQualifiedMask = val[i * fieldCount + 7];
                clock.ptpNonQualifiedUTCoffset = val[i * fieldCount + 8];
                clock.ptpNonQualifiedPortIdent = Parser.ParseReq(val[i * fieldCount + 9]);
                clock.ptpNonQualifiedPriority1 = val[i * fieldCount + 10];
                clock.ptpNonQualifiedClockQuality = Parser.ParseReq(val[i * fieldCount + 11]);
                clock.ptpNonQualifiedPriority2 = val[i * fieldCount + 12];
                clock.ptpNonQualifiedGrandmasterIdentity = Parser.ParseReq(val[i * fieldCount + 13]);
                clock.ptpNonQualifiedStepsRemoved = val[i * fieldCount + 14];
                clock.ptpNonQualifiedFlagField = val[i * fieldCount + 15];

                dispatcher.Invoke(() => EnmuADevice.ptpNonQualifiedTable[i] = clock);
            }
        }

        public static ObservableCollection<Archive61850> Archive
        {
            get => archive;
            set
            {
                archive = value;
                OnStaticPropertyChanged("Archive");
            }
        }

        public static ObservableCollection<TcArchive61850> TcArchive
        {
            get => tcarchive;
            set
            {
                tcarchive = value;
                OnStaticPropertyChanged("TcArchive");
            }
        }

        // Не используется
        private void GetArchive()
        {
            var count = conn.SnmpPacketRequest(Iec61850Archive.iec61850RCBcount);

            if (count is bool)
            {
                OnGetFullData(null, new EventArgs());
                return;
            }

            conn.ResetOidForRequest();

            for (int i = 1; i <= (int)count; i++)
            {
                conn.AddOidForRequest(Iec61850Archive.rcbCounterTable, string.Format("1.1.{0}", i));
                conn.AddOidForRequest(Iec61850Archive.rcbCounterTable, string.Format("1.2.{0}", i));
            }

            var val = conn.SnmpPacketRequest();

            for (int i = 1; i <= (int)count; i++)
            {
            }

            OnGetFullData(null, new EventArgs());
        }
        /// <summary>
        /// Reads the TC archive in 21 packets of up to 500 records, two OIDs per record with
        /// suffixes "1.1.n" and "1.2.n". It then rebuilds TcArchive from the index and value pairs
        /// and updates the progress value through both phases.
        /// </summary>
        private static void GetTcArchive()
        {
            // Announces the start before the long read, so listeners can show that a read is
            // running.
            OnStartGetFullData(null, null);

            // The progress bar measures records during the read and rows during the rebuild.
            ProgressMaximum = 10240;
            ProgressValue = 0;
            List<object> tc_value = new List<object>();
            int recordIndex = 1;
            for (int packet = 0; packet < 21; packet++)
            {
                conn.ResetOidForRequest();
                // recordIndex is declared outside the loop, so each packet starts where the last
                // one stopped: packet 0 covers records 1 to 500, packet 1 covers 501 to 1000, and
                // packet 20 covers 10001 to 10500.
                for (; recordIndex <= 500 * (packet + 1); recordIndex++)
                {
                    conn.AddOidForRequest(Iec61850Archive.tc61850ArchiveTable, string.Format("1.1.{0}", recordIndex));
                    conn.AddOidForRequest(Iec61850Archive.tc61850ArchiveTable, string.Format("1.2.{0}", recordIndex));
                    if (recordIndex == 20480)
                        break;
                    ProgressValue = recordIndex;
                }
                // Replies are appended in request order, so tc_value alternates index, value,
                // index, value across all packets.
                tc_value.AddRange(conn.SnmpPacketRequest());
            }
            
            // The old archive is cleared only after all packets have been read.
            dispatcher.Invoke(() => TcArchive.Clear());
            // Pairs that fail to convert are skipped by the empty catch, so the archive can hold
            // fewer rows than records read.
            for (int i = 0; i < tc_value.Count / 2; i++)
            {
                try
                {
                    dispatcher.Invoke(() => TcArchive.Add(new TcArchive61850((int)tc_value[i * 2], tc_value[i * 2 + 1].ToString())));
                }
                catch { }
                // Progress restarts near 0 for the rebuild phase.
                ProgressValue = i;
            }

            OnGetFullData(null, null);
        }

        /// <summary>
        /// Decides from device ID and firmware whether memory status can be read. For encs3m each
        /// number is checked on its own, so firmware 31 with subversion 5 is unsupported. encm3 and
        /// encs3mEX always qualify, and every other device does not.
        /// </summary>
        public static bool IsSupportStatusMemory
        {
            get
            {
                switch (CommonInfo.DevId)
                {
                    case (int)DeviceID.encs3m:
                        // Both bounds apply: firmware 30.7 and 35.9 qualify, 29.9 does not.
                        if (CommonInfo.Firmware < 30 || CommonInfo.Firmsubver < 7)
                        {
                            return false;
                        }
                        return true;

                    case (int)DeviceID.encm3:
                    case (int)DeviceID.encs3mEX:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// encs3m needs firmware 30, subversion 20 and setting version 30 or more; encs3mEX needs
        /// 1, 4 and 7. Every other device is unsupported. Each bound is separate, so encs3mEX with
        /// firmware 2, subversion 3 and settings 9 fails on the subversion.
        /// </summary>
        public static bool IsSupportTimeCycle
        {
            get
            {
                switch (CommonInfo.DevId)
                {
                    case (int)DeviceID.encs3m:
                        if (CommonInfo.Firmware < 30 || CommonInfo.Firmsubver < 20 || CommonInfo.SettingVersion < 30)
                        {
                            return false;
                        }
                        return true;
                    case (int)DeviceID.encs3mEX:
                        if (CommonInfo.Firmware < 1 || CommonInfo.Firmsubver < 4 || CommonInfo.SettingVersion < 7)
                        {
                            return false;
                        }
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Four device types, each with its own minimum firmware, subversion and setting version,
        /// and all three must be met. For example encm3 needs 1, 23 and 20, so encm3 at 1, 23, 19
        /// is rejected. Other devices are unsupported.
        /// </summary>
        public static bool IsSupportGetTime
        {
            get
            {
                switch (CommonInfo.DevId)
                {
                    case (int)DeviceID.encs3m:
                        if (CommonInfo.Firmware < 30 || CommonInfo.Firmsubver < 20 || CommonInfo.SettingVersion < 30)
                        {
                            return false;
                        }
                        return true;
                    case (int)DeviceID.encs3mEX:
                        if (CommonInfo.Firmware < 1 || CommonInfo.Firmsubver < 9 || CommonInfo.SettingVersion < 15)
                        {
                            return false;
                        }
                        return true;
                    case (int)DeviceID.encm3:
                        if (CommonInfo.Firmware < 1 || CommonInfo.Firmsubver < 23 || CommonInfo.SettingVersion < 20)
                        {
                            return false;
                        }
                        return true;
                    case (int)DeviceID.encsBkv:
                        if (CommonInfo.Firmware < 1 || CommonInfo.Firmsubver < 20 || CommonInfo.SettingVersion < 4)
                        {
                            return false;
                        }
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True only for encsBkv with firmware 1 or more whose subversion is below 20 and setting
        /// version below 4. These are encsBkv devices that IsSupportGetTime rejects on both of
        /// those bounds.
        /// </summary>
        public static bool IsOldFirmwareBKVGetTime
        {
            get
            {
                if (CommonInfo.DevId == (int)DeviceID.encsBkv)
                {
                    if (CommonInfo.Firmware < 1 || CommonInfo.Firmsubver >= 20 || CommonInfo.SettingVersion >= 4)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// Reads the average and maximum main-cycle times only on devices that support them. A null
        /// reply, or one without exactly two values, keeps the previous figures. Both values are
        /// unboxed as long.
        /// </summary>
        public static void GetTimeCycle()
        {
            if (IsSupportTimeCycle)
            {
                var res = conn.SnmpPacketRequest(OidENCS.diagAverageMainCycle, OidENCS.diagMaxMainCycle);
                if (res != null && res.Length == 2)
                {
                    MemoryInfo.DiagAverageMainCycle = (long)res[0];
                    MemoryInfo.DiagMaxMainCycle = (long)res[1];
                }
            }
        }

        /// <summary>
        /// Reads four memory figures and stores them divided by 1024 with integer division, so 5000
        /// becomes 4. Each size is in-use plus free after truncation. Any exception, such as a
        /// short reply, is swallowed, and fields set before it keep their new values.
        /// </summary>
        public static void GetStatusMemory()
        {
            try
            {
                var val = conn.SnmpPacketRequest(OidENCS.oidESENKMdiagFastMemoryInUse,
                    OidENCS.oidESENKMdiagFreeFastMem,
                    OidENCS.oidESENKMdiagSlowMemoryInUse,
                    OidENCS.oidESENKMdiagFreeSlowMem);

                // Stored first and then divided in place, so the field holds the raw value for a
                // moment.
                MemoryInfo.fastMemoryInUse = (int)val[0];
                MemoryInfo.fastMemoryInUse /= 1024;

                MemoryInfo.freeFastMemory = (int)val[1];
                MemoryInfo.freeFastMemory /= 1024;

                // Derived from the already divided parts: 3 plus 4 gives a size of 7, even if the
                // raw sum divided by 1024 would be 8.
                MemoryInfo.fastMemorySize = MemoryInfo.fastMemoryInUse + MemoryInfo.freeFastMemory;

                // Built only after both fast figures and the size are set, since the string is
                // derived from them.
                MemoryInfo.FastMemoryString = MemoryInfo.GetFastMemoryString();

                MemoryInfo.slowMemoryInUse = (int)val[2];
                MemoryInfo.slowMemoryInUse /= 1024;

                MemoryInfo.freeSlowMemory = (int)val[3];
                MemoryInfo.freeSlowMemory /= 1024;

                MemoryInfo.slowMemorySize = MemoryInfo.slowMemoryInUse + MemoryInfo.freeSlowMemory;

                MemoryInfo.SlowMemoryString = MemoryInfo.GetSlowMemoryString();
            }

            catch { }
        }

        /// <summary>
        /// Null until Init assigns a new collection; GetInterfaces resizes it on the UI thread.
        /// </summary>
        public static ObservableCollection<Interface> Interfaces
        {
            get => interfacesList;
            set
            {
                interfacesList = value;
                OnStaticPropertyChanged("Interfaces");
            }
        }

        public static event EventMethod OnStartGetFullData;

        public static event EventMethod OnGraphData;
        public static event EventMethod OnUpdateSatteliteTable;

        public static event EventMethod OnSetTabNameProgress;
        /// <summary>
        /// Видимость панели прогресса TabItem Информация о Интерфейсах
        /// </summary>
        private static bool _IfTabProgressBarVisibility = false;

        /// <summary>
        /// Shown when a read on the interfaces tab is slow. ProgressValue reaching its maximum
        /// hides it.
        /// </summary>
        public static bool IfTabProgressBarVisibility
        {
            get => _IfTabProgressBarVisibility;
            set
            {
                _IfTabProgressBarVisibility = value;
                OnStaticPropertyChanged("IfTabProgressBarVisibility");
            }
        }

        /// <summary>
        /// Maps serial interfaces to COM numbers and display names by device type. Descriptions
        /// without "485" or "232" are left alone. comNumber is the 1-based position in the
        /// interface list.
        /// </summary>
        private static void InterfaceDescriptionParse(Interface Item, int comNumber)
        {
            if (Item.IfDescr.Contains("485") || Item.IfDescr.Contains("232"))
            {
                if (CommonInfo.DevId == (int)DeviceID.encs3m)
                {
                    // For encs3m the COM number counts down from the position: the first interface
                    // gets "10" and the fourth gets "7".
                    Item.IfCOM = (11 - comNumber).ToString();
                    // The checks run in sequence on the current text. Each new label contains only
                    // its own pattern among the later checks, so an interface is renamed at most
                    // once.
                    if (Item.IfDescr.Contains("232-1"))
                    {
                        Item.IfDescr = "RS485-7 (RS232-1)";
                    }
                    if (Item.IfDescr.Contains("232-2"))
                    {
                        Item.IfDescr = "RS485-8 (RS232-2)";
                    }
                    if (Item.IfDescr.Contains("232-3"))
                    {
                        Item.IfDescr = "RS232-1 (RS232-3)";
                    }
                    if (Item.IfDescr.Contains("232-4"))
                    {
                        Item.IfDescr = "RS232-2 (RS232-4)";
                    }
                }
                // For encm3, "232" gives COM 1, "485-1" gives COM 2 and "485-2" gives COM 3. A
                // serial description that matches none of these keeps its previous IfCOM.
                if (CommonInfo.DevId == (int)DeviceID.encm3)
                {
                    if (Item.IfDescr.Contains("232"))
                    {
                        Item.IfCOM = "1";
                    }
                    if (Item.IfDescr.Contains("485-1"))
                    {
                        Item.IfCOM = "2";
                    }
                    if (Item.IfDescr.Contains("485-2"))
                    {
                        Item.IfCOM = "3";
                    }
                }
                // For encs3mEX the COM number is the list position itself, so the third interface
                // shows "3".
                if (CommonInfo.DevId == (int)DeviceID.encs3mEX)
                {
                    Item.IfCOM = (comNumber++).ToString();
                }
            }
        }

        /// <summary>
        /// Reads the interface count, then four values per interface in one packet: index,
        /// description, in octets and out octets, plus the physical address on encm3. Three
        /// interfaces on encm3 need a 15-value reply.
        /// </summary>
        private static void GetInterfaces()
        {
            if (conn == null)
            {
                return;
            }
            try
            {
                // The count reply is unboxed as int. A bool or any other non-int reply throws, and
                // the catch returns without a completion event.
                CommonInfo.InterfaceCount = (int)conn?.SnmpPacketRequest(OidENCS.oidifNumber);
                ProgressMaximum = CommonInfo.InterfaceCount;
                ProgressValue = 0;
                conn.ResetOidForRequest();

                // Decided once per read from the device type, before any OIDs are added, so the
                // list and the parse below agree on four or five values per row.
                IsMacExists = CommonInfo.DevId == (int)DeviceID.encm3;
                for (int i = 1; i <= CommonInfo.InterfaceCount; i++)
                {
                    // Index and description take "1.i" and "2.i" suffixes while the octet counters
                    // take the bare row number "i", and the address takes "6.i".
                    conn.AddOidForRequest(OidENCS.oidifIndex, string.Format("1.{0}", i));
                    conn.AddOidForRequest(OidENCS.oidifDescr, string.Format("2.{0}", i));
                    conn.AddOidForRequest(OidENCS.oidifInOctets, string.Format("{0}", i));
                    conn.AddOidForRequest(OidENCS.oidifOutOctets, string.Format("{0}", i));
                    if (isMacExists)
                    {
                        conn.AddOidForRequest(OidENCS.oidifPhysAddress, string.Format("6.{0}", i));
                    }
                }
                // One packet for the whole table, so its size grows with the interface count.
                var val = conn.SnmpPacketRequest();

                if (val.Length == 0)
                {
                    return;
                }

                // Must match the OIDs added per interface above: five with the MAC, four without.
                int valuesPerInterface = IsMacExists ? 5 : 4;

                // Rebuilt with blank rows on a size mismatch; the loop below fills them.
                if (Interfaces.Count != CommonInfo.InterfaceCount)
                {
                    dispatcher.Invoke(() => Interfaces.Clear());
                    for (int i = 0; i < CommonInfo.InterfaceCount; i++)
                    {
                        dispatcher.Invoke(() => Interfaces.Add(new Interface()));
                    }
                }

                // The in-place fill runs only when every row has its full set of values.
                if (Interfaces.Count * valuesPerInterface != val.Length)
                {
                    return;
                }

                for (int i = 0; i < CommonInfo.InterfaceCount; i++)
                {
                    Interfaces[i].IfIndex = (int)val[i * valuesPerInterface]; Interfaces[i].IfDescr = val[i * valuesPerInterface + 1].ToString();
                    // enipPMU descriptions are shown as returned. All other devices pass through
                    // InterfaceDescriptionParse with the 1-based position.
                    if (CommonInfo.DevId != (int)DeviceID.enipPMU)
                    {
                        InterfaceDescriptionParse(Interfaces[i], i + 1);
                    }
                    Interfaces[i].IfInOctets = val[i * valuesPerInterface + 2].ToString(); Interfaces[i].IfOutOctets = val[i * valuesPerInterface + 3].ToString();
                    if (isMacExists)
                    {
                        // The MAC is turned into text and then passed through Parser.ParseReq
                        // before display.
                        Interfaces[i].IfPhysAddress = Parser.ParseReq(val[i * valuesPerInterface + 4].ToString());
                    }
                }
            }
            catch (Exception) { return; }
            OnGetFullData(null, null);
        }

        /// <summary>
        /// The RSTP strings show " - " until the first successful read.
        /// </summary>
        private static string _rstpBridgeId = " - ";
        public static string RstpBridgeId
        {
            get => _rstpBridgeId;
            set
            {
                _rstpBridgeId = value;
                OnStaticPropertyChanged("RstpBridgeId");
            }
        }

        private static string _rstpDesRoot = " - ";
        public static string RstpDesRoot
        {
            get => _rstpDesRoot;
            set
            {
                _rstpDesRoot = value;
                OnStaticPropertyChanged("RstpDesRoot");
                // The comparison is announced here and not when RstpBridgeId changes. GetRstpDiag
                // sets the bridge ID before the designated root, so the comparison is refreshed
                // with both new values.
                OnStaticPropertyChanged("IsEqualDesRootAndBridgeId");
            }
        }

        private static string _rstpTopologyChange = " - ";
        public static string RstpTopologyChange
        {
            get => _rstpTopologyChange;
            set
            {
                _rstpTopologyChange = value;
                OnStaticPropertyChanged("RstpTopologyChange");
            }
        }

        private static string _rstpTopologyChangeTime = " - ";
        public static string RstpTopologyChangeTime
        {
            get => _rstpTopologyChangeTime;
            set
            {
                // Formats a "days.h:m:s" reply: "0.1:2:3" becomes "01:02:03" and "2.10:5:7"
                // becomes "2d 10:05:07". Text without exactly one dot keeps the old value but is
                // still announced.
                string[] dayAndTime = value.Split('.');
                if (dayAndTime.Length == 2)
                {
                    // A day count of "0" is left out; any other day text is kept as it is,
                    // followed by "d ".
                    string days = dayAndTime[0].Equals("0") ? string.Empty : dayAndTime[0] + "d ";
                    string[] time = dayAndTime[1].Split(':');
                    int hours = 0, minutes = 0, seconds = 0;
                    string hoursText = "", minutesText = "", secondsText = "";
                    // A time part without three fields leaves all three texts empty, so "1.abc"
                    // shows "1d ::". A field that does not parse becomes 0, so "0.x:2:3" shows
                    // "00:02:03".
                    if (time.Length == 3)
                    {
                        int.TryParse(time[0], out hours);
                        int.TryParse(time[1], out minutes);
                        int.TryParse(time[2], out seconds);
                        hoursText = hours < 10 ? "0" + hours : hours.ToString();
                        minutesText = minutes < 10 ? "0" + minutes : minutes.ToString();
                        secondsText = seconds < 10 ? "0" + seconds : seconds.ToString();
                    }

                    _rstpTopologyChangeTime = days + hoursText + ":" + minutesText + ":" + secondsText;
                }
                OnStaticPropertyChanged("RstpTopologyChangeTime");
            }
        }

        private static string _rstpTopologyChangeCount = " - ";
        public static string RstpTopologyChangeCount
        {
            get => _rstpTopologyChangeCount;
            set
            {
                _rstpTopologyChangeCount = value;
                OnStaticPropertyChanged("RstpTopologyChangeCount");
            }
        }

        /// <summary>
        /// Four placeholder rows with index -1, so the table has its four rows before the first
        /// read.
        /// </summary>
        private static ObservableCollection<RstpTable> rstpTableDiag = new ObservableCollection<RstpTable>
        {
            new RstpTable(-1,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty),
            new RstpTable(-1,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty),
            new RstpTable(-1,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty),
            new RstpTable(-1,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty)
        };

        public static ObservableCollection<RstpTable> RstpTableDiag
        {
            get => rstpTableDiag;
            set
            {
                rstpTableDiag = value;
                OnStaticPropertyChanged("RstpTableDiag");
            }
        }

        /// <summary>
        /// Exact text comparison, so the " - " defaults on both sides count as equal before any
        /// read.
        /// </summary>
        public static bool IsEqualDesRootAndBridgeId
        {
            get => RstpBridgeId.Equals(RstpDesRoot);
        }

        private static bool _isRstpEnabled = false;
        public static bool IsRstpEnabled
        {
            get => _isRstpEnabled;
            set
            {
                _isRstpEnabled = value;
                // IsRstpDisabled is derived from this value, so it is announced together with
                // IsRstpEnabled.
                OnStaticPropertyChanged("IsRstpDisabled");
                OnStaticPropertyChanged("IsRstpEnabled");
            }
        }

        public static bool IsRstpDisabled
        {
            get => !IsRstpEnabled;
        }

        /// <summary>
        /// encs3m and enmuD are read as two RSTP ports; every other device as four.
        /// </summary>
        public static int RstpLanCount
        {
            get
            {
                switch (CommonInfo.DevId)
                {
                    case (int)DeviceID.encs3m:
                    case (int)DeviceID.enmuD:
                        return 2;
                }
                return 4;
            }
        }




        /// <summary>
        /// Reads five scalar values. A full reply updates the strings, derives the enabled flag and
        /// then reads the port table. Any other count only marks RSTP disabled. Exceptions are
        /// swallowed.
        /// </summary>
        private static void GetRstpDiag()
        {
            OnStartGetFullData(null, null);
            var vals = conn.SnmpPacketRequest(Rstp.rstpBridgeId, Rstp.rstpDesRoot, Rstp.rstpTopologyChange, Rstp.rstpTopologyChangeTime, Rstp.rstpTopologyChangeCount);

            try
            {
                // Only an exact five-value reply is used, since the five assignments below read
                // the values by position.
                if (vals.Length == 5)
                {
                    int i = 0;
                    RstpBridgeId = vals[i++].ToString();
                    RstpDesRoot = vals[i++].ToString();
                    RstpTopologyChange = vals[i++].ToString();
                    RstpTopologyChangeTime = vals[i++].ToString();
                    RstpTopologyChangeCount = vals[i++].ToString();
                    // RSTP counts as off when the part of the bridge ID before the first "/" is
                    // "0": "0/..." gives disabled, any other prefix gives enabled.
                    IsRstpEnabled = !RstpBridgeId.Split('/')[0].Equals("0");
                    OnGetFullData(null, null);
                    GetRstpTable();
                }
                else
                {
                    // A failed or partial reply shows RSTP as disabled and still raises the
                    // completion event.
                    IsRstpEnabled = false;
                    OnGetFullData(null, null);
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds six OIDs per LAN through AddOidForTableRequest with the LAN number, for two or
        /// four LANs as RstpLanCount gives.
        /// </summary>
        private static void GetRstpTable()
        {
            OnStartGetFullData(null, null);
            // Read once, so the request and the size check below use the same count.
            int lanCount = RstpLanCount;
            conn.ResetOidForRequest();
            for (int i = 1; i <= lanCount; i++)
            {
                conn.AddOidForTableRequest(Rstp.rstpTableIndex, i);
                conn.AddOidForTableRequest(Rstp.rstpTableStatePort, i);
                conn.AddOidForTableRequest(Rstp.rstpTableRolePort, i);
                conn.AddOidForTableRequest(Rstp.rstpTableEdgePort, i);
                conn.AddOidForTableRequest(Rstp.rstpTableLinkType, i);
                conn.AddOidForTableRequest(Rstp.rstpTablePathCoast, i);

            }
            object[] tables = conn.SnmpPacketRequest();
            // Replaced only on a complete reply of 6 values per LAN, 12 for 2 LANs; otherwise the
            // previous rows stay. The ports past lanCount get -1 placeholders again, so the table
            // keeps the four rows the report reads.
            if (tables.Length == lanCount * 6)
            {
                dispatcher.Invoke(() => RstpTableDiag.Clear());
                for (int i = 0; i < 4; i++)
                {
                    if (i < lanCount)
                    {
                        dispatcher.Invoke(() => RstpTableDiag.Add(new RstpTable(int.Parse(tables[i * 6].ToString()),
                            tables[i * 6 + 1].ToString(), tables[i * 6 + 2].ToString(),
                            tables[i * 6 + 3].ToString(), tables[i * 6 + 4].ToString(),
                            tables[i * 6 + 5].ToString())));
                    }
                    else
                    {
                        dispatcher.Invoke(() => RstpTableDiag.Add(new RstpTable(-1, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty)));
                    }
                }
            }

            try
            {

                OnGetFullData(null, null);
            }
            catch { }
        }

        private static ObservableCollection<TcOprosa> tcOprosa = new ObservableCollection<TcOprosa>();
        public static ObservableCollection<TcOprosa> TcOprosaTable
        {
            get => tcOprosa;
            set
            {
                tcOprosa = value;
                OnStaticPropertyChanged("TcOprosaTable");
            }
        }

        private static ObservableCollection<TcTable> tcTable = new ObservableCollection<TcTable>();

        public static ObservableCollection<TcTable> TcValueTable
        {
            get => tcTable;
            set
            {
                tcTable = value;
                OnStaticPropertyChanged("TcValueTable");
            }
        }

        private static ObservableCollection<TiTable> tiTable = new ObservableCollection<TiTable>();
        public static ObservableCollection<TiTable> TiValueTable
        {
            get => tiTable;
            set
            {
                tiTable = value;
                OnStaticPropertyChanged("TiValueTable");
            }
        }

        /// <summary>
        /// Reads the TC polling table with four columns per row, suffixes "1.i" to "4.i". Replies
        /// shorter than four values are rejected along with empty ones.
        /// </summary>
        private static void GetTcOprosa()
        {
            var count = conn.SnmpPacketRequest(EncsTcOprosa.numAllTCopr);

            if (count is bool)
            {
                OnGetFullData(null, new EventArgs());
                return;
            }

            conn.ResetOidForRequest();

            for (int i = 1; i <= (int)count; i++)
            {
                conn.AddOidForRequest(EncsTcOprosa.tcOprIndex, string.Format("1.{0}", i));
                conn.AddOidForRequest(EncsTcOprosa.tcOprAdrRTU1, string.Format("2.{0}", i));
                conn.AddOidForRequest(EncsTcOprosa.tcOprParameter, string.Format("3.{0}", i));
                conn.AddOidForRequest(EncsTcOprosa.tcOprTime, string.Format("4.{0}", i));
            }

            var val = conn.SnmpPacketRequest();

            // val.Length / 4 is 0 for one to three values, so a reply without even one full row
            // returns without an event.
            if (val.Length == 0 || val.Length / 4 == 0)
            {
                return;
            }
            // Unlike the TC table, this one is resized by the reported count and not by the reply
            // length.
            if (TcOprosaTable.Count != (int)count)
            {
                dispatcher.Invoke(() => TcOprosaTable.Clear());
                for (int i = 0; i < (int)count; i++)
                {
                    dispatcher.Invoke(() => TcOprosaTable.Add(new TcOprosa((int)val[i * 4], (int)val[i * 4 + 1], val[i * 4 + 2].ToString(), val[i * 4 + 3].ToString())));
                }
            }

            // Filled only when the reply has exactly four values for each row.
            if (TcOprosaTable.Count * 4 != val.Length)
            {
                return;
            }

            for (int i = 0; i < (int)count; i++)
            {
                TcOprosaTable[i].TcOprIndex = (int)val[i * 4];
                TcOprosaTable[i].TcOprAdrRTU1 = (int)val[i * 4 + 1];
                TcOprosaTable[i].TcOprParameter = val[i * 4 + 2].ToString();
                // Same rule as the TC table: "!" is removed and 0 shows OFF, any other integer ON.
                TcOprosaTable[i].TcOprParameterString = int.Parse(TcOprosaTable[i].TcOprParameter.Replace("!", "")) == 0 ? "OFF" : "ON";
                TcOprosaTable[i].TcOprTime = val[i * 4 + 3].ToString();
            }

            OnGetFullData(null, null);
        }

        /// <summary>
        /// Reads the TC table with three columns per row, suffixes "1.i" to "3.i". Five rows give
        /// 15 OIDs.
        /// </summary>
        private static void GetTcTable()
        {
            var count = conn.SnmpPacketRequest(EncsTcTable.numAllTC);

            if (count is bool)
            {
                OnGetFullData(null, new EventArgs());
                return;
            }

            conn.ResetOidForRequest();

            for (int i = 1; i <= (int)count; i++)
            {
                conn.AddOidForRequest(EncsTcTable.tcIndex, string.Format("1.{0}", i));
                conn.AddOidForRequest(EncsTcTable.tcAdrRTU1, string.Format("2.{0}", i));
                conn.AddOidForRequest(EncsTcTable.tcParameter, string.Format("3.{0}", i));
            }

            var val = conn.SnmpPacketRequest();

            if (val.Length == 0)
            {
                return;
            }

            // Rebuilt from the reply when the size does not equal three values per row.
            if (TcValueTable.Count * 3 != val.Length)
            {
                dispatcher.Invoke(() => TcValueTable.Clear());
                for (int i = 0; i < (int)count; i++)
                {
                    dispatcher.Invoke(() => TcValueTable.Add(new TcTable((int)val[i * 3], (int)val[i * 3 + 1], val[i * 3 + 2].ToString())));
                }
            }

            if (TcValueTable.Count * 3 != val.Length)
            {
                return;
            }

            for (int i = 0; i < (int)count; i++)
            {
                TcValueTable[i].TcIndex = (int)val[i * 3];
                TcValueTable[i].TcAdrRTU1 = (int)val[i * 3 + 1];
                TcValueTable[i].TcParameter = val[i * 3 + 2].ToString();
                // "!" is removed before parsing, so "!0" shows OFF; text that is not an integer
                // throws to the caller's catch.
                TcValueTable[i].TcParameterString = int.Parse(TcValueTable[i].TcParameter.Replace("!", "")) == 0 ? "OFF" : "ON";
            }

            OnGetFullData(null, null);
        }

        /// <summary>
        /// Reads the TI table with four columns per row and bare row-number suffixes. The count
        /// must also parse as an integer.
        /// </summary>
        private static void GetTiTable()
        {
            var count = conn.SnmpPacketRequest(EncsTiTable.numAllTI);

            if (count is bool)
            {
                OnGetFullData(null, new EventArgs());
                return;
            }

            conn.ResetOidForRequest();

            // A count whose text is not an integer stops the read without a completion event.
            if (!int.TryParse(count.ToString(), out int counter))
            {
                return;
            }

            for (int i = 1; i <= (int)count; i++)
            {
                conn.AddOidForRequest(EncsTiTable.tiIndex, string.Format("{0}", i));
                conn.AddOidForRequest(EncsTiTable.tiAdrRTU1, string.Format("{0}", i));
                conn.AddOidForRequest(EncsTiTable.tiParameter, string.Format("{0}", i));
                conn.AddOidForRequest(EncsTiTable.tiTime, string.Format("{0}", i));
            }

            var val = conn.SnmpPacketRequest();

            if (val.Length == 0)
            {
                return;
            }

            if (TiValueTable.Count * 4 != val.Length)
            {
                dispatcher.Invoke(() => TiValueTable.Clear());
                for (int i = 0; i < (int)count; i++)
                {
                    dispatcher.Invoke(() => TiValueTable.Add(new TiTable((int)val[i * 4], (int)val[i * 4 + 1], val[i * 4 + 2].ToString(), val[i * 4 + 3].ToString())));
                }
            }

            if (TiValueTable.Count * 4 != val.Length)
            {
                return;
            }

            for (int i = 0; i < (int)count; i++)
            {
                TiValueTable[i].TiIndex = (int)val[i * 4];
                TiValueTable[i].TiAdrRTU1 = (int)val[i * 4 + 1];
                TiValueTable[i].TiParameter = val[i * 4 + 2].ToString();
                TiValueTable[i].TiTime = val[i * 4 + 3].ToString();
            }

            OnGetFullData(null, null);
            // The table is announced again after its rows change in place.
            OnStaticPropertyChanged("TiValueTable");
        }

        private static ObservableCollection<TcpSocket> tcpsocketsTable;

        public static ObservableCollection<TcpSocket> TcpSockets
        {
            get => tcpsocketsTable;
            set
            {
                tcpsocketsTable = value;
                OnStaticPropertyChanged("TcpSockets");
            }
        }

        /// <summary>
        /// Reads the TCP socket table with twelve columns per socket. A null count, or one that is
        /// not an integer, returns without an event.
        /// </summary>
        public static void GetTcpSocketsTable()
        {
            var count = conn.SnmpPacketRequest(OidENCS.oidES_TCPSocketTable_TCPsocketsNumber);

            int socCount = 0;

            // A null reply stops here; a bool reply passes this check and is rejected by the parse
            // below.
            if (count == null)
            {
                return;
            }

            if (!int.TryParse(count.ToString(), out socCount))
            {
                return;
            }

            conn.ResetOidForRequest();

            // Twelve OIDs per socket, in the order the fill loop reads them at offsets 0 to 11.
            for (int i = 1; i <= socCount; i++)
            {
                conn.AddOidForRequest(OidENCS.oidES_TCPSocketTable_TCPsocketsIndex, string.Format("{0}", i));
                conn.AddOidForRequest(OidENCS.oidES_TCPSocketTable_TCPsocketsString, string.Format("{0}", i));
                conn.AddOidForRequest(OidENCS.oidES_TCPSocketTable_InOctetsInSession, string.Format("{0}", i));
                conn.AddOidForRequest(OidENCS.oidES_TCPSocketTable_OutOctetsInSession, string.Format("{0}", i));
                conn.AddOidForRequest(OidENCS.oidES_TCPSocketTable_LocalIP, string.Format("{0}", i));
                conn.AddOidForRequest(OidENCS.oidES_TCPSocketTable_LocalPort, string.Format("{0}", i));
                conn.AddOidForRequest(OidENCS.oidES_TCPSocketTable_RemoteIP, string.Format("{0}", i));
                conn.AddOidForRequest(OidENCS.oidES_TCPSocketTable_RemotePort, string.Format("{0}", i));
                conn.AddOidForRequest(OidENCS.oidES_TCPSocketTable_TCPsocketsState, string.Format("{0}", i));
                conn.AddOidForRequest(OidENCS.oidES_TCPSocketTable_ReOpenCount, string.Format("{0}", i));
                conn.AddOidForRequest(OidENCS.oidES_TCPSocketTable_InOctets, string.Format("{0}", i));
                conn.AddOidForRequest(OidENCS.oidES_TCPSocketTable_OutOctets, string.Format("{0}", i));
            }

            var vals = conn.SnmpPacketRequest();

            if (vals.Length == 0)
            {
                return;
            }

            // Rebuilt with placeholder rows numbered 1 to socCount whenever the count changes.
            if (TcpSockets.Count != socCount)
            {
                dispatcher.Invoke(() => TcpSockets.Clear());
                for (int i = 0; i < socCount; i++)
                {
                    dispatcher.Invoke(() => TcpSockets.Add(new TcpSocket { TCPsocketsIndex = i + 1 }));
                }
            }


            // Each row is filled inside its own try. A row whose values are missing or of another
            // type stops at the failing field and keeps its older values from there on, while
            // later rows are still processed.
            for (int i = 0; i < socCount; i++)
            {
                try
                {
                    TcpSockets[i].TCPsocketsIndex = (int)vals[i * 12];
                    TcpSockets[i].TCPsocketsString = vals[i * 12 + 1].ToString();
                    TcpSockets[i].InOctetsInSession = vals[i * 12 + 2].ToString();
                    TcpSockets[i].OutOctetsInSession = vals[i * 12 + 3].ToString();
                    TcpSockets[i].LocalIP = vals[i * 12 + 4].ToString();
                    TcpSockets[i].LocalPort = vals[i * 12 + 5].ToString();
                    TcpSockets[i].RemoteIP = vals[i * 12 + 6].ToString();
                    TcpSockets[i].RemotePort = vals[i * 12 + 7].ToString();
                    // The state arrives as an object and is parsed from its text into an int.
                    TcpSockets[i].TCPsocketsState = int.Parse(vals[i * 12 + 8].ToString());
                    TcpSockets[i].ReOpenCount = vals[i * 12 + 9].ToString();
                    TcpSockets[i].InOctets = vals[i * 12 + 10].ToString();
                    TcpSockets[i].OutOctets = vals[i * 12 + 11].ToString();
                }
                catch (Exception) { }
            }
            OnGetFullData(null, null);
        }

        /// <summary>
        /// Видимость панели прогресса TabItem Таблица TCP сокетов
        /// </summary>
        private static bool _TcpTableTabProgressBarVisibility = false;

        public static bool TcpTableTabProgressBarVisibility
        {
            get => _TcpTableTabProgressBarVisibility;
            set
            {
                _TcpTableTabProgressBarVisibility = value;
                OnStaticPropertyChanged("TcpTableTabProgressBarVisibility");
            }
        }

        private static ObservableCollection<Channel> channels;
        public static ObservableCollection<Channel> Channels
        {
            get => channels;
            set
            {
                channels = value;
                OnStaticPropertyChanged("Channels");
            }
        }

        /// <summary>
        /// Address and port fields are shown for channels whose protocol text contains "lan" or
        /// "tcp" in any case, or whose second "|" field contains "104". "TCP server" qualifies; a
        /// serial channel with "101" in the second field does not.
        /// </summary>
        private static bool IsIpVisibility(int i)
        {
            string chanellInfo = Channels[i].DiagChannelProtocolString.ToLower();
            // The length test comes before the index, so a channel array with fewer than two
            // fields is never indexed at 1.
            if ((chanellInfo.Contains("lan") || chanellInfo.Contains("tcp")) || 
                Channels[i].DiagChannelArray.Length >= 2 && Channels[i].DiagChannelArray[1].Contains("104"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads nine columns per channel, suffixes "1.i" to "9.i". A bool or null count reports
        /// failure with an Exception as the sender.
        /// </summary>
        private static void GetChannels()
        {
            var count = conn.SnmpPacketRequest(OidENCS.oidESchanneldiagChannelNumber);

            // The Exception sender separates this failure from the other readers' count failures,
            // which pass null.
            if (count is bool || count == null)
            {
                OnGetFullData(new Exception(), new EventArgs());
                return;
            }

            conn.ResetOidForRequest();

            for (int i = 1; i <= (int)count; i++)
            {
                conn.AddOidForRequest(OidENCS.oidESchanneldiagChannelIndex, string.Format("1.{0}", i));
                conn.AddOidForRequest(OidENCS.oidESchanneldiagChannelArray, string.Format("2.{0}", i));
                conn.AddOidForRequest(OidENCS.oidESchanneliagChannelInOctets, string.Format("3.{0}", i));
                conn.AddOidForRequest(OidENCS.oidESchanneldiagChannelOutOctets, string.Format("4.{0}", i));
                conn.AddOidForRequest(OidENCS.oidESchanneldiagChannelLocalIP, string.Format("5.{0}", i));
                conn.AddOidForRequest(OidENCS.oidESchanneldiagChannelLocalPort, string.Format("6.{0}", i));
                conn.AddOidForRequest(OidENCS.oidESchanneldiagChannelRemoteIP, string.Format("7.{0}", i));
                conn.AddOidForRequest(OidENCS.oidESchanneldiagChannelRemotePort, string.Format("8.{0}", i));
                conn.AddOidForRequest(OidENCS.oidESchanneldiagChannelState, string.Format("9.{0}", i));
            }

            var val = conn.SnmpPacketRequest();

            if (val.Length == 0)
            {
                return;
            }

            // Resized by the reported count; each new row takes its index from the first value of
            // its reply row.
            if (Channels.Count != (int)count)
            {
                dispatcher.Invoke(() => Channels.Clear());
                for (int i = 0; i < (int)count; i++)
                {
                    dispatcher.Invoke(() => Channels.Add(new Channel((int)val[i * 9])));
                }
            }

            // Uses the backing field, which holds the same collection as Channels.
            if (channels.Count * 9 != val.Length)
            {
                return;
            }

            for (int i = 0; i < (int)count; i++)
            {
                Channels[i].DiagChannelIndex = (int)val[i * 9];
                // The combined channel text is split on "|"; the fields feed the protocol test in
                // IsIpVisibility.
                Channels[i].DiagChannelArray = val[i * 9 + 1].ToString().Split('|');
                Channels[i].DiagChannelInOctets = val[i * 9 + 2].ToString();
                Channels[i].DiagChannelOutOctets = val[i * 9 + 3].ToString();
                // Evaluated after DiagChannelArray is set, because IsIpVisibility reads it for
                // this row.
                bool isIpVisible = IsIpVisibility(i);
                // Channels without IP get empty address and port texts instead of the reply
                // values.
                Channels[i].DiagChannelLocalIP = isIpVisible ? val[i * 9 + 4].ToString() : "";
                Channels[i].DiagChannelLocalPort = isIpVisible ? val[i * 9 + 5].ToString() : "";
                Channels[i].DiagChannelRemoteIP = isIpVisible ? val[i * 9 + 6].ToString() : "";
                Channels[i].DiagChannelRemotePort = isIpVisible ? val[i * 9 + 7].ToString() : "";
                Channels[i].DiagChannelState = (int)val[i * 9 + 8];

            }

            OnGetFullData(null, null);
        }

        /// <summary>
        /// Видимость панели прогресса TabItem Список каналов и их статистика
        /// </summary>
        private static bool _ChannelTabProgressBarVisibility = false;

        public static bool ChannelTabProgressBarVisibility
        {
            get => _ChannelTabProgressBarVisibility;
            set
            {
                _ChannelTabProgressBarVisibility = value;
                OnStaticPropertyChanged("ChannelTabProgressBarVisibility");
            }
        }

        /// <summary>
        /// Formatted on each read from GsmInfo.GsmMobileStatus; GetGSM announces it after a read.
        /// </summary>
        public static string GsmMobileStatusString
        {
            get => Parser.ParseMobileStatus(GsmInfo.GsmMobileStatus);
        }

        private static string _GsmMobilePLMNNameString = string.Empty;
        /// <summary>
        /// Storing a PLMN code also derives the full name. 0 clears it, a positive
        /// GsmInfo.GsmMobilePLMN is looked up in the PLMN list, and a negative one shows the code
        /// text itself. The stored code raises no notification of its own.
        /// </summary>
        public static string GsmMobilePLMNNameString
        {
            get => _GsmMobilePLMNNameString;
            set
            {
                _GsmMobilePLMNNameString = value;
                // Zero means no network, so the full name is cleared.
                if (GsmInfo.GsmMobilePLMN == 0)
                {
                    GsmMobilePLMNFullNameString = string.Empty;
                    return;
                }
                // Looked up by number; negative values fall back to the passed text.
                GsmMobilePLMNFullNameString = GsmInfo.GsmMobilePLMN > 0 ? _PLMNList.GetPLMNByPLMN(GsmInfo.GsmMobilePLMN).FullName : value;
            }
        }

        /// <summary>
        /// PLMN list passed to the two-argument constructor and used to look up operator names.
        /// </summary>
        private static PLMNList _PLMNList;

        private static string _GsmMobilePLMNFullNameString = string.Empty;
        public static string GsmMobilePLMNFullNameString
        {
            get => _GsmMobilePLMNFullNameString;
            set
            {
                _GsmMobilePLMNFullNameString = value;
                OnStaticPropertyChanged("GsmMobilePLMNFullNameString");
            }
        }


        /// <summary>
        /// Reads 35 GSM values in one packet, and four more on double-SIM devices. Any cast that
        /// fails ends the parse in the catch, leaving later fields, the completion event and the
        /// notifications unset.
        /// </summary>
        private static void GetGSM()
        {
            OnStartGetFullData(null, null);

            var vals = conn.SnmpPacketRequest(
                OidENCS.oidESGsmFirmware3G,
                OidENCS.oidCommonIMEI,
                OidENCS.oidESmobileUptime,
                OidENCS.oidESGsmMobilePLMN,
                OidENCS.oidESmobileCSQ,
                OidENCS.oidESGsmMobileStatus,
                OidENCS.oidESGsmMobileChannel,
                OidENCS.oidESGsmMobileLevel,
                OidENCS.oidESGsmMobileChannelN1,
                OidENCS.oidESGsmMobileLevelN1,
                OidENCS.oidESGsmMobileChannelN2,
                OidENCS.oidESGsmMobileLevelN2,
                OidENCS.oidESGsmMobileChannelN3,
                OidENCS.oidESGsmMobileLevelN3,
                OidENCS.oidESGsmMobileChannelN4,
                OidENCS.oidESGsmMobileLevelN4,
                OidENCS.oidESGsmMobileChannelN5,
                OidENCS.oidESGsmMobileLevelN5,
                OidENCS.oidESGsmConnectionStatus,
                OidENCS.oidESGsmConnectionLastSendCommand,
                OidENCS.oidESGsmConnectionCountRepeatCommand,
                OidENCS.oidESGsmLastTimeInPPPstate,
                OidENCS.oidESGsmLastTimeInRINGstate,
                OidENCS.oidESGsmStartTimeOfRINGstate,
                OidENCS.oidESGsmTimeSinceModemReset,
                OidENCS.oidESGsmModemState,
                OidENCS.oidESGsmMyIP,
                OidENCS.oidESGsmModemStateASC0,
                OidENCS.oidESGsmstateTimerASC0,
                OidENCS.oidESGsmStateUSB,

                OidENCS.oidESGsmPingStateTimer,
                OidENCS.oidESGsmCountUnrequitedPing,
                OidENCS.oidESGsmSuccessfulPing,
                OidENCS.oidESGsmUnsuccessfulPing,
                OidENCS.oidESGsmPingClosePPP);

            // Four nulls on single-SIM devices; the double-SIM check below keeps them from being
            // read.
            object[] valsDoublesim = new object[4];
            if (CommonInfo.IsDoubleSim)
            {
                valsDoublesim = conn.SnmpPacketRequest(
                    OidENCS.oidESGsmModemRegStatus,
                    OidENCS.oidESGsmSimSelect,
                    OidENCS.oidESGsmSimChangeCount,
                    OidENCS.oidESGsmPPPSuccessReg);
            }


            try
            {
                int i = 0;
                // Set to -1 before the PLMN is parsed.
                GsmInfo.GsmMobilePLMN = -1;
                GsmInfo.GsmFirmware3G = vals[i++].ToString();
                GsmInfo.IMEI = vals[i++].ToString();
                GsmInfo.MobileUptime = vals[i++].ToString();
                object plmnReply = vals[i++];
                // A bool PLMN reply becomes empty text, which does not parse as an integer, so the
                // full name is shown blank.
                string sPLMN = plmnReply is bool ? "" : plmnReply.ToString();
                // A numeric PLMN is written straight into GsmInfo.gsmMobilePLMN and then passed
                // through GsmMobilePLMNNameString to derive the full name. Text that is not a
                // number is shown as the full name directly.
                if (int.TryParse(sPLMN, out GsmInfo.gsmMobilePLMN))
                {
                    GsmMobilePLMNNameString = sPLMN;
                }
                else
                {
                    GsmMobilePLMNFullNameString = sPLMN;
                }
                // Signal quality, status, levels and counters are unboxed as int; a reply of
                // another type ends the parse here.
                GsmInfo.GsmMobileCSQ = (int)vals[i++];
                GsmInfo.GsmMobileStatus = (int)vals[i++];
                GsmInfo.GsmMobileChannel = vals[i++].ToString();
                GsmInfo.GsmMobileLevel = (int)vals[i++];
                GsmInfo.GsmMobileChannelN1 = vals[i++].ToString();
                GsmInfo.GsmMobileLevelN1 = (int)vals[i++];
                GsmInfo.GsmMobileChannelN2 = vals[i++].ToString();
                GsmInfo.GsmMobileLevelN2 = (int)vals[i++];
                GsmInfo.GsmMobileChannelN3 = vals[i++].ToString();
                GsmInfo.GsmMobileLevelN3 = (int)vals[i++];
                GsmInfo.GsmMobileChannelN4 = vals[i++].ToString();
                GsmInfo.GsmMobileLevelN4 = (int)vals[i++];
                GsmInfo.GsmMobileChannelN5 = vals[i++].ToString();
                GsmInfo.GsmMobileLevelN5 = (int)vals[i++];
                GsmInfo.GsmConnectionStatus = (int)vals[i++];
                GsmInfo.GsmConnectionLastSendCommand = (int)vals[i++];
                GsmInfo.GsmConnectionCountRepeatCommand = (int)vals[i++];
                GsmInfo.GsmLastTimeInPPPstate = vals[i++].ToString();
                GsmInfo.GsmLastTimeInRINGstate = vals[i++].ToString();
                GsmInfo.GsmStartTimeOfRINGstate = vals[i++].ToString();
                GsmInfo.GsmTimeSinceModemReset = vals[i++].ToString();
                GsmInfo.GsmModemState = vals[i++].ToString();
                GsmInfo.GsmMyIP = vals[i++].ToString();
                GsmInfo.GsmModemStateASC0 = vals[i++].ToString();
                GsmInfo.GsmstateTimerASC0 = vals[i++].ToString();
                GsmInfo.GsmStateUSB = vals[i++].ToString();
                GsmInfo.GsmPingStateTimer = vals[i++].ToString();
                GsmInfo.GsmCountUnrequitedPing = (int)vals[i++];
                GsmInfo.GsmSuccessfulPing = vals[i++].ToString();
                GsmInfo.GsmUnsuccessfulPing = vals[i++].ToString();
                GsmInfo.GsmPingClosePPP = vals[i++].ToString();

                // The extra SIM values are used only when all four arrived.
                if (CommonInfo.IsDoubleSim && valsDoublesim.Length == 4)
                {
                    GsmInfo.GsmModemRegStatus = valsDoublesim[0].ToString();
                    GsmInfo.GsmSimSelect = valsDoublesim[1].ToString();
                    GsmInfo.GsmSimChangeCount = valsDoublesim[2].ToString();
                    GsmInfo.GsmPPPSuccessReg = valsDoublesim[3].ToString();
                }
                // Raised before the two notifications, which announce values that have no setter
                // notification of their own.
                OnGetFullData(null, null);
                OnStaticPropertyChanged("GsmMobileStatusString");
                OnStaticPropertyChanged("GsmMobilePLMNFullNameString");

            }
            catch { }
        }
        /// <summary>
        /// On ENCS only the modem state and the device's own IP are read. A short or failed reply
        /// is swallowed and the completion event is skipped.
        /// </summary>
        private static void GetGsmEncs()
        {
            OnStartGetFullData(null, null);

            var vals = conn.SnmpPacketRequest(OidENCS.oidESGsmModemState, OidENCS.oidESGsmMyIP);

            try
            {
                int i = 0;
                GsmInfo.GsmModemState = vals[i++].ToString();
                GsmInfo.GsmMyIP = vals[i++].ToString();

                OnGetFullData(null, null);
            }
            catch { }
        }

        /// <summary>
        /// Reads three ENCS position values, then recomputes IsPosition from them.
        /// </summary>
        public static void GetGPSPosition()
        {
            var vals = conn.SnmpPacketRequest(
                OidENCS.oidESgpsStatusLatitude,
                OidENCS.oidESgpsStatusLongitude,
                OidENCS.oidESgpsStatusAltitude);
            GnssInfo.GpsStatusLatitude = vals[0].ToString();
            GnssInfo.GpsStatusLongitude = vals[1].ToString();
            GnssInfo.GpsStatusAltitude = vals[2].ToString();
            // Recomputed after all three coordinates are set, since it depends on them.
            GnssInfo.IsPosition = GnssInfo.GetIsPosition();
        }

        /// <summary>
        /// Reads position, temperature and two satellite counts from the PMU or ENCS OIDs, chosen
        /// by device type, then a satellite table sized by gpsStatusNumSVsolution. Fewer than six
        /// values stop the read with no event.
        /// </summary>
        private static void GetGPS()
        {
            conn.ResetOidForRequest();

            // The PMU set and the ENCS set are requested in the same order, so the parse below
            // serves both.
            if (CommonInfo.DevId == (int)DeviceID.enipPMU)
            {
                conn.AddOidForRequest(OidPMU.oidESgpsStatusLatitude, "");
                conn.AddOidForRequest(OidPMU.oidESgpsStatusLongitude, "");
                conn.AddOidForRequest(OidPMU.oidESgpsStatusAltitude, "");
                conn.AddOidForRequest(OidPMU.oidESgpsStatusTemperature, "");

                conn.AddOidForRequest(OidPMU.oidESgpsStatusNumSVsolution, "");
                conn.AddOidForRequest(OidPMU.oidESgpsStatusNumTrackSV, "");
            }
            else
            {
                conn.AddOidForRequest(OidENCS.oidESgpsStatusLatitude, "");
                conn.AddOidForRequest(OidENCS.oidESgpsStatusLongitude, "");
                conn.AddOidForRequest(OidENCS.oidESgpsStatusAltitude, "");
                conn.AddOidForRequest(OidENCS.oidESgpsStatusTemperature, "");

                conn.AddOidForRequest(OidENCS.oidESgpsStatusNumSVsolution, "");
                conn.AddOidForRequest(OidENCS.oidESgpsStatusNumTrackSV, "");
            }

            var gps = conn.SnmpPacketRequest();
            // Six values are needed because the six assignments below read them by position.
            if (gps.Length < 6)
            {
                return;
            }
            GnssInfo.GpsStatusLatitude = gps[0].ToString();
            GnssInfo.GpsStatusLongitude = gps[1].ToString();
            GnssInfo.GpsStatusAltitude = gps[2].ToString();
            GnssInfo.IsPosition = GnssInfo.GetIsPosition();
            GnssInfo.GpsStatusTemperatureValue = gps[3].ToString();
            GnssInfo.GpsStatusNumTrackSV = (long)gps[4];
            GnssInfo.gpsStatusNumSVsolution = (long)gps[5];

            // The list is emptied before the satellite request, so a failed request leaves it
            // empty rather than holding old entries.
            dispatcher.Invoke(() => GnssInfo.SatList.Clear());
            conn.ResetOidForRequest();
            int id = 1;
            // Five OIDs per satellite, with the 1-based satellite number as the suffix; three
            // satellites give 15 OIDs.
            for (int i = 1; i <= GnssInfo.gpsStatusNumSVsolution; i++)
            {
                conn.AddOidForRequest(OidENCS.oidESSatteliteidSat, string.Format("{0}", id));
                conn.AddOidForRequest(OidENCS.oidESSatteliteSvPRN, string.Format("{0}", id));
                conn.AddOidForRequest(OidENCS.oidESSatteliteSvSignalLevel, string.Format("{0}", id));
                conn.AddOidForRequest(OidENCS.oidESSatteliteSvType, string.Format("{0}", id));
                conn.AddOidForRequest(OidENCS.oidESSatteliteSvUsed, string.Format("{0}", id));
                id++;
            }
            var sattelite = conn.SnmpPacketRequest();

            // With no satellite reply, both counts show "-", the table is refreshed empty and the
            // read ends.
            if (sattelite.Length == 0)
            {
                GnssInfo.GetSatUsed = "- " + Localization.from + " -";
                OnGetFullData(null, null);
                dispatcher.Invoke(() => OnUpdateSatteliteTable(null, null));
                return;
            }

            // Reset to 0 before the list is rebuilt.
            GnssInfo.UsedSattelites = 0;
            int FieldCount = 5;
            try
            {
                // SatList is filled inside one Invoke on the UI thread. A satellite whose values
                // fail to convert is skipped while the others are still added.
                dispatcher.Invoke(() =>
                {
                    for (int i = 0; i < GnssInfo.gpsStatusNumSVsolution; i++)
                    {
                        try
                        {
                            GnssInfo.SatList.Add(new SatteliteInfo((int)sattelite[i * FieldCount],
                                (int)sattelite[i * FieldCount + 1], sattelite[i * FieldCount + 2].ToString(),
                                sattelite[i * FieldCount + 3].ToString(), sattelite[i * FieldCount + 4].ToString()));
                        }
                        catch { }
                    }
                });
            }
            catch (Exception) { }

            // Formed as the tracked count, the localized word and the solution count.
            GnssInfo.GetSatUsed = GnssInfo.GpsStatusNumTrackSV.ToString() + " " + Localization.from + " " + GnssInfo.gpsStatusNumSVsolution.ToString();

            OnStaticPropertyChanged("GnssInfo");

            dispatcher.Invoke(() => OnUpdateSatteliteTable(null, null));
            OnGetFullData(null, null);
        }

        public static ExportLog exportLog = new ExportLog();

        private static bool _ExpandCommon = false;
        /// <summary>
        /// Expanding or collapsing the common panel reads common data at once on the caller's
        /// thread, then announces the panel state and its time and reserve fields.
        /// </summary>
        public static bool ExpandCommon
        {
            get => _ExpandCommon;
            set
            {
                _ExpandCommon = value;
                // The read runs after the new value is stored, so GetSnmpLocation and
                // GetReserveStatus see the new panel state.
                GetSNMPCommon(value);
                OnStaticPropertyChanged("ExpandCommon");
                OnStaticPropertyChanged("UpOfTime");
                OnStaticPropertyChanged("EncsStateReserv");
            }
        }

        /// <summary>
        /// When collapsed, the header carries the device name after a colon; when expanded, only
        /// the localized word.
        /// </summary>
        public static string CommonExpanderName
        {
            get
            {
                if (!ExpandCommon)
                {
                    return Localization.device + ": " + CommonInfo.FullNameWithoutBiosName;
                }
                return Localization.device;
            }
        }

        public static void GetSnmpLocation(bool expandCommon)
        {
            if (expandCommon)
            {
                var val = conn.SnmpPacketRequest(OidCommon.oidLocation);
                // A bool or int reply is treated as no location and shown blank.
                CommonInfo.Location = val is bool || val is int ? "" : val.ToString();
            }
        }

        /// <summary>
        /// Reads the uptime on every cycle. Location and reserve status are read only while the
        /// common panel is expanded, and synchronization data only while its own panel is expanded.
        /// </summary>
        private static void GetSNMPCommon(bool ExpandSynh)
        {
            // Validater.ValidateObject receives both the reply and the current uptime.
            CommonInfo.UpOfTime = Validater.ValidateObject(conn.SnmpPacketRequest(OidCommon.oidESUpOfTime), CommonInfo.UpOfTime).ToString();
            GetSnmpLocation(ExpandCommon);

            // Reads synchronization data according to the static Base.ExpandSynh.
            GetSynh(Base.ExpandSynh);
            // Reserve status is read only for DeviceID.encs3mEX, and only while ExpandCommon is set.
            if (CommonInfo.DevId.Equals((int)DeviceID.encs3mEX))
            {
                GetReserveStatus();
            }

            // Announced after every read so the header and the date-time display refresh.
            OnStaticPropertyChanged("CommonExpanderName");
            OnStaticPropertyChanged("DATETIMESYNCH");
        }

        /// <summary>
        /// True only for encs3mEX with firmware 1, subversion 9 and setting version 15 or more.
        /// </summary>
        public static bool IsDiagStateEnks
        {
            get
            {
                switch (CommonInfo.DevId)
                {
                    case (int)DeviceID.encs3mEX:
                        if (CommonInfo.Firmware < 1 || CommonInfo.Firmsubver < 9 || CommonInfo.SettingVersion < 15)
                        {
                            return false;
                        }
                        return true;
                }
                return false;
            }
        }

        private static void GetReserveStatus()
        {
            if (ExpandCommon)
            {
                var val = conn.SnmpPacketRequest(new[] { OidENCS.oid_ENCS3mEX_DiagStateEnks });
                // An empty reply keeps the previous reserve status.
                if (val.Length < 1)
                {
                    return;
                }

                CommonInfo.EncsStateReserv = val[0].ToString();
            }
        }

        /// <summary>
        /// Serial number, firmware, BKV synchronization and filter count are set by both
        /// GetDiagnosticPMU and GetDiagnosticECIT. The counters and error fields below are set only
        /// by GetDiagnosticPMU.
        /// </summary>
        private static long diagSerialNumers = 0;
        public static long DiagSerialNumers
        {
            get => diagSerialNumers;
            set
            {
                diagSerialNumers = value;
                OnStaticPropertyChanged("DiagSerialNumers");
            }
        }

        private static string diagFirmware = string.Empty;
        public static string DiagFirmware
        {
            get => diagFirmware;
            set
            {
                diagFirmware = value;
                OnStaticPropertyChanged("DiagFirmware");
            }
        }

        private static long diag6Ccount = 0;
        public static long Diag6Ccount
        {
            get => diag6Ccount;
            set
            {
                diag6Ccount = value;
                OnStaticPropertyChanged("Diag6Ccount");
            }
        }

        private static long diag6Dcount = 0;
        public static long Diag6Dcount
        {
            get => diag6Dcount;
            set
            {
                diag6Dcount = value;
                OnStaticPropertyChanged("Diag6Dcount");
            }
        }

        private static long diag5Ccount = 0;
        public static long Diag5Ccount
        {
            get => diag5Ccount;
            set
            {
                diag5Ccount = value;
                OnStaticPropertyChanged("Diag5Ccount");
            }
        }

        private static long diag5Dcount = 0;
        public static long Diag5Dcount
        {
            get => diag5Dcount;
            set
            {
                diag5Dcount = value;
                OnStaticPropertyChanged("Diag5Dcount");
            }
        }

        private static long diag8FABcount = 0;
        public static long Diag8FABcount
        {
            get => diag8FABcount;
            set
            {
                diag8FABcount = value;
                OnStaticPropertyChanged("Diag8FABcount");
            }
        }

        private static long diag8FACcount = 0;
        public static long Diag8FACcount
        {
            get => diag8FACcount;
            set
            {
                diag8FACcount = value;
                OnStaticPropertyChanged("Diag8FACcount");
            }
        }

        private static long diag6Cerror = 0;
        public static long Diag6Cerror
        {
            get => diag6Cerror;
            set
            {
                diag6Cerror = value;
                OnStaticPropertyChanged("Diag6Cerror");
            }
        }

        private static long diag6Derror = 0;
        public static long Diag6Derror
        {
            get => diag6Derror;
            set
            {
                diag6Derror = value;
                OnStaticPropertyChanged("Diag6Derror");
            }
        }

        private static long diag5Cerror = 0;
        public static long Diag5Cerror
        {
            get => diag5Cerror;
            set
            {
                diag5Cerror = value;
                OnStaticPropertyChanged("Diag5Cerror");
            }
        }

        private static long diag5Derror = 0;
        public static long Diag5Derror
        {
            get => diag5Derror;
            set
            {
                diag5Derror = value;
                OnStaticPropertyChanged("Diag5Derror");
            }
        }

        private static long diag8FABerror = 0;
        public static long Diag8FABerror
        {
            get => diag8FABerror;
            set
            {
                diag8FABerror = value;
                OnStaticPropertyChanged("Diag8FABerror");
            }
        }

        private static long diag8FACerror = 0;
        public static long Diag8FACerror
        {
            get => diag8FACerror;
            set
            {
                diag8FACerror = value;
                OnStaticPropertyChanged("Diag8FACerror");
            }
        }

        private static string diagBKVsynh = string.Empty;
        public static string DiagBKVsynh
        {
            get => diagBKVsynh;
            set
            {
                diagBKVsynh = value;
                OnStaticPropertyChanged("DiagBKVsynh");
            }
        }

        private static int diagFiltrNumber = 0;
        public static int DiagFiltrNumber
        {
            get => diagFiltrNumber;
            set
            {
                diagFiltrNumber = value;
                OnStaticPropertyChanged("DiagFiltrNumber");
            }
        }

        /// <summary>
        /// Filled by GetFilterTable, which resizes it on the UI thread and then updates the rows in
        /// place.
        /// </summary>
        private static ObservableCollection<PMUFilter> _PMUFilterTable = new ObservableCollection<PMUFilter>();
        public static ObservableCollection<PMUFilter> PMUFilterTable
        {
            get => _PMUFilterTable;
            set
            {
                _PMUFilterTable = value;
                OnStaticPropertyChanged("PMUFilterTable");
            }
        }
        /// <summary>
        /// Filled by GetMeasTable in the same way as the filter table.
        /// </summary>
        private static ObservableCollection<PMUMeasurment> _PMUMeasTable = new ObservableCollection<PMUMeasurment>();
        public static ObservableCollection<PMUMeasurment> PMUMeasTable
        {
            get => _PMUMeasTable;
            set
            {
                _PMUMeasTable = value;
                OnStaticPropertyChanged("PMUMeasTable");
            }
        }
        /// <summary>
        /// Six separate single-OID requests; each reply is turned into text or unboxed as long.
        /// </summary>
        private static void GetGPS_PMU()
        {
            GnssInfo.GpsStatusLatitude = conn.SnmpPacketRequest(OidPMU.oidESgpsStatusLatitude).ToString();
            GnssInfo.GpsStatusLongitude = conn.SnmpPacketRequest(OidPMU.oidESgpsStatusLongitude).ToString();
            GnssInfo.GpsStatusAltitude = conn.SnmpPacketRequest(OidPMU.oidESgpsStatusAltitude).ToString();
            GnssInfo.GpsStatusTemperatureValue = conn.SnmpPacketRequest(OidPMU.oidESgpsStatusTemperature).ToString();
            GnssInfo.gpsStatusNumSVsolution = (long)conn.SnmpPacketRequest(OidPMU.oidESgpsStatusNumSVsolution);
            GnssInfo.GpsStatusNumTrackSV = (long)conn.SnmpPacketRequest(OidPMU.oidESgpsStatusNumTrackSV);
            OnStaticPropertyChanged("GnssInfo");
        }

        /// <summary>
        /// Reads sixteen PMU diagnostic values. Any other count changes nothing and raises no
        /// event. The counters and errors are unboxed as long.
        /// </summary>
        private static void GetDiagnosticPMU()
        {
            var res = conn.SnmpPacketRequest(
                OidPMU.oiddiagSerialNumers,
                OidPMU.oiddiagFirmware,

                OidPMU.oiddiag6Ccount,
                OidPMU.oiddiag6Dcount,

                OidPMU.oiddiag5Ccount,
                OidPMU.oiddiag5Dcount,

                OidPMU.oiddiag8FABcount,
                OidPMU.oiddiag8FACcount,

                OidPMU.oiddiag6Cerror,
                OidPMU.oiddiag6Derror,

                OidPMU.oiddiag5Cerror,
                OidPMU.oiddiag5Derror,

                OidPMU.oiddiag8FABerror,
                OidPMU.oiddiag8FACerror,

                OidPMU.oiddiagBKVsynh,
                OidPMU.oiddiagFiltrNumber
                );
            // Must equal the sixteen OIDs requested above.
            if (res.Length != 16)
            {
                return;
            }
            int i = 0;
            DiagSerialNumers = (long)res[i++];
            DiagFirmware = res[i++].ToString();

            Diag6Ccount = (long)res[i++];
            Diag6Dcount = (long)res[i++];

            Diag5Ccount = (long)res[i++];
            Diag5Dcount = (long)res[i++];

            Diag8FABcount = (long)res[i++];
            Diag8FACcount = (long)res[i++];

            Diag6Cerror = (long)res[i++];
            Diag6Derror = (long)res[i++];

            Diag5Cerror = (long)res[i++];
            Diag5Derror = (long)res[i++];

            Diag8FABerror = (long)res[i++];
            Diag8FACerror = (long)res[i++];

            DiagBKVsynh = res[i++].ToString();
            DiagFiltrNumber = (int)res[i++];

            OnGetFullData(null, null);
        }

        /// <summary>
        /// The filter count comes from a single request and is unboxed as int. The table is emptied
        /// only when its size differs, then grown by one blank row per loop step until it matches.
        /// With 5 rows and a count of 3, it is cleared and 3 rows are added; an equal count keeps
        /// the rows.
        /// </summary>
        private static void GetFilterTable()
        {
            // Stored through DiagFiltrNumber, so the count shown in the diagnostics updates here
            // too.
            DiagFiltrNumber = (int)conn.SnmpPacketRequest(OidPMU.oiddiagFiltrNumber);
            conn.ResetOidForRequest();
            if (PMUFilterTable.Count != DiagFiltrNumber)
            {
                dispatcher.Invoke(() => PMUFilterTable.Clear());
            }
            for (int i = 1; i <= DiagFiltrNumber; i++)
            {
                conn.AddOidForRequest(OidPMU.oiddiagFiltrIndex, string.Format("{0}", i));
                conn.AddOidForRequest(OidPMU.oiddiagFiltrDescr, string.Format("{0}", i));
                conn.AddOidForRequest(OidPMU.oiddiagErrorFiltr, string.Format("{0}", i));

                // Checked on each step, so rows are added only until the table reaches the count.
                if (PMUFilterTable.Count != DiagFiltrNumber)
                {
                    dispatcher.Invoke(() => PMUFilterTable.Add(new PMUFilter()));
                }
            }

            var val = conn.SnmpPacketRequest();

            // Three values are needed for each filter; on a mismatch the blank rows stay.
            if (val.Length != DiagFiltrNumber * 3)
            {
                return;
            }
            for (int i = 0; i < DiagFiltrNumber; i++)
            {
                PMUFilterTable[i].FilterIndex = (int)val[i * 3];
                PMUFilterTable[i].FilterDescription = val[i * 3 + 1].ToString();
                PMUFilterTable[i].ErrorFilter = (long)val[i * 3 + 2];
            }
            OnGetFullData(null, null);
        }
        /// <summary>
        /// Resizes the table the same way as the filter table, with four columns per measurement.
        /// The count is unboxed as int.
        /// </summary>
        private static void GetMeasTable()
        {
            var count = conn.SnmpPacketRequest(OidPMU.oidMeasNumAllTI);
            conn.ResetOidForRequest();
            if (PMUMeasTable.Count != (int)count)
            {
                dispatcher.Invoke(() => PMUMeasTable.Clear());
            }
            for (int i = 1; i <= (int)count; i++)
            {
                conn.AddOidForRequest(OidPMU.oidMeastiIndex, string.Format("{0}", i));
                conn.AddOidForRequest(OidPMU.oidMeastiParameter, string.Format("{0}", i));
                conn.AddOidForRequest(OidPMU.oidMeastiTime, string.Format("{0}", i));
                conn.AddOidForRequest(OidPMU.oidMeasDescr, string.Format("{0}", i));

                if (PMUMeasTable.Count != (int)count)
                {
                    dispatcher.Invoke(() => PMUMeasTable.Add(new PMUMeasurment()));
                }
            }

            var val = conn.SnmpPacketRequest();

            // Four values are needed for each measurement; otherwise the rows keep their previous
            // or blank values.
            if (val.Length != (int)count * 4)
            {
                return;
            }

            for (int i = 0; i < (int)count; i++)
            {
                PMUMeasTable[i].ID = (int)val[i * 4];
                PMUMeasTable[i].Parameter = val[i * 4 + 1].ToString();
                PMUMeasTable[i].Time = val[i * 4 + 2].ToString();
                PMUMeasTable[i].Description = val[i * 4 + 3].ToString();
            }
            OnGetFullData(null, null);
        }

        private void GetDiscreteEnip(bool enip)
        {
        }

        public bool FlagStarting = true;

        /// <summary>
        /// Instance property, announced through the inherited OnPropertyChanged instead of the
        /// static event.
        /// </summary>
        private EnipSNMP _enip = new EnipSNMP();

        public EnipSNMP Enip
        {
            get => _enip;
            set
            {
                _enip = value;
                OnPropertyChanged("Enip");
            }
        }

        /// <summary>
        /// Reads three BKV synchronization values. A null reply or a wrong count keeps the previous
        /// values.
        /// </summary>
        private static void SynhEncsBkv()
        {
            var val = conn.SnmpPacketRequest(OidENCS.oid_ENCS2_DebugSnmpSecondUTCsec,
                OidENCS.oidESgpsBkvSyncStatus,
                OidENCS.oidESgpsGetTimeFromSV);

            if (val == null || val.Length != 3)
            {
                return;
            }

            EncsBkv.DebugSnmpSecondUTCsec = val[0].ToString();
            GnssInfo.GpsBkvSyncStatus = val[1].ToString();
            GnssInfo.GpsGetTimeFromSV = val[2].ToString();
        }

        /// <summary>
        /// Reads the GPS synchronization state from a single request, then the 103 and NTP states.
        /// </summary>
        private static void SynchEnch_hw4()
        {
            SynhronizationInfo.DiagGPSsynch = conn.SnmpPacketRequest(OidENCS.oidESdiagGPSSynch).ToString();
            SynhOther();
        }

        /// <summary>
        /// Reads the BKV values first, then 103 and NTP, and then the GPS state through Validater
        /// together with its current value.
        /// </summary>
        private static void SynchEncm()
        {
            SynhEncsBkv();
            SynhOther();
            SynhronizationInfo.DiagGPSsynch = Validater.ValidateObject(conn.SnmpPacketRequest(OidENCS.oidESdiagGPSSynch), SynhronizationInfo.DiagGPSsynch).ToString();
        }

        /// <summary>
        /// Reads the 103 and NTP synchronization states; fewer than two values keep the previous
        /// ones.
        /// </summary>
        private static void SynhOther()
        {
            var val = conn.SnmpPacketRequest(OidENCS.oidESdiag103Synch, OidENCS.oidESdiagNTPSynch);
            if (val.Length < 2)
            {
                return;
            }

            SynhronizationInfo.Diag103Synch = val[0].ToString();
            SynhronizationInfo.DiagNTPSynch = val[1].ToString();
        }

        /// <summary>
        /// Does nothing unless the synchronization panel is expanded. encs3m, encs3mEX and encsBkv
        /// also read the device time, encm3 does not, and other devices read nothing.
        /// </summary>
        public static void GetSynh(bool ExpandSynh)
        {
            if (ExpandSynh)
            {
                switch (CommonInfo.DevId)
                {
                    case (int)DeviceID.encs3m:
                        SynchEnch_hw4();
                        GetTime();
                        break;

                    case (int)DeviceID.encm3:
                        SynchEncm();
                        break;

                    case (int)DeviceID.encs3mEX:
                        SynhOther();
                        GetTime();
                        break;
                    case (int)DeviceID.encsBkv:
                        SynhEncsBkv();
                        GetTime();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the UTC and local time strings; fewer than two values keep the previous ones.
        /// </summary>
        public static void GetTime()
        {
            var val = conn.SnmpPacketRequest(OidENCS.oidGetTimeDiagUTCtimeString, OidENCS.oidGetTimeDiagLOCALtimeString);
            if (val.Length < 2)
            {
                return;
            }
            SynhronizationInfo.DiagUTCtimeString = val[0].ToString();
            SynhronizationInfo.DiagLocalTimeString = val[1].ToString();
        }

        /// <summary>
        /// Threshold in seconds above which a tab's progress bar is shown.
        /// </summary>
        private static double RequestSecond = 0.2;

        /// <summary>
        /// One refresh on the worker thread: common data, memory when supported and the common
        /// panel is open, then the reader for the current tab. Unknown tab names fall back to the
        /// interface reader. Any exception ends the cycle silently.
        /// </summary>
        public static void SetInfoCycle()
        {
            if (conn == null)
            {
                return;
            }

            try
            {
                GetSNMPCommon(ExpandSynh);

                // Memory and cycle times are read only while the common panel is expanded.
                if (IsSupportStatusMemory && ExpandCommon)
                {
                    GetStatusMemory();
                    GetTimeCycle();
                }

                // Without a device name no tab data is read.
                if (CommonInfo.Name == null)
                {
                    return;
                }

                // CurrentTab belongs to the UI thread, so its name is read through the dispatcher.
                string tabName = dispatcher.Invoke(() => CurrentTab?.Name);

                if (tabName == null)
                {
                    // Without a current tab, the name is the tbNames literal at position
                    // CurrentTabIndex in the order reflection returns the fields. An index past
                    // the end throws into the catch.
                    tabName = (from fi in typeof(tbNames).GetFields() where fi.IsLiteral select fi.Name).ToArray()[CurrentTabIndex];
                }

                switch (tabName)
                {
                    case tbNames.iftab:
                        GetInterfaces();
                        break;

                    case tbNames.chnltab:
                        GetChannels();
                        break;

                    case tbNames.gsmencm:
                        GetGSM();
                        break;

                    case tbNames.gsmencs:
                        GetGsmEncs();
                        break;

                    case tbNames.enmutab:
                        GetEnmu();
                        break;

                    case tbNames.gpstab:
                        GetGPS();
                        break;

                    case tbNames.tcptabletab:
                        GetTcpSocketsTable();
                        break;

                    case tbNames.diagpmu:
                        GetDiagnostic();
                        break;

                    case tbNames.filterpmu:
                        GetFilterTable();
                        break;

                    case tbNames.meas:
                        GetMeasTable();
                        break;

                    case tbNames.diagencsbkv:
                        GetEncs2Diag();
                        break;

                    case tbNames.ptpgnss:
                        GetPPSdiag();
                        break;

                    case tbNames.quarz:
                        GetPPSQuarzDiag();
                        break;

                    case tbNames.rstp:
                        GetRstpDiag();
                        break;

                    case tbNames.tcoprosa:
                        GetTcOprosa();
                        break;

                    case tbNames.tctable:
                        GetTcTable();
                        break;

                    case tbNames.titable:
                        GetTiTable();
                        break;

                    case tbNames.ecittctable:
                        GetEcitTcTable();
                        break;

                    case tbNames.ecitstattable:
                        GetEcitStatTable();
                        break;

                    case tbNames.ecitstatmeastable:
                        GetEcitStatMeasTable();
                        break;

                    // Tabs without their own reader, and a null name, fall through to the
                    // interface reader.
                    default:
                        GetInterfaces();
                        break;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// ECIT devices use the ECIT diagnostic set and every other device the PMU set.
        /// </summary>
        private static void GetDiagnostic()
        {
            if (CommonInfo.DevId == (int)DeviceID.ecit) GetDiagnosticECIT();
            else GetDiagnosticPMU();
        }


        /// <summary>
        /// Full read: opens the synchronization panel and reads memory whether or not the common
        /// panel is open. Each visible tab in ExportInformation.AllTabsItems is then read in list
        /// order, and the ENMU tab gets every table. An exception stops the remaining tabs
        /// silently.
        /// </summary>
        public static void GetAllInformation()
        {
            if (conn == null)
            {
                return;
            }

            try
            {
                // Setting this makes GetSNMPCommon read synchronization data, and the panel stays
                // expanded afterwards.
                ExpandSynh = true;//установить расширение информации о синхронизации

                GetSNMPCommon(true);

                // Unlike SetInfoCycle, the common panel state is not checked here.
                if (IsSupportStatusMemory)
                {
                    GetStatusMemory();
                    GetTimeCycle();
                }

                if (CommonInfo.Name == null)
                {
                    return;
                }

                foreach (TabItem tbItem in ExportInformation.AllTabsItems)
                {
                    // Hidden tabs are skipped, so only tabs the view shows for this device are
                    // read.
                    if (tbItem.Visibility == Visibility.Visible)
                    {
                        switch (tbItem.Name)
                        {
                            case tbNames.iftab:
                                GetInterfaces();
                                break;

                            case tbNames.chnltab:
                                GetChannels();
                                break;

                            case tbNames.gsmencm:
                                GetGSM();
                                break;

                            case tbNames.gsmencs:
                                GetGsmEncs();
                                break;

                            case tbNames.gpstab:
                                GetGPS();
                                break;

                            // The ENMU tab reads all its tables here instead of only the selected
                            // sub-tab.
                            case tbNames.enmutab:
                                GetEnmuAllInformation();
                                break;

                            case tbNames.tcptabletab:
                                GetTcpSocketsTable();
                                break;

                            case tbNames.diagpmu:
                                GetDiagnostic();
                                break;

                            case tbNames.filterpmu:
                                GetFilterTable();
                                break;

                            case tbNames.meas:
                                GetMeasTable();
                                break;

                            case tbNames.diagencsbkv:
                                GetEncs2Diag();
                                break;

                            case tbNames.ptpgnss:
                                GetPPSdiag();
                                break;

                            case tbNames.quarz:
                                GetPPSQuarzDiag();
                                break;

                            case tbNames.rstp:
                                GetRstpDiag();
                                break;

                            case tbNames.tcoprosa:
                                GetTcOprosa();
                                break;

                            case tbNames.tctable:
                                GetTcTable();
                                break;

                            case tbNames.titable:
                                GetTiTable();
                                break;

                            case tbNames.ecittctable:
                                GetEcitTcTable();
                                break;

                            case tbNames.ecitstattable:
                                GetEcitStatTable();
                                break;

                            case tbNames.ecitstatmeastable:
                                GetEcitStatMeasTable();
                                break;

                            default:
                                GetInterfaces();
                                break;
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Leaves the PLMN list and the configuration as they are; only the two-argument
        /// constructor sets them.
        /// </summary>
        public Base()
        {
        }

        /// <summary>
        /// Sets the static PLMN list and configuration that all instances share. It must run before
        /// Init, which reads Timeout.
        /// </summary>
        public Base(PLMNList plmn, Configuration setting)
        {
            _PLMNList = plmn;
            _setting = setting;
        }

        /// <summary>
        /// Connects the class to a device: stores the connection and dispatcher, creates fresh
        /// collections, clears the TI and TC tables and reads the device name. A bool reply returns
        /// its negation, so false gives true; a null reply gives true. A name is announced and
        /// gives false.
        /// </summary>
        public bool Init(Connection _conn, Dispatcher disp)
        {
            conn = _conn;
            // The timeout comes from the configuration, so it applies to every request made
            // through this connection.
            conn.timeoutRecieve = Timeout;
            dispatcher = disp;
            // SatList is a plain list; the bound collections are assigned through their properties
            // so their bindings are notified.
            GnssInfo.SatList = new List<SatteliteInfo>();
            Channels = new ObservableCollection<Channel>();
            Interfaces = new ObservableCollection<Interface>();
            TcpSockets = new ObservableCollection<TcpSocket>();
            EnmuADevice.ptpStasticTable = new ObservableCollection<PtpStasticTable>();

            ClearTable();

            // Announced before the name request so the view shows that a read is running.
            OnStartGetFullData(Localization.getConnectedDeviceInfo + "...", new EventArgs());

            // Stored before it is checked, so a bool or null reply remains in
            // CommonInfo.FullNameDevice.
            CommonInfo.FullNameDevice = conn.SnmpPacketRequest(OidCommon.oidCommonName);
            if (CommonInfo.FullNameDevice is bool)//если ответ - FALSE, то tcp соединение отвалилось
            {
                return !(bool)CommonInfo.FullNameDevice;
            }
            //интерфейс где находится ИП отвалился
            if (CommonInfo.FullNameDevice == null)
            {
                return true;
            }
            OnStartGetFullData($"{Localization.getConnectedDeviceInfo}: {CommonInfo.FullNameDevice}", null);

            OnGetFullData(null, null);
            return false;
        }

        /// <summary>
        /// Empties the TI, TC polling and TC tables through the dispatcher, because Init does not
        /// recreate them.
        /// </summary>
        private void ClearTable()
        {
            dispatcher.Invoke(() => TiValueTable.Clear());
            dispatcher.Invoke(() => TcOprosaTable.Clear());
            dispatcher.Invoke(() => TcValueTable.Clear());
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this); GC.Collect(); GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Aborts the running worker, if there is one, and starts a new one that runs one
        /// SetInfoCycle for the new tab.
        /// </summary>
        private static void CurrentTabChange()
        {
            if (MainThread != null)
            {
                MainThread.Abort();
            }
            MainThread = new Thread(() => SetInfoCycle());
            MainThread.Start();
        }

        /// <summary>
        /// Hides all bars, then shows the current tab's bar only if the last request took more than
        /// 0.2 s. 0.35 s on the interfaces tab shows its bar; 0.1 s shows none. Only the
        /// interfaces, channels and TCP socket tabs have bars.
        /// </summary>
        public static void SetVisibilityProgressBarTabItem()
        {
            ResetVisibilityProgressBarTabItem();
            // A strict comparison, so exactly 0.2 s shows no bar.
            if (RequestTimeSecond > RequestSecond)
            {
                switch (CurrentTab?.Name)
                {
                    case tbNames.iftab: IfTabProgressBarVisibility = true; return;
                    case tbNames.chnltab: ChannelTabProgressBarVisibility = true; return;
                    case tbNames.tcptabletab: TcpTableTabProgressBarVisibility = true; return;
                    default: return;
                }
            }

        }

        /// <summary>
        /// Turns all three bars off. ProgressValue calls it when the maximum is reached, and the
        /// show method calls it first.
        /// </summary>
        private static void ResetVisibilityProgressBarTabItem()
        {
            IfTabProgressBarVisibility = false;
            ChannelTabProgressBarVisibility = false;
            TcpTableTabProgressBarVisibility = false;
        }
    }
}
