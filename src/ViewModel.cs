/*
 * Serves as the WPF binding source for an SNMP device diagnostics window. Init reads host and port
 * from HostText and builds a Connection and a Base device for them. It subscribes to the Base and
 * Connection events, then switches tab and panel flags according to CommonInfo.DevId. Polling is
 * started and stopped by Pool. While it runs, a background thread calls RefreshDevice in a loop:
 * each pass reads SNMP data, appends the enabled CSV logs, raises OnPool and OnFinishGetFullData,
 * and sleeps for whatever is left of Delay. Graph points for GSM status, PPS and quartz values go
 * into observable collections through the captured dispatcher. Export and import methods write CSV
 * files to, and read them from, the PPSCSV, PPSCSV_QUARZ and Log folders under the working
 * directory.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Windows.Controls;
using System.Diagnostics;
using System.Threading;
using System.Windows.Input;
using System.Threading.Tasks;
using SNMPDiagWPF.Properties;
using Localization = SNMPDiagWPF.Properties.Localization;
using System.Windows.Media.Imaging;

namespace SNMPDiagWPF
{
    /// <summary>
    /// Windows it opens, such as the reset and connection dialogs, get this object as their
    /// DataContext. Almost every property setter raises OnPropertyChanged so that bound controls
    /// refresh.
    /// </summary>
    public class ViewModel : NotifyPropertyChanged
    {
        /// <summary>
        /// The connection to the current host. Each Init replaces it, and AssignEvents subscribes
        /// to its events right after it is created.
        /// </summary>
        Connection conn;
        /// <summary>
        /// Built from config in ReadSettings.
        /// </summary>
        MainSetting mainsetting;
        /// <summary>
        /// Start time of the current poll cycle. The loop uses it to measure TimePoolDelay, which
        /// includes the sleep.
        /// </summary>
        private DateTime cycleStart;
        /// <summary>
        /// Holds the intermediate delay sum inside the poll loop in Update.
        /// </summary>
        private int dly;
        /// <summary>
        /// The thread running the current poll loop. The loop keeps going only while this field
        /// still refers to it, so assigning a new thread or null ends the old loop at its next
        /// check.
        /// </summary>
        Thread poolThread;
        /// <summary>
        /// Thread started by RefreshDeviceClick for a single refresh.
        /// </summary>
        private Thread updateThread;

        /// <summary>
        /// True while polling is active. Pool toggles it, and StartGetFullData shows no progress
        /// indicator while it is true.
        /// </summary>
        private bool RunStatus;
        /// <summary>
        /// Written as a side effect of every read of IP. Zero means the host text has no port, and
        /// Init then uses 161.
        /// </summary>
        private int Port;

        /// <summary>
        /// Dispatcher of the thread that ran the constructor. Every change to a bound collection
        /// made from a worker goes through it.
        /// </summary>
        private readonly Dispatcher dispather;
        /// <summary>
        /// Static event raised when a refresh finishes. FinishGetFullData handles it and sets
        /// IsReadyReceive again, which lets the next refresh click start.
        /// </summary>
        public static event EventMethod OnFinishGetFullData;

        private bool _expand;
        private string errorString;
        private string _hostText;
        private string _connectedDeviceName;

        public ViewModel() : this(new Base(new PLMNList(), new Configuration())) { }

        /// <summary>
        /// The dispatcher is captured before anything else, because commands and handlers later
        /// marshal through it. Construct the view model on the UI thread so that this dispatcher is
        /// the UI one.
        /// </summary>
        public ViewModel(Base devices)
        {
            dispather = Dispatcher.CurrentDispatcher;

            // AsyncCommand targets take a Dispatcher argument. Command targets take none or are
            // wrapped in lambdas.
            RefreshCommand = new AsyncCommand(RefreshDeviceClick);

            InitCommand = new Command(() => InitDevice());

            poolingDevice = new AsyncCommand(PoolingDevice);

            suggestDevice = new AsyncCommand(Suggest);

            ResetCommandWithPass = new Command(ResetDevicePass);

            ResetGraphDataCommand = new Command(() => { ResetGraphData(); });

            ResetGraphViewCommand = new Command(() => { ResetGraphView(); });

            MainSettingView = new Command(() => MainSettingViewShow());

            ExportCSVCommand = new AsyncCommand(ExportPpsCsvCommand);

            OpenLogPathCommand = new AsyncCommand(OpenLogExplorer);

            OpenCSVQuarzCommand = new AsyncCommand(ImportCSV_Quarz);

            OpenCSVPpsCommand = new AsyncCommand(ImportCSV_PPS);

            ExportTableCSVCommand = new Command(() => ExportTCPTableCSV());

            ExportGsmCSVCommand = new Command(() => ExportGsmCSV());

            ChangeColorCommand = new Command(() => { ChangeColor(); });

            PtpLimitShowTableCommand = new Command(PtpLimitShowTable);

            ResetLogWindowCommand = new Command(ResetLogWindow);

            AddFavoriteDeviceCommand = new Command(AddFavoriteDevice);

            CopyIpAddressCommand = new Command(CopyIpAddress);

            ReadAllAndExportToFileCommand = new Command(ReadAllAndExportToFile);

            CopyCoordinatesCommand = new AsyncCommand(CopyCoordinates);

            // Replaces the config created at field initialisation with the saved settings. Delay
            // and TimeOut read from that object, so this must run before any binding reads them.
            ReadSettings();
            // Creates the 32 slots that ResetGraphData and AddStatusTimeChange later assign by
            // index. Those methods fail on an index that does not exist yet.
            CreateGSMStatusCountSlots();
            OnPropertyChanged("DevTypeList");
        }

        /// <summary>
        /// Copies "latitude longitude", separated by one space, only when both values are set. The
        /// clipboard call is made through the dispatcher because WPF clipboard access needs an STA
        /// thread.
        /// </summary>
        private void CopyCoordinates(Dispatcher dispatcher)
        {
            if (GnssInfo.GpsStatusLongitude != null && GnssInfo.GpsStatusLatitude != null)
            {
                dispatcher.Invoke(() =>
                {
                    Clipboard.SetText(GnssInfo.GpsStatusLatitude + " " + GnssInfo.GpsStatusLongitude);
                });
            }
        }

        /// <summary>
        /// Reads every parameter from the device first, so the export that follows writes values
        /// that are up to date.
        /// </summary>
        private void ReadAllAndExportToFile()
        {
            Base.GetAllInformation();
            ExportInformation.ExportAllParam(this);
        }

        /// <summary>
        /// When the object is finalized, it saves config, including the Delay and TimeOut values
        /// that the bound properties write through to it.
        /// </summary>
        ~ViewModel()
        {
            var conf = new SettingSaveLoad(config);
            conf.Save();
        }

        private void CopyIpAddress()
        {
            // Nothing is copied while no GSM address is known.
            if (GsmInfo.GsmMyIP != null)
            {
                Clipboard.SetText(GsmInfo.GsmMyIP);
            }
        }

        private void AddFavoriteDevice()
        {
            // HostText is added as it stands. Duplicates and empty text are not filtered out.
            FavoriteDeviceList.Add(HostText);
        }

        private void ResetLogWindow()
        {
            // Clears the slowest-response record both on the connection and in the displayed
            // maximum. Before the first Init there is no connection, and nothing happens.
            if (conn != null)
            {
                conn.ReceiveTimeMax = 0;
                conn.ReceiveTimeMaxOid = "";
                OidValueMaximum = "";
                OidTimeMaximum = 0;
            }

        }

        private void PtpLimitShowTable()
        {
            // Opens a modeless 200×200 window showing the PTP limit list.
            var window = new PtpLimitShowTableWindow(EncsBkv.GpsPtpLimitList) { Width = 200, Height = 200 };
            window.Show();
        }

        private void ChangeColor()
        {
            // Recolours the first series of the quartz plot, so that plot needs at least one
            // series.
            QuarzPlot.Series[0].Color = System.Windows.Media.Colors.Blue;
        }

        public void InitTask()
        {
            Expand = false;
            if (IP != null && !IP.Equals(IPAddress.Any))
            {
                Init();
            }
        }

        /// <summary>
        /// Sets up a device connection from scratch: it builds the connection, creates the device,
        /// wires events, initialises, sets tab visibility, and takes the first SNMP reading. Every
        /// earlier graph and view state is replaced.
        /// </summary>
        public void Init()
        {
            MemoryControl = false;
            // The GSM graph collection is bound to the UI, so it is cleared on the dispatcher.
            dispather.Invoke(() => StatusGraphs.Clear());

            if (IP == null) return;

            if (Port == 0)
                conn = new Connection(IP, Base.Community, 161, 0);
            else
                conn = new Connection(IP, Base.Community, Port, 0);

            // The new Base uses the current config. FlagStarting is set before Init.
            device = new Base(new PLMNList(), config);
            device.FlagStarting = true;
            // Must come after conn is created, because the connection's own events are subscribed
            // here.
            AssignEvents();

            // A true result from device.Init stops setup at this point. Polling is marked off, and
            // the host field is editable again.
            if (device.Init(conn, dispather) || device == null)
            {
                RunStatus = false;
                HostChangeEnabled = true;
                return;
            }

            // Status memory support is known only after device.Init, so the flag is set here and
            // not earlier.
            MemoryControl = Base.IsSupportStatusMemory;
            // Sets the tab and panel flags for CommonInfo.DevId. The per-device methods also set
            // Base.CurrentTabIndex, which ResetGraphData uses to decide what to clear.
            infoTabVisibility();
            if (MemoryControl)
            {
                Base.GetStatusMemory();
            }
            Base.GetTimeCycle();
            Base.GetSynh(true);

            // The view is cleared when the device type was not identified (DevId 0), unless the
            // full name contains ENIP or ENMV. For example, DevId 0 with a name without either
            // marker leads to ResetView.
            if (!CommonInfo.FullName.Contains("ENIP") && !CommonInfo.FullName.Contains("ENMV") && CommonInfo.DevId == 0)
            {
                ResetView();
            }

            // Runs on the UI thread because it replaces or clears collections bound to plots. It
            // also creates StatusTimerLog before GetSNMPData can add a GSM graph point.
            dispather.Invoke(() => ResetGraphData());
            // First reading after connecting. It also draws the GSM graph when that tab is
            // current.
            GetSNMPData();
        }

        /// <summary>
        /// The Base events are static, so they reach this view model whichever Base instance raises
        /// them. Init runs again for each device, so the static handlers are removed before they
        /// are added; conn is new each time.
        /// </summary>
        private void AssignEvents()
        {
            Base.OnGetFullData -= GetFullData;
            Base.OnGetFullData += GetFullData;
            Base.OnStartGetFullData -= StartGetFullData;
            Base.OnStartGetFullData += StartGetFullData;
            conn.OnError += OnError;
            conn.OnGetData += GetData;
            conn.OnReceiveData += ReceiveData;
            Base.OnGraphData -= PaintGraph;
            Base.OnGraphData += PaintGraph;
            OnFinishGetFullData -= FinishGetFullData;
            OnFinishGetFullData += FinishGetFullData;
        }

        /// <summary>
        /// The exception itself arrives as sender; the CSV export and import methods call it the
        /// same way. The message becomes ErrorString, and both progress indicators are hidden.
        /// </summary>
        private void OnError(Object sender, EventArgs e)
        {
            if (sender != null)
            {
                ErrorString = ((Exception)sender).Message;
            }
            ProgressVisibility = false;
            ProgressStatusTextVisibility = false;
        }

        /// <summary>
        /// Reopens the guard that RefreshDeviceClick checks before it starts another refresh.
        /// </summary>
        private void FinishGetFullData(Object sender, EventArgs e)
        {
            IsReadyReceive = true;
        }

        /// <summary>
        /// Merges one OID response into Statuses, keyed on the full OID string. A new OID is
        /// appended. For a known OID, the new object takes on the stored Time and ResponseCount
        /// added to its own and then replaces the entry. Any exception is swallowed, and the entry
        /// stays as it was.
        /// </summary>
        private void ReceiveData(Object sender, EventArgs e)
        {
            Status status = (Status)sender;
            try
            {
                // Count() < 1 means no entry with this OID string exists yet.
                if (Statuses.Where(x => x.OidStruct.FullOidString.Equals(status.OidStruct.FullOidString)).Count() < 1)
                {
                    dispather.Invoke(() => Statuses.Add(status));
                }
                else
                {
                    Status existing = Statuses.First(x => x.OidStruct.FullOidString.Equals(status.OidStruct.FullOidString));
                    int index = Statuses.IndexOf(existing);
                    // Totals are accumulated on the incoming object, which then replaces the
                    // stored one. For example, stored Time 10 plus incoming 5 makes the new
                    // entry's Time 15.
                    status.Time += Statuses[index].Time;
                    status.ResponseCount += Statuses[index].ResponseCount;

                    // MaxTime is compared against the accumulated Time. With stored MaxTime 10 and
                    // a new total of 15, MaxTime becomes 15. With a total of 8 it stays 10.
                    double maxTime = Statuses[index].MaxTime;
                    if (status.Time > maxTime)
                    {
                        Statuses[index].MaxTime = status.Time;
                        maxTime = status.Time;
                    }
                    status.MaxTime = maxTime;

                    // The replacement goes through the dispatcher because Statuses is bound to the
                    // UI. Its setter raises no notification, so the change is announced
                    // explicitly.
                    dispather.Invoke(() => { Statuses[index] = status; });
                    OnPropertyChanged(nameof(Statuses));
                }
                // Set from this latest response, whatever its time.
                OidValueMaximum = status.Descrtption;
                OidTimeMaximum = status.MaxTime;
                // RefreshDevice zeroes every Time at the start of each refresh, so this sum covers
                // the current refresh cycle.
                TimeSum = Statuses.Sum(x => x.Time);
            }
            catch { }
        }

        private void GetData(Object sender, EventArgs e)
        {
            // Any data received clears the error text, and the ErrorString setter then hides the
            // error indicator.
            ErrorString = string.Empty;
        }

        /// <summary>
        /// Shows the progress bar only when polling is off. Callers pass the status text as sender.
        /// It becomes ConnectedDeviceName, and the status text is shown only when a sender is
        /// given.
        /// </summary>
        private void StartGetFullData(Object sender, EventArgs e)
        {
            if (!RunStatus)
            {
                if (sender != null)
                {
                    ConnectedDeviceName = sender.ToString();
                    ProgressStatusTextVisibility = true;
                    ProgressVisibility = true;
                }
                ProgressVisibility = true;
                Base.SetVisibilityProgressBarTabItem();
                OnPropertyChanged(nameof(ProgressVisibility));
            }
        }

        /// <summary>
        /// Hides both progress indicators when the full data read completes.
        /// </summary>
        private void GetFullData(Object sender, EventArgs e)
        {
            ProgressVisibility = false;
            ProgressStatusTextVisibility = false;
        }

        /// <summary>
        /// The Base instance for the current host. Init replaces it, and ResetView sets it to null.
        /// </summary>
        public Base device { get; set; }

        public bool Expand
        {
            get => _expand;
            set { _expand = value; OnPropertyChanged(nameof(Expand)); }
        }

        /// <summary>
        /// Also switches the poll button text: "start" while the host may change, which means
        /// polling is off, and "stop" otherwise.
        /// </summary>
        public bool HostChangeEnabled
        {
            get => hostChangeEnabled;
            set
            {
                hostChangeEnabled = value;
                PoolButtonText = value ? Localization.start : Localization.stop;
                OnPropertyChanged(nameof(HostChangeEnabled));
            }
        }

        public string PoolButtonText
        {
            get => _PoolButtonText;
            set { _PoolButtonText = value; OnPropertyChanged(nameof(PoolButtonText)); }
        }

        /// <summary>
        /// A non-empty value shows the error indicator. The visibility flag's setter raises
        /// nothing, so this setter raises change notifications for both visibility properties.
        /// </summary>
        public String ErrorString
        {
            get => errorString;
            set
            {
                errorString = value; ErrorStringVisibiblity = value.Length != 0; OnPropertyChanged(nameof(ErrorString));
                OnPropertyChanged(nameof(ErrorStringVisibiblity));
                OnPropertyChanged(nameof(NoErrorIconVisibiblity));
            }
        }

        public String HostText
        {
            get => _hostText;
            set
            {
                string[] splitstr = value.Split(' ');
                if (splitstr.Length >= 1)
                    _hostText = splitstr[0];
                else
                    _hostText = value;
                OnPropertyChanged(nameof(HostText));
            }
        }

        public IPAddress IP
        {
            get
            {
                // Port is cleared on every read, so a host without ":port" returns Init to port
                // 161.
                Port = 0;
                IPAddress ip = null;

                if (HostText == null)
                    return new IPAddress(new byte[] { 0, 0, 0, 0 });

                int FirstSpaceIndex = HostText.IndexOf(' ');
                if (FirstSpaceIndex > 0)
                    HostText = HostText.Remove(FirstSpaceIndex, HostText.Length - FirstSpaceIndex);

                if (HostText.Split('.').Length == 4)
                {
                    if (HostText.IndexOf(':') > 0)
                    {
                        // A port that does not parse leaves Port at 0.
                        int.TryParse(HostText.Split(':')[1], out Port);
                    }
                    IPAddress.TryParse(HostText.Split(':')[0], out ip);
                    if (ip == null) return new IPAddress(new byte[] { 0, 0, 0, 0 });
                }
                return ip;
            }
        }

        public string ConnectedDeviceName { get => _connectedDeviceName; 
            set { _connectedDeviceName = value; OnPropertyChanged(nameof(ConnectedDeviceName)); } }

        /// <summary>
        /// Replaced by Suggest and emptied whenever the device type filter changes.
        /// </summary>
        public List<IpAddressItem> IPAddressList
        {
            get { return _IPAddressList; }
            set
            {
                _IPAddressList = value;
                OnPropertyChanged(nameof(IPAddressList));
            }
        }

        /// <summary>
        /// Lets Suggest(Dispatcher) refresh the binding after the list was assigned on another
        /// path.
        /// </summary>
        public void OnIpAddressListChanged() { OnPropertyChanged(nameof(IPAddressList)); }

        /// <summary>
        /// Delay and TimeOut write straight into config, which the finalizer saves.
        /// </summary>
        public int Delay { get => config.Delay;
            set { config.Delay = value; OnPropertyChanged(nameof(Delay)); } }

        public int TimeOut { get => config.TimeOut; 
            set { config.TimeOut = value; OnPropertyChanged(nameof(TimeOut)); } }

        /// <summary>
        /// Start time used in the quartz log file name. It is reset whenever quartz auto-save is
        /// switched, so each switch starts a new file.
        /// </summary>
        public DateTime DateTimeQuarzTestStart { get; set; }

        /// <summary>
        /// Set when polling starts. It names the auto-saved PPS log file.
        /// </summary>
        public DateTime DateTimePpsTestStart { get; set; }

        /// <summary>
        /// Selecting a list entry clears the view, takes the entry's text as host, and starts
        /// initialisation on a task. A value of -1 clears the selection without changing HostText.
        /// </summary>
        public int IPDeviceIndex
        {
            get => _IPDeviceIndex;
            set
            {
                ResetView(false);
                _IPDeviceIndex = value;
                if (value >= 0) 
                {
                    // The entry's ToString text goes through the HostText setter, which drops
                    // everything after the first space.
                    HostText = IPAddressList[value].ToString();
                }
                OnPropertyChanged(nameof(IP));
                // Switching PPS auto-save off also re-enables the ENMU tab, through the
                // AutoSavePPSLogChecked setter.
                AutoSavePPSLogChecked = false;
                // When ResetView has already emptied HostText, IP returns null (one part after
                // splitting on '.'), so InitTask does nothing.
                Task.Factory.StartNew(() => InitDevice(), TaskCreationOptions.AttachedToParent);
            }
        }

        /// <summary>
        /// GSM connection status points. X is DateTimeAxis time and Y is the status value.
        /// </summary>
        public ObservableCollection<DataPoint> StatusGraphs
        {
            get => _statusGraphs;
            set
            {
                _statusGraphs = value;
                OnPropertyChanged(nameof(StatusGraphs));
            }
        }

        public double PPSGraphMaximum
        {
            get => _PPSGraphMaximum;
            set
            {
                _PPSGraphMaximum = value;
                OnPropertyChanged(nameof(PPSGraphMaximum));
            }
        }

        public double PPSGraphMinimum
        {
            get => _PPSGraphMinimum;
            set
            {
                _PPSGraphMinimum = value;
                OnPropertyChanged(nameof(PPSGraphMinimum));
            }
        }

        public ObservableCollection<DataPoint> StatusPPSGraphs
        {
            get => _statusPPSGraphs;
            set
            {
                _statusPPSGraphs = value;
                OnPropertyChanged(nameof(StatusPPSGraphs));
            }
        }

        /// <summary>
        /// Raised by Graph after each update, because the collection count has no notification of
        /// its own.
        /// </summary>
        public int StatusPPSValueListCount => StatusPPSGraphs.Count;

        public ObservableCollection<DataPoint> StatusQuarzGraphs
        {
            get => _statusQuarzGraphs;
            set
            {
                _statusQuarzGraphs = value;
                OnPropertyChanged(nameof(StatusQuarzGraphs));
            }
        }

        /// <summary>
        /// SIM switch points. Y is the SIM number counted from 1.
        /// </summary>
        public ObservableCollection<DataPoint> StatusSim
         {
            get => _statusSim;
            set
            {
                _statusSim = value;
                OnPropertyChanged(nameof(StatusSim));
            }
        }
        public ObservableCollection<string> SimTimeBeforeChange { get; set; } = new ObservableCollection<string>();

        public List<StatusPPSTable> StatusPPSTables { get; set; } = new List<StatusPPSTable>();
        public List<StatusPPSQuarzTable> StatusPPSQuarzTable { get; set; } = new List<StatusPPSQuarzTable>();

        /// <summary>
        /// Not created at declaration. ResetGraphData creates it, and Init runs that before the
        /// first GSM point is added.
        /// </summary>
        public ObservableCollection<StatusGraph> StatusTimerLog { get; set; }
        /// <summary>
        /// These flags are set as pairs by PPSGraphStatus, QuartzGraphStatus and GSMGraphStatus,
        /// and read by Graph and PaintGraph.
        /// </summary>
        public bool PaintAllPointCheck { get; set; }
        public bool PaintAllPointPPSCheck { get; set; }
        public bool PaintAllPointQuarzCheck { get; set; }
        public bool EnableGSMConnection { get; set; }
        public bool EnableSIMReswitch { get; set; }
        public bool EnablePPSGraph { get; set; }
        public bool EnableQuarzGraph { get; set; }
        /// <summary>
        /// DevTypeIndex is a position in this array and is passed unchanged to GetDevices.Suggest,
        /// so reordering entries changes what each index asks for. A new array is built on every
        /// read.
        /// </summary>
        public string[] DevTypeList => new string[] { Localization.all, Localization.encsbkv,
            Localization.encs3m, Localization.encs3mex, Localization.encm, "ENMU-А", "ENMU-D", Localization.enippmu , "ECIT" };

        /// <summary>
        /// A new device type filter clears the view and the device list. Base.CurrentTabIndex is
        /// set to -1, so ResetGraphData matches none of its tab cases until a device sets the index
        /// again.
        /// </summary>
        public int DevTypeIndex 
        {
            get => _DevTypeIndex;
            set
            {
                ResetView();
                Base.CurrentTabIndex = -1;
                _DevTypeIndex = value;
                IPAddressList = new List<IpAddressItem>();
                OnPropertyChanged(nameof(DevTypeIndex));
            }
        }

        /// <summary>
        /// Numeric form of FilterValue. Its setter updates this value.
        /// </summary>
        private int step = 1;

        /// <summary>
        /// Expects a ComboBoxItem whose content parses as an integer, otherwise the cast or
        /// int.Parse throws. It redraws the PPS plot after each change.
        /// </summary>
        public object FilterValue
        {
            get=> _FilterValue;
            set
            {

                _FilterValue = ((System.Windows.Controls.ComboBoxItem)value).Content;
                step = GetFilterValueInt();
                PPSplot.InvalidatePlot(true);
                OnPropertyChanged(nameof(FilterValue));
            }
        }

        private int GetFilterValueInt()
        {
            return int.Parse(FilterValue.ToString());
        }

        /// <summary>
        /// Time since the last GSM status change, updated by AddStatusTimeChange.
        /// </summary>
        public TimeSpan CurrentTimerStatus
        {
            get => _CurrentTimerStatus;
            set { _CurrentTimerStatus = value; OnPropertyChanged(nameof(CurrentTimerStatus)); }
        }

        /// <summary>
        /// Time of the last GSM status change. The current status duration is measured from here.
        /// </summary>
        private DateTime lastChangeStatus = DateTime.Now;
        /// <summary>
        /// Last plotted GSM status, or -1 while the graph is empty.
        /// </summary>
        public double CurrentStatus
        {
            get => _CurrentStatus;
            set { _CurrentStatus = value; OnPropertyChanged(nameof(CurrentStatus)); }
        }


        /// <summary>
        /// One slot per GSM status value, 0 to 31, indexed directly by the status.
        /// </summary>
        private ObservableCollection<StatusCount> _AllStatusTable = new ObservableCollection<StatusCount>();
        public ObservableCollection<StatusCount> AllStatusCountTable
        {
            get => _AllStatusTable;
            set { _AllStatusTable = value; OnPropertyChanged(nameof(AllStatusCountTable)); }
        }

        /// <summary>
        /// Only statuses that have occurred at least once are shown.
        /// </summary>
        public StatusCount[] AllStatusCountStringArray => AllStatusCountTable.Where(x => x.Count > 0).ToArray();

        /// <summary>
        /// Upper bound for the PPS time axis. It is set to the PPS point count or the imported
        /// record count.
        /// </summary>
        public int StatusGraphsTimeAbsMax
        {
            get => _statusGraphsTimeAbsMax;
            set
            {
                _statusGraphsTimeAbsMax = value; OnPropertyChanged(nameof(StatusGraphsTimeAbsMax));
            }
        }

        public int StatusGraphsTimeQuarzAbsMax
        {
            get => _statusGraphsTimeQuarzAbsMax;
            set
            {
                _statusGraphsTimeQuarzAbsMax = value; OnPropertyChanged(nameof(StatusGraphsTimeQuarzAbsMax));
            }
        }
        /// <summary>
        /// Each assignment stamps a new test start time, so a new quartz file name follows.
        /// </summary>
        public bool AutoSaveQuarzLogChecked
        {
            get => autoSaveQuarzLogChecked;
            set
            {
                autoSaveQuarzLogChecked = value;
                DateTimeQuarzTestStart = DateTime.Now;
                OnPropertyChanged(nameof(AutoSaveQuarzLogChecked));
                OnPropertyChanged(nameof(AutoSaveLogVisibility));
            }
        }

        /// <summary>
        /// The ENMU tab is disabled while PPS auto-save is on.
        /// </summary>
        public bool AutoSavePPSLogChecked
        {
            get => autoSavePPSLogChecked;
            set
            {
                autoSavePPSLogChecked = value;
                EnmuTabIsEnabled = !value;
                OnPropertyChanged(nameof(EnmuTabIsEnabled));
                OnPropertyChanged(nameof(AutoSavePPSLogChecked));
                OnPropertyChanged(nameof(AutoSaveLogVisibility));
            }
        }

        public bool AutoSaveLogVisibility => !AutoSaveQuarzLogChecked;


        public bool EnablePtpLogFlag
        {
            get => enablePtpLogFlag;
            set
            {
                enablePtpLogFlag = value;
                OnPropertyChanged(nameof(EnablePtpLogFlag));
            }
        }

        /// <summary>
        /// Quartz rows written in this session, or the line count of an imported quartz file.
        /// </summary>
        public int RecordCount
        {
            get => recordCount;
            set
            {
                recordCount = value; OnPropertyChanged(nameof(RecordCount));
            }
        }

        /// <summary>
        /// PPS rows written to the current auto-save file, or lines read by an import.
        /// </summary>
        public int PpsRecordCount
        {
            get => pps_recordCount;
            set
            {
                pps_recordCount = value; OnPropertyChanged(nameof(PpsRecordCount));
            }
        }

        /// <summary>
        /// Values above 1 hide the category axis of the PPS graph. For example, 1 keeps it visible
        /// and 2 hides it.
        /// </summary>
        public int PpsFilteredValue
        {
            get => pps_filtered_value;
            set
            {
                if (value > 1)
                {
                    IsCategoryAxesPpsGraphVisibility = false;
                }
                else IsCategoryAxesPpsGraphVisibility = true;
                pps_filtered_value = value; OnPropertyChanged(nameof(PpsFilteredValue));
            }
        }

        public bool IsIndeterminate
        {
            get => _IsIndeterminate;
            set
            {
                _IsIndeterminate = value; OnPropertyChanged(nameof(IsIndeterminate));
            }
        }

        public int ReceiveProgressValue
        {
            get => _ReceiveProgressValue;
            set
            {
                _ReceiveProgressValue = value; OnPropertyChanged(nameof(ReceiveProgressValue));
            }
        }

        public int ReceiveProgressValidValue
        {
            get => _ReceiveProgressValidValue;
            set
            {
                _ReceiveProgressValidValue = value; OnPropertyChanged(nameof(ReceiveProgressValidValue));
            }
        }

        public int ReceiveProgressMaximum
        {
            get => _ReceiveProgressMaximum;
            set
            {
                _ReceiveProgressMaximum = value; OnPropertyChanged(nameof(ReceiveProgressMaximum));
            }
        }

        /// <summary>
        /// 0 turns the PPS graph off, 1 plots every reading, and 2 plots only readings that differ
        /// from the last point. Any other value is stored, but the flags stay as they were.
        /// </summary>
        public int PPSGraphStatus
        {
            get => _PPSGraphStatus;
            set
            {
                switch (value)
                {
                    case 0: EnablePPSGraph = false; break;
                    case 1: EnablePPSGraph = true; PaintAllPointPPSCheck = true; break;
                    case 2: EnablePPSGraph = true; PaintAllPointPPSCheck = false; break;
                }
                _PPSGraphStatus = value;
                OnPropertyChanged(nameof(PPSGraphStatus));
                OnPropertyChanged(nameof(EnablePPSGraph));
                OnPropertyChanged(nameof(PaintAllPointPPSCheck));
            }
        }

        /// <summary>
        /// Same 0/1/2 scheme as PPSGraphStatus, applied to the quartz graph.
        /// </summary>
        public int QuartzGraphStatus
        {
            get => _QuartzGraphStatus;
            set
            {
                switch (value)
                {
                    case 0: EnableQuarzGraph = false; break;
                    case 1: EnableQuarzGraph = true; PaintAllPointQuarzCheck = true; break;
                    case 2: EnableQuarzGraph = true; PaintAllPointQuarzCheck = false; break;
                }
                _QuartzGraphStatus = value;
                OnPropertyChanged(nameof(QuartzGraphStatus));
                OnPropertyChanged(nameof(EnableQuarzGraph));
                OnPropertyChanged(nameof(PaintAllPointQuarzCheck));
            }
        }

        /// <summary>
        /// Same 0/1/2 scheme, applied to the GSM connection graph.
        /// </summary>
        public int GSMGraphStatus
        {
            get => _GSMGraphStatus;
            set
            {
                switch (value)
                {
                    case 0: EnableGSMConnection = false; break;
                    case 1: EnableGSMConnection = true; PaintAllPointCheck = true; break;
                    case 2: EnableGSMConnection = true; PaintAllPointCheck = false; break;
                }
                _GSMGraphStatus = value;
                OnPropertyChanged(nameof(GSMGraphStatus));
                OnPropertyChanged(nameof(EnableGSMConnection));
                OnPropertyChanged(nameof(PaintAllPointCheck));
            }
        }

        public bool EnmuTabIsEnabled
        {
            get => _enmuTabIsEnabled;
            set
            {
                _enmuTabIsEnabled = value;
                OnPropertyChanged(nameof(EnmuTabIsEnabled));
            }
        }

        /// <summary>
        /// The setter raises no change notification, so ReceiveData raises one itself after
        /// replacing an entry.
        /// </summary>
        public ObservableCollection<Status> Statuses
        {
            get =>  _statuses;
            set
            {
                _statuses = value;
            }
        }
        /// <summary>
        /// Shown as the maximum response time. ReceiveData sets it, and ResetLogWindow clears it.
        /// </summary>
        public double OidTimeMaximum
        {
            get => oidTimeMaximum;
            set
            {
                oidTimeMaximum = value;
                OnPropertyChanged(nameof(OidTimeMaximum));
            }
        }

        public String OidValueMaximum
        {
            get => oidValueMaximum;
            set
            {
                oidValueMaximum = value;
                OnPropertyChanged(nameof(OidValueMaximum));
            }
        }

        /// <summary>
        /// Sum of the Time values across Statuses for the current refresh cycle.
        /// </summary>
        public double TimeSum
        {
            get => _TimeSum;
            set
            {
                _TimeSum= value;
                OnPropertyChanged(nameof(TimeSum));
            }
        }

        public double TimeSubLocal
        {
            get => _TimeSubLocal;
            set
            {
                _TimeSubLocal = value;
                OnPropertyChanged(nameof(TimeSubLocal));
            }
        }

        public List<string> FavoriteDeviceList
        {
            get => favoriteDeviceList;
            set
            {
                favoriteDeviceList = value;
                OnPropertyChanged(nameof(FavoriteDeviceList));
            }
        }

        /// <summary>
        /// Device type ENCS-BKV labels its ports "LAN 1/2" and every other type uses "LAN A/B".
        /// infoTabVisibility raises the change after a device is identified.
        /// </summary>
        public string[] PtpLanHeaderEth
        {
            get => CommonInfo.DevId == (int)DeviceID.encsBkv ?
                new string[] { "LAN 1 P2P Delay", "LAN 2 P2P Delay" } : 
                new string[] { "LAN A P2P Delay", "LAN B P2P Delay" };
        }


        /// <summary>
        /// GC.GetTotalMemory(true) forces a collection before it returns. RefreshDevice raises this
        /// property's change on every cycle, so each bound read collects.
        /// </summary>
        public long TotalMemory => GC.GetTotalMemory(true);
    
        /// <summary>
        /// Written straight through to conn, so it should be set only after Init has created a
        /// connection.
        /// </summary>
        public int DelayTestReceive
        {
            get => delayTestReceive;
            set
            {
                delayTestReceive = value;
                conn.DelayTest = value;
                OnPropertyChanged(nameof(DelayTestReceive));
            }
        }

        /// <summary>
        /// Guard for refresh clicks. RefreshDeviceClick clears it before it refreshes, and
        /// OnFinishGetFullData sets it again.
        /// </summary>
        public bool IsReadyReceive
        {
            get => _IsReadyReceive;
            set
            {
                _IsReadyReceive = value;
                OnPropertyChanged(nameof(IsReadyReceive));
            }
        }

        /// <summary>
        /// Duration in milliseconds of the last RefreshDevice call.
        /// </summary>
        public double TimePoolRecieve
        {
            get => _TimePoolRecieve;
            set
            {
                _TimePoolRecieve = value;
                OnPropertyChanged(nameof(TimePoolRecieve));
            }
        }

        /// <summary>
        /// Full length of a poll cycle, sleep included. It also refreshes TimePoolDelaySub and
        /// Delay.
        /// </summary>
        public double TimePoolDelay
        {
            get => _TimePoolDelay;
            set
            {
                _TimePoolDelay = value;
                OnPropertyChanged(nameof(TimePoolDelay));
                OnPropertyChanged(nameof(TimePoolDelaySub));
                OnPropertyChanged(nameof(Delay));
            }
        }

        /// <summary>
        /// Delay adjustment computed by the poll loop. It can be negative; DelayCalcInt is the same
        /// value with negatives replaced by 0.
        /// </summary>
        public int DelayCalc
        {
            get => _DelayCalc;
            set
            {
                _DelayCalc = value;
                OnPropertyChanged(nameof(DelayCalc));
            }
        }

        public int DelayCalcInt
        {
            get => _DelayCalcInt;
            set
            {
                _DelayCalcInt = value;
                OnPropertyChanged(nameof(DelayCalcInt));
            }
        }

        /// <summary>
        /// Time left in the cycle after the refresh. For example, Delay 1000 and a 300 ms refresh
        /// give 700.
        /// </summary>
        public double TimePoolDelaySub => Delay - TimePoolRecieve;

        /// <summary>
        /// Replaced by the loaded settings in ReadSettings during construction.
        /// </summary>
        Configuration config = new Configuration();
        /// <summary>
        /// When true, the next AddStatusTimeChange appends a new row to StatusTimerLog.
        /// </summary>
        private bool newItemFlag = true;
        /// <summary>
        /// Starts at -1, so the first SIM reading always counts as a change.
        /// </summary>
        private double lastSimID = -1;
        /// <summary>
        /// When the current SIM became active. AddSimStatus measures the previous SIM's duration
        /// from it.
        /// </summary>
        private DateTime lastSimChangeTime = DateTime.Now;
        private bool isNewValue = true;

        /// <summary>
        /// A new bitmap is built on every read.
        /// </summary>
        public static BitmapSource CopyIcon => ResourceManager.GetBitmapSource(Properties.Resources.editcopy, System.Drawing.Color.White);

        public AsyncCommand RefreshCommand { get; }
        public ICommand InitCommand { get; }
        public ICommand poolingDevice { get; }
        public AsyncCommand suggestDevice { get; }
        public ICommand ResetCommandWithPass { get; }

        public ICommand ResetGraphDataCommand { get; }
        public ICommand ResetGraphViewCommand { get; }
        public ICommand MainSettingView { get; }

        public AsyncCommand ExportCSVCommand { get; }
        public AsyncCommand ExportCSVQuarzCommand { get; }

        public AsyncCommand OpenLogPathCommand { get; }
        public AsyncCommand OpenCSVQuarzCommand { get; }
        public AsyncCommand OpenCSVPpsCommand { get; }

        public Command ExportTableCSVCommand { get; }

        public Command ExportGsmCSVCommand { get; }

        public Command ChangeColorCommand { get; }
        public Command PtpLimitShowTableCommand { get; }
        public Command ResetLogWindowCommand { get; }

        public Command AddFavoriteDeviceCommand { get; }
        public Command CopyIpAddressCommand { get; }

        public Command ReadAllAndExportToFileCommand { get; }

        public ICommand CopyCoordinatesCommand { get; }

        /// <summary>
        /// Refers to whichever of the plots was last drawn or imported, because PaintGraph and the
        /// CSV imports reassign it. After that, InvalidatePlot calls through plot affect that plot.
        /// </summary>
        public OxyPlot.Wpf.Plot plot = new OxyPlot.Wpf.Plot();
        public OxyPlot.Wpf.Plot PPSplot = new OxyPlot.Wpf.Plot();
        public OxyPlot.Wpf.Plot QuarzPlot = new OxyPlot.Wpf.Plot();
        public OxyPlot.Wpf.Plot SimPlot = new OxyPlot.Wpf.Plot();

        private bool hostChangeEnabled = true;
        string _PoolButtonText = Localization.start;
        private List<IpAddressItem> _IPAddressList = new List<IpAddressItem>();
        private int _IPDeviceIndex = -1;
        public ObservableCollection<DataPoint> _statusGraphs = new ObservableCollection<DataPoint>();
        public ObservableCollection<DataPoint> _statusPPSGraphs = new ObservableCollection<DataPoint>();
        public ObservableCollection<DataPoint> _statusQuarzGraphs = new ObservableCollection<DataPoint>();
        public ObservableCollection<DataPoint> _statusSim = new ObservableCollection<DataPoint>();
        public string Password { get; set; } = "admin";

        /// <summary>
        /// Raised at the end of every RefreshDevice.
        /// </summary>
        public event EventMethod OnPool;
        public event EventMethod OnStartImportCsvFile;
        public event EventMethod OnProgressImportCsvFile;

        private double _PPSGraphMaximum;
        private double _PPSGraphMinimum;

        private int _DevTypeIndex;

        private TimeSpan _CurrentTimerStatus;

        /// <summary>
        /// Starts as a plain string; the setter later stores ComboBoxItem content.
        /// </summary>
        private object _FilterValue = "5";

        private int _statusGraphsTimeAbsMax;
        private int _statusGraphsTimeQuarzAbsMax;
        /// <summary>
        /// -1 means no GSM status has been recorded yet.
        /// </summary>
        private double _CurrentStatus = -1;

        bool autoSaveQuarzLogChecked;
        bool autoSavePPSLogChecked;
        private bool enablePtpLogFlag;
        private bool _IsIndeterminate = true;

        private bool _enmuTabIsEnabled = true;

        private int _ReceiveProgressValue;
        private int _ReceiveProgressValidValue;
        private int _ReceiveProgressMaximum;
        private int _PPSGraphStatus;
        private int _QuartzGraphStatus;
        private int _GSMGraphStatus;
        private ObservableCollection<Status> _statuses= new ObservableCollection<Status>();
        private double oidTimeMaximum;
        private string oidValueMaximum = "";
        private double _TimeSum;
        private double _TimeSubLocal;
        private List<string> favoriteDeviceList = new List<string>();
        private int delayTestReceive;
        private bool _IsReadyReceive= true;
        private double _TimePoolRecieve;
        private double _TimePoolDelay;
        private int _DelayCalc;
        private int _DelayCalcInt;
        private int recordCount;
        private int pps_recordCount;
        private int pps_filtered_value;
        private bool _IsCategoryAxesPpsGraphVisibility = true;
        private bool _errorStringVisibiblity;

        public bool IsCategoryAxesPpsGraphVisibility
        {
            get => _IsCategoryAxesPpsGraphVisibility;
            set
            {
                _IsCategoryAxesPpsGraphVisibility = value; OnPropertyChanged(nameof(IsCategoryAxesPpsGraphVisibility));
            }
        }

        #region Visibilitys

        //Видимость табов
        private bool _channelsTab;
        private bool _interfaceTab;
        private bool _PTPGNSSTab;
        private bool _GSMTab;
        private bool _GSMTabEncs;
        private bool _GPSTab;
        private bool _mapTab;
        private bool _memory;

        private bool _enmuTab;
        private bool _BKVSYNCH;
        private bool _DATETIMESYNCH;
        private bool _GPSSYNCH;
        private bool _101SYNCH;
        private bool _NTPSYNCH;
        private bool _COMMON;
        private bool _SYNCH;
        private bool _GPSENCSsynch;
        private bool _EnipTab;

        private bool _TCPsocketsTableVisibility;
        private bool _ProgressVisibility;
        private bool _ProgressStatusTextVisibility;
        private bool _PMUVisibility;
        private bool _ENCS2DiagVisibility;
        private bool _IsDoubleSimVisibility;
        private bool _ComVisible;
        private bool _IsCycleTimeVisibility;
        private bool _Archive61850;
        private bool _TcOprosVisibility;
        private bool _TcTableVisibility;
        private bool _TiTableVisibility;
        private bool _RstpVisibility;
        private bool _RstpLanVisibility;
        private bool _UTCLOCALTIME;
        private bool _DiagStateEnksVisibility;
        private bool _IsEnipPMUDeviceVisibility;
        private bool _IsECITDeviceVisibility;
        private bool _EcitTcTableVisibility;
        private bool _EcitStatTableVisibility;
        #endregion

        #region Видимость табов

        public bool ChannelsTab
        {
            get => _channelsTab;
            set
            {
                _channelsTab = value;
                OnPropertyChanged(nameof(ChannelsTab));
            }
        }

        public bool InterfaceTab
        {
            get => _interfaceTab;
            set
            {
                _interfaceTab = value;
                OnPropertyChanged(nameof(InterfaceTab));
            }
        }

        public bool PTPGNSSTab
        {
            get => _PTPGNSSTab;
            set
            {
                _PTPGNSSTab = value;
                OnPropertyChanged(nameof(PTPGNSSTab));
            }
        }

        public bool GSMTab
        {
            get => _GSMTab;
            set
            {
                _GSMTab = value;
                OnPropertyChanged(nameof(GSMTab));
            }
        }

        public bool GSMTabEncs
        {
            get => _GSMTabEncs;
            set
            {
                _GSMTabEncs = value;
                OnPropertyChanged(nameof(GSMTabEncs));
            }
        }

        public bool GPSTab
        {
            get => _GPSTab;
            set
            {
                _GPSTab = value;
                OnPropertyChanged(nameof(GPSTab));
            }
        }

        public bool MapTab
        {
            get => _mapTab;
            set
            {
                _mapTab = value;
                OnPropertyChanged(nameof(MapTab));
            }
        }

        /// <summary>
        /// Turned on in Init only when the device supports status memory, and then the memory
        /// status is read.
        /// </summary>
        public bool MemoryControl
        {
            get => _memory;
            set
            {
                _memory = value;
                OnPropertyChanged(nameof(MemoryControl));
            }
        }


        public bool EnmuTab
        {
            get => _enmuTab;
            set
            {
                _enmuTab = value;
                OnPropertyChanged(nameof(EnmuTab));
            }
        }

        public bool BKVSYNCH
        {
            get => _BKVSYNCH;
            set
            {
                _BKVSYNCH = value;
                OnPropertyChanged(nameof(BKVSYNCH));
            }
        }

        public bool DATETIMESYNCH
        {
            get => _DATETIMESYNCH;
            set
            {
                _DATETIMESYNCH = value;
                OnPropertyChanged(nameof(DATETIMESYNCH));
            }
        }

        public bool GPSSYNCH
        {
            get => _GPSSYNCH;
            set
            {
                _GPSSYNCH = value;
                OnPropertyChanged(nameof(GPSSYNCH));
            }
        }

        public bool IEC101SYNCH
        {
            get => _101SYNCH;
            set
            {
                _101SYNCH = value;
                OnPropertyChanged(nameof(IEC101SYNCH));
            }
        }

        public bool NTPSYNCH
        {
            get => _NTPSYNCH;
            set
            {
                _NTPSYNCH = value;
                OnPropertyChanged(nameof(NTPSYNCH));
            }
        }

        public bool COMMON
        {
            get => _COMMON;
            set
            {
                _COMMON = value;
                OnPropertyChanged(nameof(COMMON));
            }
        }

        public bool SYNCH
        {
            get => _SYNCH;
            set
            {
                _SYNCH = value;
                OnPropertyChanged(nameof(SYNCH));
            }
        }

        public bool GPSENCSsynch
        {
            get => _GPSENCSsynch;
            set
            {
                _GPSENCSsynch = value;
                OnPropertyChanged(nameof(GPSENCSsynch));
            }
        }

        /// <summary>
        /// Backed by _EnipTab.
        /// </summary>
        public bool Monitor
        {
            get => _EnipTab;
            set
            {
                _EnipTab = value;
                OnPropertyChanged(nameof(Monitor));
            }
        }

        /// <summary>
        /// The setter raises no notification; ErrorString raises it.
        /// </summary>
        public bool ErrorStringVisibiblity
        {
            get => _errorStringVisibiblity;
            set
            {
                _errorStringVisibiblity = value;
            }
        }

        public bool NoErrorIconVisibiblity => !ErrorStringVisibiblity;


        public bool TCPsocketsTableVisibility
        {
            get => _TCPsocketsTableVisibility;
            set
            {
                _TCPsocketsTableVisibility = value;
                OnPropertyChanged(nameof(TCPsocketsTableVisibility));
            }
        }
        public bool HostVisibility 
        { 
            get; set; 
        }
        /// <summary>
        /// True when a file named service.mode exists in the current working directory. This is
        /// checked on every read.
        /// </summary>
        bool IsRomaEdition => File.Exists(@"service.mode");
        public bool ResetDeviceMenuItemVisibility => IsRomaEdition;

        public bool ProgressVisibility
        {
            get => _ProgressVisibility;
            set
            {
                _ProgressVisibility = value;
                OnPropertyChanged(nameof(ProgressVisibility));
            }
        }

        /// <summary>
        /// Also refreshes ConnectedDeviceName, which is shown in the same text.
        /// </summary>
        public bool ProgressStatusTextVisibility
        {
            get => _ProgressStatusTextVisibility;
            set
            {
                _ProgressStatusTextVisibility = value;
                OnPropertyChanged(nameof(ProgressStatusTextVisibility));
                OnPropertyChanged(nameof(ConnectedDeviceName));
            }
        }

        public bool PMUVisibility
        {
            get => _PMUVisibility;
            set
            {
                _PMUVisibility = value;
                OnPropertyChanged(nameof(PMUVisibility));
            }
        }

        public bool ENCS2DiagVisibility 
        { 
            get => _ENCS2DiagVisibility;
            set
            {
                _ENCS2DiagVisibility = value;
                OnPropertyChanged(nameof(ENCS2DiagVisibility));
            }
        }

        public bool IsDoubleSimVisibility
        { 
            get => _IsDoubleSimVisibility;
            set
            {
                _IsDoubleSimVisibility = value;
                OnPropertyChanged(nameof(IsDoubleSimVisibility));
            }
        }

        public bool ComVisible
        {
            get => _ComVisible;
            set
            {
                _ComVisible = value;
                OnPropertyChanged(nameof(ComVisible));
            }
        }

        public bool IsCycleTimeVisibility
        {
            get => _IsCycleTimeVisibility;
            set
            {
                _IsCycleTimeVisibility = value;
                OnPropertyChanged(nameof(IsCycleTimeVisibility));
            }
        }

        public bool Archive61850
        {
            get => _Archive61850;
            set
            {
                _Archive61850 = value;
                OnPropertyChanged(nameof(Archive61850));
            }
        }

        public bool TcOprosVisibility
        {
            get => _TcOprosVisibility;
            set
            {
                _TcOprosVisibility = value;
                OnPropertyChanged(nameof(TcOprosVisibility));
            }
        }

        public bool TcTableVisibility
        {
            get => _TcTableVisibility;
            set
            {
                _TcTableVisibility = value;
                OnPropertyChanged(nameof(TcTableVisibility));
            }
        }

        public bool TiTableVisibility
        {
            get => _TiTableVisibility; 
            set
            {
                _TiTableVisibility = value;
                OnPropertyChanged(nameof(TiTableVisibility));
            }
        }

        public bool RstpVisibility
        {
            get => _RstpVisibility;
            set
            {
                _RstpVisibility = value;
                OnPropertyChanged(nameof(RstpVisibility));
            }
        }
        public bool RstpLanVisibility
        {
            get => _RstpLanVisibility;
            set
            {
                _RstpLanVisibility = value;
                OnPropertyChanged(nameof(RstpLanVisibility));
            }
        }

        public bool UTCLOCALTIME
        {
            get => _UTCLOCALTIME;
            set
            {
                _UTCLOCALTIME = value;
                OnPropertyChanged(nameof(UTCLOCALTIME));
            }
        }

        public bool DiagStateEnksVisibility
        {
            get => _DiagStateEnksVisibility;
            set
            {
                _DiagStateEnksVisibility = value;
                OnPropertyChanged(nameof(DiagStateEnksVisibility));
            }
        }

        public bool IsEnipPMUDeviceVisibility
        {
            get => _IsEnipPMUDeviceVisibility;
            set
            {
                _IsEnipPMUDeviceVisibility = value;
                OnPropertyChanged(nameof(IsEnipPMUDeviceVisibility));
            }
        }

        public bool IsECITDeviceVisibility
        {
            get => _IsECITDeviceVisibility;
            set
            {
                _IsECITDeviceVisibility = value;
                OnPropertyChanged(nameof(IsECITDeviceVisibility));
            }
        }

        public bool EcitTcTableVisibility
        {
            get => _EcitTcTableVisibility;
            set
            {
                _EcitTcTableVisibility = value;
                OnPropertyChanged(nameof(EcitTcTableVisibility));
            }
        }

        public bool EcitStatTableVisibility
        {
            get => _EcitStatTableVisibility;
            set
            {
                _EcitStatTableVisibility = value;
                OnPropertyChanged(nameof(EcitStatTableVisibility));
            }
        }

        /// <summary>
        /// Checks the device's firmware against per-type minimums, and as a side effect sets
        /// RstpLanVisibility for that type. Firmware, Firmsubver and SettingVersion must each reach
        /// their own minimum. For example, encs3m with Firmware 31, Firmsubver 10 and
        /// SettingVersion 30 gives false, because 10 &lt; 16. Other device types give false and
        /// leave RstpLanVisibility as it was.
        /// </summary>
        public bool IsSupportRstpDiag
        {
            get
            {
                switch (CommonInfo.DevId)
                {
                    case (int)DeviceID.encs3m:
                        RstpLanVisibility = false;
                        if (CommonInfo.Firmware < 30 || CommonInfo.Firmsubver < 16 || CommonInfo.SettingVersion < 29)
                            return false;
                        else
                            return true;
                    case (int)DeviceID.encs3mEX:
                        RstpLanVisibility = true;
                        if (CommonInfo.Firmware < 1 || CommonInfo.Firmsubver < 6 || CommonInfo.SettingVersion < 11)
                            return false;
                        else
                            return true;
                    case (int)DeviceID.enmuAv31:
                    case (int)DeviceID.enmuAv32:
                    case (int)DeviceID.enmuAv33:
                    case (int)DeviceID.ecit:
                        RstpLanVisibility = false;
                        if (CommonInfo.Firmware < 1 || CommonInfo.Firmsubver < 6 || CommonInfo.SettingVersion < 5)
                            return false;
                        else
                            return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Hides every optional tab and panel first, then lets the per-device method turn on only
        /// what that type supports. The ordering matters: a method that sets only some flags to
        /// true relies on the others having been cleared here.
        /// </summary>
        private void infoTabVisibility()
        {
            COMMON = true;
    
            GSMTab = false;
            GSMTabEncs = false;
            GPSTab = false;
            ChannelsTab = false;
            InterfaceTab = false;
            PTPGNSSTab = false;
            MapTab = false;
            Monitor = false;
            EnmuTab = false;

            //Видимость ошибок и таблиц
            TCPsocketsTableVisibility = false;

            //Состояние синхронизации
            GPSENCSsynch = false;
            SYNCH = false;
            BKVSYNCH = false;
            GPSSYNCH = false;
            IEC101SYNCH = false;
            NTPSYNCH = false;
            PMUVisibility = false;
            ENCS2DiagVisibility = false;

            ComVisible = false;
            Archive61850 = false;
            IsCycleTimeVisibility = false;
            // Debug GPS output is switched off for each newly identified device.
            GnssInfo.IsDebugGps = false;

            TcOprosVisibility = false;
            TcTableVisibility = false;
            TiTableVisibility = false;
            RstpVisibility = false;
            GSMTabEncs = false;
            UTCLOCALTIME = false;
            DiagStateEnksVisibility = false;
            IsEnipPMUDeviceVisibility = false;
            IsECITDeviceVisibility = false;

            EcitTcTableVisibility = false;
            EcitStatTableVisibility = false;

            switch (CommonInfo.DevId)
            {
                case (int)DeviceID.encs3m://ENKS BЭ
                    VisibilityENCS();
                    break;
                case (int)DeviceID.enmuD://ENMU-D
                    VisibilityENMUD();
                    break;
                case (int)DeviceID.encm3://ENCM
                    VisibilityENCM();
                    break;
                case (int)DeviceID.encs3mEX://ENKS-3MEX
                    VisibilityENCS_EX();
                    break;
                case (int)DeviceID.encsBkv://ENCS-BKV
                    VisibilityENCSBKV();
                    break;
                case (int)DeviceID.enmuAv31:
                case (int)DeviceID.enmuAv32:
                case (int)DeviceID.enmuAv33://ENMU-А Новый
                    VisibilityENMU();
                    break;
                // ECIT gets the ENMU layout first. VisibilityECIT then adds its PMU and table
                // panels.
                case (int)DeviceID.ecit:
                    VisibilityENMU();
                    VisibilityECIT();
                    break;
                case (int)DeviceID.enipPMU:
                    // The PMU layout depends on the firmware major number.
                    VisibilityPMU(CommonInfo.Firmware);
                    break;
                default:
                    VisibilityOther();
                    break;
            }
            OnPropertyChanged(nameof(PtpLanHeaderEth));
        }

        /// <summary>
        /// ENCM layout: opens on tab index 2, which is the GSM case in ResetGraphData. It also
        /// shows the second SIM panel when the device reports two SIMs.
        /// </summary>
        private void VisibilityENCM()
        {
            Base.CurrentTabIndex = 2;
            GSMTab = true;
            GPSTab = true;
            ChannelsTab = true;
            InterfaceTab = true;
            TCPsocketsTableVisibility = true;
            SYNCH = true;
            BKVSYNCH = true;
            GPSSYNCH = true;
            IEC101SYNCH = true;
            NTPSYNCH = true;
            ComVisible = true;
            TcOprosVisibility = true;
            TcTableVisibility = true;
            TiTableVisibility = true;
            IsDoubleSimVisibility = CommonInfo.IsDoubleSim;
            UTCLOCALTIME = Base.IsSupportGetTime;
        }

        /// <summary>
        /// ENCS layout. The RSTP and cycle time panels depend on firmware support checks.
        /// </summary>
        private void VisibilityENCS()
        {
            Base.CurrentTabIndex = 0;
            ChannelsTab = true;
            InterfaceTab = true;
            GPSENCSsynch = true;
            TCPsocketsTableVisibility = true;
            SYNCH = true;
            IEC101SYNCH = true;
            NTPSYNCH = true;
            ComVisible = true;
            TcOprosVisibility = true;
            TcTableVisibility = true;
            TiTableVisibility = true;
            GSMTabEncs = true;
            RstpVisibility = IsSupportRstpDiag;
            UTCLOCALTIME = Base.IsSupportGetTime;

            IsCycleTimeVisibility = Base.IsSupportTimeCycle;
        }

        /// <summary>
        /// ENCS-EX layout: like ENCS, but without GPS ENCS sync and the ENCS GSM tab. It adds the
        /// diagnostic state panel when Base reports support.
        /// </summary>
        private void VisibilityENCS_EX()
        {
            Base.CurrentTabIndex = 0;
            ChannelsTab = true;
            InterfaceTab = true;
            GPSENCSsynch = false;
            TCPsocketsTableVisibility = true;
            SYNCH = true;
            IEC101SYNCH = true;
            NTPSYNCH = true;
            ComVisible = true;
            IsCycleTimeVisibility = Base.IsSupportTimeCycle;
            TcOprosVisibility = true;
            TcTableVisibility = true;
            TiTableVisibility = true;
            RstpVisibility = IsSupportRstpDiag;
            UTCLOCALTIME = Base.IsSupportGetTime;
            DiagStateEnksVisibility = Base.IsDiagStateEnks;
        }

        private void VisibilityENMUD()
        {
            Base.CurrentTabIndex = 0;
            ChannelsTab = true;
            InterfaceTab = true;
            GPSENCSsynch = true;
            IEC101SYNCH = true;
            NTPSYNCH = true;

            TcOprosVisibility = true;
            TcTableVisibility = true;
            TiTableVisibility = true;
            RstpVisibility = IsSupportRstpDiag;
        }

        /// <summary>
        /// ENCS-BKV layout: opens on tab index 3. Tabs are gated on SettingVersion.
        /// </summary>
        private void VisibilityENCSBKV()
        {
            Base.CurrentTabIndex = 3;

            GPSTab = true;
            // The PTP/GNSS tab needs SettingVersion 3 or later.
            if (CommonInfo.SettingVersion >= 3) PTPGNSSTab = true; else PTPGNSSTab = false;
            InterfaceTab = true;
            SYNCH = true;
            BKVSYNCH = true;
            GPSSYNCH = true;
            DATETIMESYNCH = Base.IsOldFirmwareBKVGetTime;
            // This diagnostic panel appears only with SettingVersion 3 or later and when the
            // service.mode file is present.
            if (CommonInfo.SettingVersion >= 3 && IsRomaEdition) ENCS2DiagVisibility = true;
            // The ENMU tab is shown only for Firmsubver exactly 13, on SettingVersion 3 or later.
            if (CommonInfo.SettingVersion >= 3 && CommonInfo.Firmsubver == 13) EnmuTab = true;
            UTCLOCALTIME = Base.IsSupportGetTime;
        }

        /// <summary>
        /// ENMU layout: opens on tab index 5.
        /// </summary>
        private void VisibilityENMU()
        {
            Base.CurrentTabIndex = 5;
            EnmuTab = true;
            InterfaceTab = true;
        }

        /// <summary>
        /// Overrides the PMU device flags that VisibilityPMU would set, marking the device as ECIT
        /// and not ENIP PMU.
        /// </summary>
        private void VisibilityECIT()
        {
            Base.CurrentTabIndex = 5;
            EnmuTab = true;
            InterfaceTab = true;
            PMUVisibility = true;
            IsEnipPMUDeviceVisibility = false;
            IsECITDeviceVisibility = true;

            EcitTcTableVisibility = true;
            EcitStatTableVisibility = true;
        }

        private void VisibilityENIP()
        {
            InterfaceTab = true;
            Monitor = true;
        }

        /// <summary>
        /// PMU devices with firmware 2 or later also get the ENMU tab and GPS sync.
        /// </summary>
        private void VisibilityPMU(int firmware)
        {
            Base.CurrentTabIndex = 0;
            InterfaceTab = true;
            PMUVisibility = true;
            GPSTab = true;
            IsEnipPMUDeviceVisibility = true;
            IsECITDeviceVisibility = false;
            if (firmware >= 2)
            {
                EnmuTab = true;
                GPSSYNCH = true;
            }
        }
        
        /// <summary>
        /// Fallback for unlisted device types: only the interface tab is shown.
        /// </summary>
        private void VisibilityOther()
        {
            InterfaceTab = true;
            SYNCH = false;
        }

        /// <summary>
        /// Setting IPDeviceIndex to -1 runs its setter too, which already calls ResetView(false).
        /// HostText is cleared first, so the init task that the setter starts finds no host.
        /// </summary>
        public void ResetView()
        {
            device = null;
            HostText = string.Empty;
            IPDeviceIndex = -1;
            ResetView(false);
        }

        /// <summary>
        /// Hides every tab and panel, including COMMON, the progress indicators and the date/time
        /// sync panel, which infoTabVisibility leaves alone. isError is stored as the error
        /// indicator flag.
        /// </summary>
        public void ResetView(bool isError)
        {
            COMMON = false;
            GSMTab = false;
            GSMTabEncs = false;
            GPSTab = false;
            PTPGNSSTab = false;
            ChannelsTab = false;
            InterfaceTab = false;
            MapTab = false;
            Monitor = false;
            EnmuTab = false;

            //Видимость ошибок и таблиц
            TCPsocketsTableVisibility = false;

            //Состояние синхронизации
            GPSENCSsynch = false;
            SYNCH = false;
            BKVSYNCH = false;
            GPSSYNCH = false;
            IEC101SYNCH = false;
            NTPSYNCH = false;
            PMUVisibility = false;
            ENCS2DiagVisibility = false;
            IsDoubleSimVisibility = false;
            
            ErrorStringVisibiblity = isError;
            ComVisible = false;
            GnssInfo.IsDebugGps = false;

            TcOprosVisibility = false;
            TcTableVisibility = false;
            TiTableVisibility = false;
            RstpVisibility = false;

            ProgressVisibility = false;
            ProgressStatusTextVisibility = false;

            EcitTcTableVisibility = false;
            EcitStatTableVisibility = false;

            DATETIMESYNCH = false;

            // nameof gives "CommonExpanderName", so the change is raised on this view model under
            // that name.
            OnPropertyChanged(nameof(Base.CommonExpanderName));
        }

        #endregion

        /// <summary>
        /// The GSM graph is drawn only while its tab is current and the GSM graph is enabled. A
        /// null current tab skips it.
        /// </summary>
        private void RefreshGraph()
        {
            if (Base.CurrentTab?.Name == tbNames.gsmencm && EnableGSMConnection) {Graph(); }
        }

        /// <summary>
        /// Runs on a worker task. The tab name is read through the dispatcher because
        /// Base.CurrentTab is UI state. Both graphs reassign the shared plot field. Whichever ran
        /// last is the one that later InvalidatePlot calls and ResetGraphView act on through
        /// plot.
        /// </summary>
        private async void PaintGraph(Object sender,EventArgs e)
        {
            await Task.Factory.StartNew(() =>
            {
                var currentTabName = string.Empty;
                dispather.Invoke(() => 
                {
                    plot.InvalidatePlot(false);
                    currentTabName = Base.CurrentTab.Name;
                });
                // The PPS graph is drawn on this worker thread; Graph marshals its own collection
                // changes.
                if (currentTabName == tbNames.ptpgnss && EnablePPSGraph)
                {
                    plot = PPSplot;
                    Graph(1);
                    // The PPS axis bound follows the number of points plotted.
                    StatusGraphsTimeAbsMax = StatusPPSGraphs.Count;
                }
                if (currentTabName == tbNames.quarz && EnableQuarzGraph)
                {
                    plot = QuarzPlot;
                    // The quartz graph runs inside the dispatcher. Its own Invoke calls then come
                    // from the UI thread and run directly.
                    dispather.Invoke(() =>
                    {
                        Graph(2);
                    });
                }
                OnPropertyChanged(nameof(EncsBkv));
                dispather.Invoke(() =>
                {
                    plot.InvalidatePlot(true);
                });
            }, TaskCreationOptions.AttachedToParent);
        }

        /// <summary>
        /// Selects the reading for a graph type: 0 is GSM connection status, 1 is the current
        /// GPS-PTP delta, and 2 is the average second length. Any other type gives 0.
        /// </summary>
        private double GetValue(int GraphType = 0)
        {
            switch (GraphType)
            {
                case 0:
                    return GsmInfo.GsmConnectionStatus;
                case 1:
                    return EncsBkv.CurrentDeltaGPSPTP;
                case 2:
                    return EncsBkv.AverageLengthSecondDouble;
            }
            return 0;
        }

        /// <summary>
        /// Adds a point when the series is empty, when every point is to be plotted, or when the
        /// new reading differs from the last point's Y. For example, with plot-all off on the PPS
        /// graph and last Y 12, a reading of 12 adds nothing and 15 adds a point.
        /// </summary>
        private void Graph(int GraphType = 0)
        {
            dispather.Invoke(() =>
            {
                plot.InvalidatePlot(false);
            });
            var val = GetValue(GraphType);
            var isGsmConnectionGraphType = GraphType == 0;
            DateTime t = DateTime.Now;

            // For the GSM graph, the status log is updated before the point is added. That way it
            // compares the new reading with the previous point.
            if (isGsmConnectionGraphType)
            {
                dispather.Invoke(() => 
                { 
                    AddStatusTimeChange(t, 0);
                });
            }

            if ((GraphType == 0 && StatusGraphs.Count == 0) ||
                (GraphType == 1 && StatusPPSGraphs.Count == 0) ||
                (GraphType == 2 && StatusQuarzGraphs.Count == 0) ||
                (!PaintAllPointCheck && GraphType == 0 && StatusGraphs.Last().Y != val) ||
                (!PaintAllPointPPSCheck && GraphType == 1 && StatusPPSGraphs.Last().Y != val) ||
                (!PaintAllPointQuarzCheck && GraphType == 2 && StatusQuarzGraphs.Last().Y != val) || 
                (PaintAllPointCheck && GraphType == 0) || 
                (PaintAllPointPPSCheck && GraphType == 1) ||
                (PaintAllPointQuarzCheck && GraphType == 2))
            {
                // AddStatusGraphPoint reads the value again, so the stored point is that second
                // reading.
                AddStatusGraphPoint(t, GraphType);

                if (isGsmConnectionGraphType)
                {
                    // SIM tracking runs only when a GSM point was actually added.
                    SimSwitchStatus();
                }
            }
            OnPropertyChanged(nameof(StatusPPSValueListCount));
        }

        /// <summary>
        /// Keeps one StatusTimerLog row per run of equal GSM status and updates the duration of the
        /// latest row. For example, statuses 1, 2, 1 produce three rows, and the count for status 1
        /// becomes 2.
        /// </summary>
        private void AddStatusTimeChange(DateTime t, int GraphType = 0)
        {
            double val = GetValue(GraphType);

            CurrentTimerStatus = DateTime.Now - lastChangeStatus;
            // The status that is now ending is the last plotted value, not the new reading.
            CurrentStatus = StatusGraphs.Count > 0 ? StatusGraphs[StatusGraphs.Count - 1].Y : -1;
            if (newItemFlag)
            {
                StatusTimerLog.Add(new StatusGraph());
                newItemFlag = false;
            }

            // Nothing is recorded until the graph has a point.
            if (CurrentStatus < 0) return;
            // The open row is overwritten with the time elapsed since the last change and with the
            // current SIM.
            StatusTimerLog[StatusTimerLog.Count - 1] = new StatusGraph(CurrentTimerStatus, CurrentStatus, GsmInfo.GsmSimSelectString);

            if (CurrentStatus >= 0)
                if (StatusGraphs.Count > 0)
                    if (StatusGraphs[StatusGraphs.Count - 1].Y != val)
                    {
                        // A new reading that differs from the last point closes the row. The next
                        // call opens a new one, timed from t.
                        newItemFlag = true;
                        lastChangeStatus = t;
                        OnPropertyChanged(nameof(StatusTimerLog));
                    }
            int count = StatusTimerLog.Where(x => x.Status == CurrentStatus).ToArray().Length;
            // The status value is used as the index, so it must lie in 0 to 31, the slots made in
            // the constructor.
            AllStatusCountTable[(int)CurrentStatus] = new StatusCount(CurrentStatus, count);
            OnPropertyChanged(nameof(AllStatusCountStringArray));
            OnPropertyChanged(nameof(StatusTimerLog));
        }

        private void AddStatusGraphPoint(DateTime t, int GraphType)
        {
            var val = GetValue(GraphType);
            dispather.Invoke(() =>
            {
                switch (GraphType)
                {
                    case 0:
                        StatusGraphs.Add(new DataPoint(DateTimeAxis.ToDouble(t), val));
                        break;
                    case 1:
                        StatusPPSGraphs.Add(new DataPoint(DateTimeAxis.ToDouble(t), val));
                        break;
                    case 2:
                        StatusQuarzGraphs.Add(new DataPoint(DateTimeAxis.ToDouble(t), val));
                        break;
                }
            });
        }

        /// <summary>
        /// Clears the graph series that belongs to the current tab index (2 GSM, 12 PPS, 13
        /// quartz), then the status log and counters. The EncsBkv counters are reset only while a
        /// device exists.
        /// </summary>
        public void ResetGraphData()
        {
            StatusPPSTables.Clear();
            switch (Base.CurrentTabIndex)
            {
                case 2:
                    // The GSM series is replaced, not cleared, which raises the StatusGraphs
                    // change. lastSimID goes back to -1 so the next SIM reading is recorded as a
                    // switch.
                    StatusGraphs = new ObservableCollection<DataPoint>();
                    StatusSim.Clear();
                    SimTimeBeforeChange.Clear();
                    lastSimID = -1;
                    break;
                case 12:
                    StatusPPSGraphs.Clear();
                    PPSplot.InvalidatePlot(true);
                    break;
                case 13:
                    StatusQuarzGraphs.Clear();
                    break;
            };
            StatusTimerLog = new ObservableCollection<StatusGraph>();
            StatusPPSQuarzTable.Clear();
            // Overwrites the 32 slots made by CreateGSMStatusCountSlots; indexing needs all of them
            // to exist.
            for (int i = 0; i < 32; i++)
            {
                AllStatusCountTable[i] = new StatusCount(i, 0);
            }
            newItemFlag = true;
            if (device == null ) return;
            EncsBkv.LastValue = 0;
            EncsBkv.LostIndexCountMax = 0;
            OnPropertyChanged(nameof(AllStatusCountTable));
            // nameof gives "LastValue" and "LostIndexCountMax", so these changes are raised on
            // this view model under those names.
            OnPropertyChanged(nameof(EncsBkv.LastValue));
            OnPropertyChanged(nameof(EncsBkv.LostIndexCountMax));
        }

        /// <summary>
        /// Applies the same zoom and redraw to each of the four plots, and to plot, which refers to
        /// one of them once a graph or import has assigned it. The ?. operators skip a plot that is
        /// null.
        /// </summary>
        public void ResetGraphView()
        {
            PPSplot?.ZoomAllAxes(0);
            PPSplot?.ZoomAllAxes(1);
            PPSplot?.InvalidatePlot(true);
            QuarzPlot?.ZoomAllAxes(0);
            QuarzPlot?.ZoomAllAxes(1);
            QuarzPlot?.InvalidatePlot(true);
            plot?.ZoomAllAxes(0);
            plot?.ZoomAllAxes(1);
            plot?.InvalidatePlot(true);
            SimPlot?.ZoomAllAxes(0);
            SimPlot?.ZoomAllAxes(1);
            SimPlot?.InvalidatePlot(true);
        }

        /// <summary>
        /// Run once from the constructor. The slot count of 32 must match the loop in
        /// ResetGraphData.
        /// </summary>
        private void CreateGSMStatusCountSlots()
        {
            for (int i = 0; i < 32; i++)
            {
                AllStatusCountTable.Add(new StatusCount());
            }
        }

        /// <summary>
        /// X is a DateTimeAxis time and Y is the SIM number.
        /// </summary>
        private void AddSimGraph(double time, double simID)
        {
                dispather.Invoke(() => StatusSim.Add(new DataPoint(time, simID)));
        }

        /// <summary>
        /// SIM numbers are shown 1-based. The text records how long the previous SIM was active,
        /// measured from lastSimChangeTime, which starts at construction.
        /// </summary>
        private void AddSimStatus(double simID)
        {
            dispather.Invoke(() => AddSimGraph(DateTimeAxis.ToDouble(DateTime.Now), simID + 1));
            dispather.Invoke(() => SimTimeBeforeChange.Add($"SIM-{simID + 1} {DateTime.Now - lastSimChangeTime}"));
            lastSimID = simID;
            lastSimChangeTime = DateTime.Now;
        }

        /// <summary>
        /// Manual refresh. It shows progress, then a task initialises the device if needed and
        /// starts a thread that runs RefreshDevice. IsReadyReceive is set to true here whenever IP
        /// is not null, and the task then clears it so the refresh proceeds.
        /// </summary>
        public void RefreshDeviceClick(Dispatcher d)
        {
            StartGetFullData($"{Localization.getConnectedDeviceInfo}: {CommonInfo.FullNameDevice}", null);
            OnPropertyChanged(nameof(IP));

            if (IP != null)
            {
                IsReadyReceive = true;
            }

            Task.Factory.StartNew(() =>
            {
                if (IsReadyReceive)
                {
                    IsReadyReceive = false;

                    // Initialises when there is no connection yet or the device type is still
                    // unknown.
                    if (conn == null || CommonInfo.DevId == 0)
                    {
                        InitDevice();
                    }

                    if (CommonInfo.DevId > 0)
                    {
                        // The refresh runs on its own thread, which the task does not wait for.
                        updateThread = new Thread(() => { RefreshDevice(dispather, DateTime.Now); });
                        updateThread.Start();
                        ConnectedDeviceName = string.Empty;
                    }
                    else
                    {
                        // Without an identified device there is nothing to refresh, so the
                        // progress display is hidden.
                        ProgressVisibility = false;
                        ProgressStatusTextVisibility = false;
                    }
                }
                // Raised whether or not a refresh thread was started. RefreshDevice raises it
                // again when it finishes.
                OnFinishGetFullData?.Invoke(null, null);

            }, TaskCreationOptions.AttachedToParent);
        }

        /// <summary>
        /// One poll cycle: reset the per-OID statistics, re-initialise if the connection settings
        /// changed, read the data, write logs and time the pass. Both Update and RefreshDeviceClick
        /// call it. conn must already exist, because its timeout is set first.
        /// </summary>
        public void RefreshDevice(Dispatcher d, DateTime t, bool PressUpdateButton = false)
        {
            conn.timeoutRecieve = Base.Timeout;
            try
            {
                // Per-OID times and counts restart at 0 each cycle, so ReceiveData's totals and
                // TimeSum cover one cycle. Any exception during this reset is swallowed.
                foreach (var status in Statuses)
                {
                    status.Time = 0;
                    status.ResponseCount = 0;
                }
            }
            catch { }

            // The t argument is replaced by the current time, so TimePoolRecieve measures from
            // this point.
            t = DateTime.Now;
            if (IP == null || device == null) return;

            StartGetFullData($"{Localization.getConnectedDeviceInfo}: {CommonInfo.FullNameDevice}", null);

            if (device == null || CommonInfo.DevId == 0 || !conn.community.Equals(Base.Community) || (Port != conn.iep.Port && Port > 0))
            {
                d.Invoke(() => InitTask());
            }

            // A host that changed to a different address stops polling and re-initialises, instead
            // of reading from the old device.
            if (IP.Equals(conn?.iep.Address))
            {
                GetSNMPData();
            }
            else
            {
                RunStatus = false;
                InitDevice();
            }

            // The host field is editable again once polling has stopped.
            HostChangeEnabled = !RunStatus;
            WriteLog();
            OnPool?.Invoke(null, new EventArgs());
            // Milliseconds since the start of this cycle. The poll loop subtracts this from Delay.
            TimePoolRecieve = (DateTime.Now - t).TotalMilliseconds;
            OnPropertyChanged(nameof(TotalMemory));
            OnFinishGetFullData.Invoke(null, null);
        }

        public void InitDevice()
        {
            InitTask();
        }

        /// <summary>
        /// When SIM re-switch tracking is on, parses the selected SIM (0 if it fails to parse) and
        /// extends the SIM graph. On the first call with SIM "0", AddSimStatus adds Y=1, the
        /// count-1 branch copies it, and the count&gt;1 branch adds another Y=1, giving three
        /// points. After that, each call adds one point, plus one more when the SIM changes.
        /// </summary>
        private void SimSwitchStatus()
        {
            if (EnableSIMReswitch)
            {
                double.TryParse(GsmInfo.GsmSimSelect, out double simID);
                dispather.Invoke(() =>
                {
                    if (simID != lastSimID)
                    {
                        AddSimStatus(simID);
                    }
                    if (StatusSim.Count == 1)
                    {
                        StatusSim.Add(new DataPoint(DateTimeAxis.ToDouble(DateTime.Now), StatusSim[0].Y));
                    }
                    if (StatusSim.Count > 1)
                    {
                        StatusSim.Add(new DataPoint(DateTimeAxis.ToDouble(DateTime.Now), simID + 1));
                    }
                });
            }
        }

        /// <summary>
        /// Loads the saved configuration and builds the settings object from it. Bindings on Delay
        /// and TimeOut are refreshed because both read config.
        /// </summary>
        private void ReadSettings()
        {
            config = new SettingSaveLoad().Load();
            mainsetting = new MainSetting(config);
            OnPropertyChanged(nameof(Delay));
            OnPropertyChanged(nameof(TimeOut));
        }

        /// <summary>
        /// Reads the uptime OID through conn and stores it as text in CommonInfo.UpOfTime, passing
        /// the previous value to Validater.ValidateObject.
        /// </summary>
        private void GetUpOfTime()
        {
            CommonInfo.UpOfTime = Validater.ValidateObject(conn.SnmpPacketRequest(OidCommon.oidESUpOfTime), CommonInfo.UpOfTime).ToString();
        }

        /// <summary>
        /// Takes one data reading and redraws the GSM graph if its tab is current. Any exception is
        /// swallowed, so a failed read leaves the previous values on screen.
        /// </summary>
        private void GetSNMPData()
        {
            try
            {
                GetUpOfTime();
                dispather.Invoke(() => RefreshGraph());
                Base.SetInfoCycle();

                // The date/time sync panel can only be turned off here, once the device's debug
                // UTC seconds are missing or "0".
                if (DATETIMESYNCH)
                {
                    DATETIMESYNCH = EncsBkv.DebugSnmpSecondUTCsec != null && EncsBkv.DebugSnmpSecondUTCsec?.ToString() != "0";
                }
                // The UTC/local time panel is turned off when either time string comes back empty.
                if (UTCLOCALTIME)
                {
                    UTCLOCALTIME = SynhronizationInfo.DiagUTCtimeString != string.Empty && SynhronizationInfo.DiagLocalTimeString != string.Empty;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Toggles polling for a usable address. Starting stamps the PPS test start time. Stopping
        /// clears poolThread, so the running loop exits at its next check.
        /// </summary>
        private void Pool()
        {
            if (IP == null || IP.Equals(IPAddress.Any)) return;

            RunStatus = !RunStatus;
            HostChangeEnabled = !RunStatus;

            if (RunStatus)
            {
                DateTimePpsTestStart = DateTime.Now;
            }
            else
            {
                poolThread = null;
                GC.Collect();
            }

            if (device != null)
            {
                device.FlagStarting = true;
            }
            // Runs on both start and stop. After a stop, the new thread finds RunStatus false and
            // exits at once.
            Update();
        }

        /// <summary>
        /// Identifies the device first if needed. Polling toggles only when a device type is known.
        /// </summary>
        public void PoolingDevice(Dispatcher d)
        {
            if (conn == null || CommonInfo.DevId == 0)
            {
                InitDevice();
            }

            if (CommonInfo.DevId > 0)
            {
                Pool();
            }
        }

        /// <summary>
        /// Opens a new settings window each time, sharing the same config object.
        /// </summary>
        private void MainSettingViewShow()
        {
            var window = new MainSetting(config);
            window.Show();
        }

        public void Current_Exit()
        {
            // Clearing RunStatus ends the poll loop at its next check.
            RunStatus = false;
            Application.Current.Shutdown();
        }

        public void Current_CloseWindow()
        {
            RunStatus = false;
        }

        /// <summary>
        /// Runs the search, then refreshes the list binding.
        /// </summary>
        public void Suggest(Dispatcher disp)
        {
            Suggest();
            OnIpAddressListChanged();
        }

        /// <summary>
        /// Passes the response timeout and community to GetDevices, searches by the selected device
        /// type, and takes the resulting address list.
        /// </summary>
        public void Suggest()
        {
            GetDevices.RespTimeOut = config.RespTimeOut;
            GetDevices.Community = Base.Community;
            GetDevices.Suggest(DevTypeIndex);
            IPAddressList = GetDevices.IPAddr;
        }

        private void Update()
        {
            // A background thread, so it does not keep the process alive. The loop ends when
            // RunStatus is cleared, a newer poll thread replaces it, or the application is gone.
            poolThread = new Thread(() =>
            {
                while (RunStatus && poolThread == Thread.CurrentThread && Application.Current != null)
                {
                    cycleStart = DateTime.Now;
                    RefreshDevice(dispather, cycleStart);
                    // Sleeps for whatever is left of Delay after the refresh. With Delay 1000: a
                    // 300 ms refresh gives sub 700, dly 1700, DelayCalc 700, so it sleeps 700. A
                    // 1200 ms refresh gives DelayCalc -200, so it sleeps 0. A 2500 ms refresh
                    // gives dly -500, which falls back to Delay, so DelayCalc is 0.
                    dly = Delay + (int)TimePoolDelaySub;
                    DelayCalc = (dly > 0 ? dly : Delay) - Delay;
                    DelayCalcInt = DelayCalc > 0 ? DelayCalc : 0;
                    Thread.Sleep(DelayCalcInt);
                    // Measures the whole cycle, refresh and sleep together.
                    TimePoolDelay = (int)(DateTime.Now - cycleStart).TotalMilliseconds;
                }
            }) { IsBackground = true };
            poolThread.Start();
        }

        /// <summary>
        /// Picks the reset routine for the device type. encs3m and encs3mEX share one routine, and
        /// other types do nothing. IP must be non-null because its text is passed on.
        /// </summary>
        public void ResetDevice(int DevID)
        {
            CurrentTimerStatus = default(TimeSpan);
            switch (DevID)
            {
                case (int)DeviceID.encs3m:
                    ResetDeviceClass.ENKSReset(device, IP.ToString(), Password);
                    break;
                case (int)DeviceID.enmuD:
                    ResetDeviceClass.ENMUDReset(device, IP.ToString(), Password);
                    break;
                case (int)DeviceID.encm3:
                    ResetDeviceClass.ENKMReset(device, IP.ToString(), Password);
                    break;
                case (int)DeviceID.encs3mEX:
                    ResetDeviceClass.ENKSReset(device, IP.ToString(), Password);
                    break;
                case (int)DeviceID.encsBkv:
                    ResetDeviceClass.BKVReset(device, IP.ToString(), Password);
                    break;
                case (int)DeviceID.enmuAv31:
                    ResetDeviceClass.ENMUAReset(device, IP.ToString(), Password);
                    break;
            }
        }

        /// <summary>
        /// Opens the reset dialog for the current device type. Without a device, a message is shown
        /// and the dialog stays closed.
        /// </summary>
        public void ResetDevicePass()
        {
            var window = new ResetDeviceWindow { WindowStartupLocation = WindowStartupLocation.CenterScreen };
            window.DataContext = this;
            if (device == null)
            {
                MessageBox.Show("Устройство не выбрано", Localization.reboot, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            window.DevID = CommonInfo.DevId;
            window.ShowDialog();
        }

        /// <summary>
        /// Opens the connection dialog only when a device has been set up.
        /// </summary>
        public void SetConnectionWindow()
        {
            var window = new SetConnection { WindowStartupLocation = WindowStartupLocation.CenterScreen };
            window.DataContext = this;
            if (device == null)
            {
                MessageBox.Show("Устройство не выбрано", "Community", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            window.ShowDialog();
        }

        public override string ToString()
        {
            return CommonInfo.FullName;
        }

        /// <summary>
        /// Runs once per refresh and appends a row to each enabled log.
        /// </summary>
        private void WriteLog()
        {
            if (AutoSavePPSLogChecked)
            {
                WritePPSLog(dispather);
            }
            if (EnablePtpLogFlag)
            {
                WritePTPv2Log(dispather);
            }
            if (AutoSaveQuarzLogChecked)
            {
                WriteQuarzLog(dispather);
            }
        }

        private void ExportPpsCsvCommand(Dispatcher d)
        {
            ExportPpsCsv(d);
        }

        /// <summary>
        /// For ENCS-BKV and ENMU-A v31, the ENMU common block is read before its fields are
        /// written.
        /// </summary>
        private void WritePTPv2Log(Dispatcher d)
        {
            if (CommonInfo.DevId == (int)DeviceID.encsBkv || CommonInfo.DevId == (int)DeviceID.enmuAv31) Base.GetEnmuCommon();
            ExportPTPCSV(d, !Base.enmuTabExpander);
        }

        /// <summary>
        /// Applies only to ENCS-BKV. PPS diagnostics are read here only when the PTP/GNSS tab is
        /// not the current tab. Errors are ignored.
        /// </summary>
        private void WritePPSLog(Dispatcher d)
        {
            if (CommonInfo.DevId == (int)DeviceID.encsBkv)
            {
                try
                {
                    if (dispather.Invoke(() => Base.CurrentTab.Name) != tbNames.ptpgnss)
                    {
                        Base.GetPPSdiag();
                    }
                    ExportPpsCsv(d, true);
                    //обновление предыдущего значения смены состояния для расчёта дельт
                    EncsBkv.LastValueForWriteLog = EncsBkv.IndexDeltaGPSPTP;
                }
                catch { }
            }
        }

        private void WriteQuarzLog(Dispatcher d)
        {
            // The tab name is read on the dispatcher because the current tab is UI state.
            var tabName = d.Invoke(() => Base.CurrentTab?.Name);
            if (CommonInfo.DevId == (int)DeviceID.encsBkv && tabName != tbNames.quarz)
                Base.GetPPSQuarzDiag();
            ExportCSVQuarz(d, !Base.enmuTabExpander);
        }

        /// <summary>
        /// Passes the working directory, where the PPSCSV, PPSCSV_QUARZ and Log folders are
        /// created, to Process.Start.
        /// </summary>
        private void OpenLogExplorer(Dispatcher d)
        {
            Process.Start(Directory.GetCurrentDirectory());
        }

        /// <summary>
        /// With autoSave, appends one row to a file named from the test start minute, the device
        /// name and the serial. For example, serial "12/34" gives "…-12-34-ptpgnss.csv", and serial
        /// "?" gives "not-set-serial". Without autoSave, it writes the plotted PPS points to a new
        /// file. Errors go to OnError.
        /// </summary>
        private void ExportPpsCsv(Dispatcher d, bool autoSave = false)
        {
            try
            {
                if (!Directory.Exists("PPSCSV"))
                {
                    Directory.CreateDirectory("PPSCSV");
                    // A newly created folder holds no records yet, so the count restarts.
                    PpsRecordCount = 0;
                }

                string timeStr = DateTimePpsTestStart.ToString("dd-MM-yyyy-HH-mm");
                string serialStr = CommonInfo.SerialNumber.Replace('/', '-');
                serialStr = serialStr.Equals("?") ? "not-set-serial" : serialStr;
                var filename = "PPSCSV/" + timeStr + "-" + CommonInfo.Name + "-" + serialStr + "-ptpgnss.csv";
                if (!File.Exists(filename) & autoSave)
                {
                    PpsRecordCount = 0;
                    StreamWriter wr = File.AppendText(filename);
                    wr.WriteLine("Date;Time;CurrentDeltaGPSPTP;IndexDeltaGPSPTP;MinMinuteDeltaGPSPTP;AverageMinuteDeltaGPSPTP;MaxMinuteDeltaGPSPTP;MinHourDeltaGPSPTP;AverageHourDeltaGPSPTP;MaxHourDeltaGPSPTP;Request error;");
                    wr.Close();
                }
                if (autoSave)
                {
                    StreamWriter wr = File.AppendText(filename);
                    wr.WriteLine(DateTime.Now.ToString("dd.MM.yyyy;HH:mm:ss.fff") + ";" +
                                string.Format("{0};", EncsBkv.CurrentDeltaGPSPTP) +
                                string.Format("{0};", EncsBkv.IndexDeltaGPSPTP) +
                                string.Format("{0};", EncsBkv.MinMinuteDeltaGPSPTP) +
                                string.Format("{0}; ", EncsBkv.AverageMinuteDeltaGPSPTP) +
                                string.Format("{0}; ", EncsBkv.MaxMinuteDeltaGPSPTP) +
                                string.Format("{0}; ", EncsBkv.MinHourDeltaGPSPTP) +
                                string.Format("{0}; ", EncsBkv.AverageHourDeltaGPSPTP) +
                                string.Format("{0}; ", EncsBkv.MaxHourDeltaGPSPTP) +
                                $"{(EncsBkv.ConnectError ? 1 : 0)}; ");
                    wr.Close();
                    PpsRecordCount++;
                }
                else
                {
                    // The manual export is named from the serial, with leading and trailing dashes
                    // trimmed, and the current minute.
                    StreamWriter w = new StreamWriter("PPSCSV/" + serialStr.Trim('-') + "-" + DateTime.Now.ToString("ddMMyyyyHHmm") + ".csv");
                    for (int i = 0; i < StatusPPSGraphs.Count; i++)
                    {
                        // The space in "dd.MM.yyyy HH:mm:ss.fff" becomes ';'. Date and time are
                        // then separate columns, as in the auto-save file that ImportCSV_PPS also
                        // reads.
                        var time = DateTimeAxis.ToDateTime(StatusPPSGraphs[i].X).ToString("dd.MM.yyyy HH:mm:ss.fff").Replace(' ', ';');
                        w.WriteLine($"{time};{StatusPPSGraphs[i].Y}");
                    }
                    w.Close();
                }
            }
            catch (Exception ex)
            {
                OnError(ex, null);
            }
        }

        /// <summary>
        /// Writes only in auto-save mode: one row per call with time, average second length and
        /// GNSS temperature.
        /// </summary>
        private void ExportCSVQuarz(Dispatcher d, bool autoSave = false)
        {
            if (!autoSave)
                return;

            if (!Directory.Exists("PPSCSV_QUARZ"))
            {
                Directory.CreateDirectory("PPSCSV_QUARZ");
            }

            string timeStr = DateTimeQuarzTestStart.ToString("dd-MM-yyyy-HH-mm");
            string serialStr = CommonInfo.SerialNumber.Replace('/', '-');
            serialStr = serialStr.Equals("?") ? "not-set-serial" : serialStr;
            StreamWriter wr = File.AppendText("PPSCSV_QUARZ/" + timeStr + "-" + CommonInfo.Name + "-" + serialStr + "-quarz.csv");
            // The decimal point is written as a comma. The importer reads this third column with
            // the comma as the decimal point, whatever the culture.
            wr.WriteLine(DateTime.Now.ToString("dd.MM.yyyy;HH:mm:ss.fff") + ";" +
                        EncsBkv.AverageLengthSecond.Replace('.', ',') + ";" +
                        $"{GnssInfo.GpsStatusTemperatureValue};");
            wr.Close();
            RecordCount++;
        }

        /// <summary>
        /// Loads a quartz log into the quartz graph. X is the line number and Y is the third
        /// column. Cancelling the dialog leaves the graph cleared. A line with fewer than three
        /// fields or an unparsable value stops the load and reports through OnError.
        /// </summary>
        private void ImportCSV_Quarz(Dispatcher d)
        {
            plot = QuarzPlot;
            System.Windows.Forms.OpenFileDialog openFile = new System.Windows.Forms.OpenFileDialog
            {
                DefaultExt = "csv(*.csv)|*.csv",
                InitialDirectory = Path.Combine(Directory.GetCurrentDirectory(), "PPSCSV_QUARZ"),
            };
            d.Invoke(() => openFile.ShowDialog());
            Task.Run(() => 
            {
                d.Invoke(() => { StatusQuarzGraphs.Clear(); });
                ObservableCollection<DataPoint> points = new ObservableCollection<DataPoint>();
                if (openFile.FileName.Length > 0)
                {
                    try
                    {
                        string[] lines = File.ReadAllLines(openFile.FileName);
                        RecordCount = lines.Length;
                        for (int i = 0; i < lines.Length; i++)
                        {
                            string[] data = lines[i].Split(';');
                            // For example, a third column of "0,999" becomes "0.999" and parses as
                            // 0.999 under the invariant culture.
                            points.Add(new DataPoint(i, double.Parse(data[2].Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture)));
                        }
                        StatusQuarzGraphs = points;
                        StatusGraphsTimeQuarzAbsMax = lines.Length;
                        OnPropertyChanged(nameof(StatusQuarzGraphs));
                    }
                    catch (Exception ex)
                    {
                        OnError(ex, null);
                    }
                }
            });
        }

        /// <summary>
        /// Loads a PPS CSV, from a manual export or an auto-save log, into the PPS graph on a task.
        /// X is each line's date and time, and Y is the third column. Faults in the task reach
        /// OnError through the continuation.
        /// </summary>
        private void ImportCSV_PPS(Dispatcher d)
        {
            plot = PPSplot;
            ObservableCollection<DataPoint> StatusPPSGraphsTemp = new ObservableCollection<DataPoint>();

            try
            {
                Task.Factory.StartNew(() =>
                {
                    System.Windows.Forms.OpenFileDialog openFile = new System.Windows.Forms.OpenFileDialog
                    {
                        DefaultExt = "csv(*.csv)|*.csv",
                        InitialDirectory = Path.Combine(Directory.GetCurrentDirectory(), "PPSCSV")
                    };

                    d.Invoke(() => openFile.ShowDialog());

                    if (openFile.FileName.Length > 0)
                    {
                        PpsRecordCount = 0;
                        StatusPPSGraphsTemp.Clear();
                        // Closed however the loop ends: at the end, on a return or on a throw.
                        using (StreamReader rd = new StreamReader(openFile.FileName))
                        while (!rd.EndOfStream)
                        {
                            string line = rd.ReadLine();
                            // Counts every line, including a header or a skipped one.
                            PpsRecordCount++;
                            string[] data = line.Split(';');
                            string[] timeString = data[1].Split(':');

                            // A time field without ':', such as the auto-save header's "Time",
                            // skips the line.
                            if (timeString.Length == 1)
                            {
                                continue;
                            }

                            // "12:30:45.123" gives seconds "45" and milliseconds "123". "12:30:45"
                            // has no '.', so the milliseconds default to "0".
                            string[] timeStringMs = timeString[2].Split('.');

                            if (timeStringMs.Length == 1)
                            {
                                timeStringMs = new string[2];
                                timeStringMs[0] = timeString[2].Split('.')[0];
                                timeStringMs[1] = "0";
                            }

                            string[] dateString = data[0].Split('.');
                            double doubleVal = 0;

                            if (StatusPPSGraphs == null)
                            {
                                return;
                            }

                            if (data.Length >= 3)
                                if (double.TryParse(data[2], out doubleVal))
                                {
                                        StatusPPSGraphsTemp.Add(new DataPoint(DateTimeAxis.ToDouble(new DateTime(
                                            int.Parse(dateString[2]), int.Parse(dateString[1]), int.Parse(dateString[0]),
                                            int.Parse(timeString[0]), int.Parse(timeString[1]), int.Parse(timeStringMs[0]), int.Parse(timeStringMs[1]))),
                                            doubleVal));
                                }
                        }
                        StatusGraphsTimeAbsMax = PpsRecordCount;
                        System.Windows.Forms.MessageBox.Show("Read complete");
                        // The loaded points replace the bound collection on the UI thread, in one
                        // assignment.
                        d.Invoke(() => StatusPPSGraphs = StatusPPSGraphsTemp);
                    }
                }, TaskCreationOptions.AttachedToParent).ContinueWith(task => OnError(task.Exception.InnerException, null), TaskContinuationOptions.OnlyOnFaulted);
                d.Invoke(() =>
                {
                    plot.InvalidatePlot(true);
                });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Appends one row of PTP state to Log/&lt;name&gt;-&lt;serial&gt;.csv, writing the header
        /// when the file does not exist yet. Any failure sets the error text instead of throwing.
        /// </summary>
        private void ExportPTPCSV(Dispatcher d, bool AdditionalPoolEnabled)
        {
            var LogFilename = Path.Combine("Log", CommonInfo.Name + "-" + CommonInfo.SerialNumber + ".csv");

            try
            {
                ErrorString = string.Empty;
                Directory.CreateDirectory("Log");

                if (!File.Exists(LogFilename))
                {
                    using (StreamWriter wr = new StreamWriter(new FileStream(LogFilename, FileMode.OpenOrCreate), System.Text.Encoding.Default))
                    {
                        wr.WriteLine("Дата;Время;РежимPTP;Время устройства;Синхронизация;Syntonize;Synhronize;nsAdjClock;Grandmasterclockclass;" +
                            "Grandmasterclockaccuracy;NumClockMaster;NumEmptyClockMaster;NumClockNotQual;NumEmptyClockNotQual;CountInitNewMaster;CountPTPinit;DelayMeshPathEth0;" +
                                "DelayMeshPathEth1;Millisecond;InternalSecond;MillisecondPPS;NumOfInterfaces;Header;Announce;Sync;Delay;IndexEmptyForeignMasterDS;IndexMasterDS;IndexEmptyNonQualifiedDS;IndexNonQualifiedDS;" +
                                    "ErrorPTPlist;StatisticDeltaNsec;ReadTimePTP, ms;WaitDelayRespOnPort;WaitCorrect, ms;StartSyntonize;DelayMeshPath;StartSendInterval;StartRxInterval;Triggertime;SignPTPsnsRATEbuffered;PTPsnsRATEbuffered;PTPclkCTLbuffered;" +
                                        "SendXDelayReqMsEth0;SendXDelayReqMsEth1;DelayRespCount;");
                    }
                }
                using (StreamWriter wr = new StreamWriter(new FileStream(LogFilename, FileMode.Append), System.Text.Encoding.Default))
                {
                    wr.WriteLine(DateTime.Now.ToShortDateString() + ";" + DateTime.Now.ToString("H:mm:ss.fff") + ";" +
                        string.Format("{0};", EnmuADevice.enablePTP) +
                        string.Format("{0};", EnmuADevice.secondKSZ8463) +
                        string.Format("{0};", EnmuADevice.ptpSynh) +
                        string.Format("{0};", EnmuADevice.ptpSyntonize) +
                        string.Format("{0};", EnmuADevice.ptpSynhronize) +
                        string.Format("{0};", EnmuADevice.nsAdjClock) +
                        string.Format("{0};", EnmuADevice.GrandmasterClockClass) +
                        EnmuADevice.GrandmasterClockAccuracy + ";" +
                        string.Format("{0};", EnmuADevice.ptpNumClockMaster) +
                        string.Format("{0};", EnmuADevice.ptpNnumEmptyClockMaster) +
                        string.Format("{0};", EnmuADevice.ptpNumClockNotQual) +
                        string.Format("{0};", EnmuADevice.ptpNumEmptyClockNotQual) +
                        string.Format("{0};", EnmuADevice.ptpCountInitNewMaster) +
                        string.Format("{0};", EnmuADevice.ptpCountPTPinit) +
                        string.Format("{0};", EnmuADevice.ptpDelayMeshPathEth0) +
                        string.Format("{0};", EnmuADevice.ptpDelayMeshPathEth1) +
                        string.Format("{0};", EnmuADevice.millisecond) +
                        string.Format("{0};", EnmuADevice.internalSecond) +
                        string.Format("{0};", EnmuADevice.millisecondPPS) +
                        string.Format("{0};", EnmuADevice.numOfInterfaces) +
                        string.Format("{0};", EnmuADevice.ptpHeader) +
                        string.Format("{0};", EnmuADevice.ptpAnnounce) +
                        string.Format("{0};", EnmuADevice.ptpSync) +
                        string.Format("{0};", EnmuADevice.ptpDelay) +
                        string.Format("{0};", EnmuADevice.indexEmptyForeignMasterDS) +
                        string.Format("{0};", EnmuADevice.indexMasterDS) +
                        string.Format("{0};", EnmuADevice.indexEmptyNonQualifiedDS) +
                        string.Format("{0};", EnmuADevice.indexNonQualifiedDS) +
                        string.Format("{0};", EnmuADevice.ptpErrorPTPspisok) +
                        string.Format("{0};", EnmuADevice.ptpStatisticDeltaNsec) +
                        string.Format("{0};", EnmuADevice.msReadTimePTP) +
                        string.Format("{0};", EnmuADevice.ptpWaitDelayRespOnPort) +
                        string.Format("{0};", EnmuADevice.ptpWaitCorrectMS) +
                        string.Format("{0};", EnmuADevice.ptpStartSyntonize) +
                        string.Format("{0};", EnmuADevice.ptpDelayMeshPath) +
                        string.Format("{0};", EnmuADevice.ptpStartSendInterval) +
                        string.Format("{0};", EnmuADevice.ptpStartRxInterval) +
                        string.Format("{0};", EnmuADevice.ptpTriggerTime) +
                        string.Format("{0};", EnmuADevice.signPTPsnsRATEbuffered) +
                        string.Format("{0};", EnmuADevice.ptpPTPsnsRATEbuffered) +
                        string.Format("{0};", EnmuADevice.ptpPTPclkCTLbuffered) +
                        string.Format("{0};", EnmuADevice.ptpSendXDelayReqMsEth0) +
                        string.Format("{0};", EnmuADevice.ptpSendxDelayReqMsEth1) +
                        string.Format("{0};", EnmuADevice.ptpDelayRespCount) +
                        string.Format("{0};", EnmuADevice.ptpDelayRespCount));
                    wr.Close();
                }
            }
            catch
            {
                ErrorString = "Ошибка записи в лог файл";
            }
        }

        /// <summary>
        /// Saves the TCP socket table to a file the user picks. The first socket string goes into
        /// the interface column and the second, when present, into the type column. With no file
        /// name, for example after cancelling, the FileStream fails and the error is swallowed.
        /// </summary>
        private void ExportTCPTableCSV()
        {
            System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
            saveDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            saveDialog.ShowDialog();

            try
            {
                using (StreamWriter wr = new StreamWriter(new FileStream(saveDialog.FileName, FileMode.Create), System.Text.Encoding.Default))
                {
                    wr.WriteLine("ID;Интерфейс;Протокол;Состояние;Тип;IP;Порт;Удал.IP;Удал.Порт;Кол - во подключений;Принято;Принято(сессия);Отправлено;Отправлено(сессия); ");
                    foreach (var item in Base.TcpSockets)
                    {
                        var type = item.TSPSocketStringArray.Length >= 2 ? item.TSPSocketStringArray[1] : "";
                        wr.WriteLine(
                                    $"{item.TCPsocketsIndex};" +
                                    item.TSPSocketStringArray[0] + ";" +
                                    item.TCPProtocol + ";" +
                                    item.TCPsocketsStateString + ";" +
                                    type + ";" +
                                    item.LocalIP + ";" +
                                    item.LocalPort + ";" +
                                    item.RemoteIP + ";" +
                                    item.RemotePort + ";" +
                                    item.ReOpenCount + ";" +
                                    item.InOctets + ";" +
                                    item.InOctetsInSession + ";" +
                                    item.OutOctets + ";" +
                                    item.OutOctetsInSession + ";"
                                    );
                    }
                    wr.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Saves the GSM status points to a file the user picks. The SIM column uses the SIM
        /// selected at export time for every row, counted from 1.
        /// </summary>
        private void ExportGsmCSV()
        {
            System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
            saveDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            saveDialog.ShowDialog();

            try
            {
                using (StreamWriter wr = new StreamWriter(new FileStream(saveDialog.FileName, FileMode.Create), System.Text.Encoding.Default))
                {
                    wr.WriteLine("№ симкарты;Время состояния;Состояние;");
                    foreach (var item in StatusGraphs)
                    {
                        double.TryParse(GsmInfo.GsmSimSelect, out double simID);
                        wr.WriteLine($"{simID + 1};{DateTimeAxis.ToDateTime(item.X)};{item.Y};");
                    }
                    wr.Close();
                }
            }
            catch { }
        }


        /// <summary>
        /// Pairs a timestamp with a plot point. The second constructor derives the point's X from
        /// the same time through DateTimeAxis.
        /// </summary>
        public class PPSDataPoint : NotifyPropertyChanged
        {
            DateTime _date;
            DataPoint _DataPointItem;

            public DateTime Date
            {
                get => _date;
                set { _date = value; OnPropertyChanged(nameof(Date)); }
            }

            public DataPoint DataPointItem
            {
                get => _DataPointItem;
                set { _DataPointItem = value; OnPropertyChanged(nameof(DataPointItem)); }
            }

            public PPSDataPoint(DateTime t, DataPoint dp)
            {
                Date = t;
                DataPointItem = dp;
            }
            public PPSDataPoint(DateTime t, double value)
            {
                Date = t;
                DataPointItem = new DataPoint(DateTimeAxis.ToDouble(t), value);
            }
        }

        /// <summary>
        /// Signature shared by the view model's and Base's events. Several handlers here receive
        /// data, such as a Status or an Exception, through sender.
        /// </summary>
        public delegate void EventMethod(Object sender, EventArgs e);
    }
}
