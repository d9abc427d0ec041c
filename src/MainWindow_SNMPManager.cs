/*
 * Holds the shared display state and helpers behind a device diagnostics window. MemoryInfo and
 * SynhronizationInfo keep process-wide static values. Their setters raise a static
 * StaticPropertyChanged event so that bindings to static properties refresh. Parser turns raw
 * status codes, strings and numbers into display text. TcpSocket is one notifying row per TCP
 * socket: assigning its interface string parses it and, as a side effect, fills in its protocol
 * columns. The small structs carry status points, MainSetting edits and saves the polling
 * settings, and ResetDeviceClass builds device objects from a host, the common serial number and a
 * password, then calls Connect on each.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using SNMPDiagWPF.Properties;
using Localization = SNMPDiagWPF.Properties.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UDPDeviceReset;

namespace SNMPDiagWPF
{
    /// <summary>
    /// All members are static, so there is one set of memory figures per process, shared by every
    /// binding that reads them.
    /// </summary>
    public class MemoryInfo
    {
        private static double _freeFastMemory;
        private static double _freeSlowMemory;

        /// <summary>
        /// These public fields back the slow-memory progress-bar properties and
        /// GetSlowMemoryString. Writing them directly raises no notification.
        /// </summary>
        public static double slowMemorySize;
        public static double slowMemoryInUse;
        /// <summary>
        /// Backing field shared by fastMemorySize and FastMemorySizeProgressBar.
        /// </summary>
        private static double _fastMemorySize;
        /// <summary>
        /// Backs both FastMemoryInUse and FastMemoryInUseProgressBar, so a write through either one
        /// changes what the other returns.
        /// </summary>
        public static double fastMemoryInUse;
        public static long diagAverageMainCycle;
        public static long diagMaxMainCycle;
        /// <summary>
        /// Not recomputed from the size fields. The caller has to assign SlowMemoryString or
        /// FastMemoryString, for example with the result of the Get...String methods, for the text
        /// to change.
        /// </summary>
        public static string _SlowMemoryString;
        public static string _FastMemoryString;


        /// <summary>
        /// WPF looks for a static event with this name and signature to update bindings to static
        /// properties. The sender is null because no instance exists.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;
        private static void OnStaticPropertyChanged(string property_name)
        {
            // With no subscribers the event is null, so raising it is skipped.
            if (StaticPropertyChanged != null)
                StaticPropertyChanged(null, new PropertyChangedEventArgs(property_name));
        }

        public static double freeFastMemory
        {
            get
            {
                return _freeFastMemory;
            }
            set
            {
                _freeFastMemory = value;
                OnStaticPropertyChanged("freeFastMemory");
            }
        }

        public static double freeSlowMemory
        {
            get
            {
                return _freeSlowMemory;
            }
            set
            {
                _freeSlowMemory = value;
                OnStaticPropertyChanged("freeSlowMemory");
            }
        }

        /// <summary>
        /// The getter truncates the stored double toward zero, e.g. 511.9 gives 511. The setter
        /// widens the int back into the double field.
        /// </summary>
        public static int SlowMemorySizeProgressBar
        {
            get
            {
                return (int)slowMemorySize;
            }
            set
            {
                slowMemorySize = value;
                OnStaticPropertyChanged("SlowMemorySizeProgressBar");
            }
        }

        public static int SlowMemoryInUseProgressBar
        {
            get
            {
                return (int)slowMemoryInUse;
            }
            set
            {
                slowMemoryInUse = value;
                OnStaticPropertyChanged("SlowMemoryInUseProgressBar");
            }
        }

        /// <summary>
        /// Also raises FastMemorySizeProgressBar, because that property reads the same field.
        /// </summary>
        public static double fastMemorySize
        {
            get
            {
                return _fastMemorySize;
            }
            set
            {
                _fastMemorySize = value;
                OnStaticPropertyChanged("fastMemorySize");
                OnStaticPropertyChanged("FastMemorySizeProgressBar");
            }
        }

        /// <summary>
        /// Writes through the fastMemorySize property, so FastMemorySizeProgressBar is announced
        /// twice per set: once there and once here.
        /// </summary>
        public static int FastMemorySizeProgressBar
        {
            get
            {
                return (int)fastMemorySize;
            }
            set
            {
                fastMemorySize = value;
                OnStaticPropertyChanged("FastMemorySizeProgressBar");
            }
        }

        /// <summary>
        /// Each of the two in-use setters raises the other's name as well, since both read
        /// fastMemoryInUse.
        /// </summary>
        public static double FastMemoryInUse
        {
            get
            {
                return fastMemoryInUse;
            }
            set
            {
                fastMemoryInUse = value;
                OnStaticPropertyChanged("FastMemoryInUse");
                OnStaticPropertyChanged("FastMemoryInUseProgressBar");
            }
        }

        /// <summary>
        /// Also raises FastMemoryString even though _FastMemoryString itself is left unchanged.
        /// </summary>
        public static int FastMemoryInUseProgressBar
        {
            get
            {
                return (int)fastMemoryInUse;
            }
            set
            {
                fastMemoryInUse = value;
                OnStaticPropertyChanged("FastMemoryInUseProgressBar");
                OnStaticPropertyChanged("FastMemoryString");
            }
        }

        /// <summary>
        /// The getter narrows through an int cast before returning a long, so a value comes back
        /// unchanged only while it lies within the int range.
        /// </summary>
        public static long DiagAverageMainCycle
        {
            get
            {
                return (int)diagAverageMainCycle;
            }
            set
            {
                diagAverageMainCycle = value;
                OnStaticPropertyChanged("DiagAverageMainCycle");
            }
        }

        public static long DiagMaxMainCycle
        {
            get
            {
                return (int)diagMaxMainCycle;
            }
            set
            {
                diagMaxMainCycle = value;
                OnStaticPropertyChanged("DiagMaxMainCycle");
            }
        }

        /// <summary>
        /// The "###.##" format gives at most two decimals in the current culture, with no forced
        /// digits. For example, 120.456 in use of 512 gives "120.46 / 512" followed directly by the
        /// unit text. A zero value formats as an empty string.
        /// </summary>
        public static string GetSlowMemoryString()
        {
            return slowMemoryInUse.ToString("###.##") + " / " + slowMemorySize.ToString("###.##") + Localization.kylobytes;
        }

        /// <summary>
        /// Raising the two progress-bar names here lets the bars refresh together with the text.
        /// </summary>
        public static string SlowMemoryString
        {
            get
            {
                return _SlowMemoryString;
            }
            set
            {
                _SlowMemoryString = value;
                OnStaticPropertyChanged("SlowMemoryString");
                OnStaticPropertyChanged("SlowMemoryInUseProgressBar");
                OnStaticPropertyChanged("SlowMemorySizeProgressBar");
            }
        }

        public static string GetFastMemoryString()
        {
            return fastMemoryInUse.ToString("###.##") + " / " + fastMemorySize.ToString("###.##") + Localization.kylobytes;
        }
        /// <summary>
        /// Same as SlowMemoryString, but for the fast-memory figures.
        /// </summary>
        public static string FastMemoryString
        {
            get
            {
                return _FastMemoryString;
            }
            set
            {
                _FastMemoryString = value;
                OnStaticPropertyChanged("FastMemoryString");
                OnStaticPropertyChanged("FastMemoryInUseProgressBar");
                OnStaticPropertyChanged("FastMemorySizeProgressBar");
            }
        }
    }

    /// <summary>
    /// Stateless conversions from raw device values to display text. None of them keeps state
    /// between calls.
    /// </summary>
    static class Parser
    {
        /// <summary>
        /// Codes 1, 2 and 18 share one text, and so do codes 7 to 9. Any unlisted code, e.g. 15,
        /// gives the connect-attempt text followed by "(15)".
        /// </summary>
        public static string gsmStatus(int status)
        {
            switch (status)
            {
                case 0: return Localization.gsmStatusLoad;
                case 1:
                case 2: return Localization.gsmStatusSetParamConnect;
                case 3: return Localization.gsmStatusSetTypeGsm;
                case 4: return Localization.gsmStatusAuth;
                case 5: return Localization.gsmStatusTryConnection;
                case 6: return Localization.gsmStatusRegistrationDone;
                case 7:
                case 8:
                case 9: return Localization.gsmStatusCloseConnection;
                case 10: return Localization.gsmStatusReboot;
                case 18: return Localization.gsmStatusSetParamConnect;
                default: return $"{Localization.connectattempt} ({status})";
            }
        }
        /// <summary>
        /// Only the even codes 2 to 24 have names. Any other code, odd ones included, returns an
        /// empty string.
        /// </summary>
        public static string ParseMobileStatus(int status)
        {
            switch (status)
            {
                case 2:
                    return "GPRS";
                case 4:
                    return "EDGE";
                case 6:
                    return "UMTS";
                case 8:
                    return "HSDPA";
                case 10:
                    return "HSUPA";
                case 12:
                    return "HSPA";
                case 14:
                    return "LTE";
                case 16:
                    return "CDMA";
                case 18:
                    return "EVDO";
                case 20:
                    return "EVDO0";
                case 22:
                    return "EVDOA";
                case 24:
                    return "EVDOB";
                default:
                    return "";

            }
        }

        /// <summary>
        /// Renders the bytes of request.ToString() in Encoding.Default as colon-separated hex. For
        /// example, "AB" becomes "41:42". Null and bool values give an empty string.
        /// </summary>
        public static string ParseReq(object request)
        {
            var StringReq = string.Empty;

            if (request == null || request is bool)
                return string.Empty;
            var StringBytes = Encoding.Default.GetBytes(request.ToString());
            // Each byte becomes exactly two uppercase hex digits, and a colon is appended after
            // every one.
            foreach (var item in StringBytes.Select(x => x.ToString("X2")))
            {
                StringReq += item + ":";
            }
            // An empty request leaves StringReq empty, so its length minus one is -1 and the
            // method returns early. Otherwise the trailing colon is removed.
            if ((StringReq.Length - 1) <= 0)
                return string.Empty;
            StringReq = StringReq.Remove(StringReq.Length - 1, 1);
            return StringReq;
        }

        /// <summary>
        /// Parses with the invariant culture, so "." is the decimal point. Null or unparsable text
        /// returns 0, because TryParse sets its out value to 0 on failure; e.g. "3,5" gives 0.
        /// </summary>
        public static float StringToFloat(string floatStr)
        {
            float val = 0;
            float.TryParse(floatStr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out val);
            return val;
        }

        /// <summary>
        /// For example, -80 falls in the third band and gives 3. -94 lies between bands and gives
        /// 0, as does anything below -109.
        /// </summary>
        public static int RSSItoASU(int dbm)
        {
            // Each band of dBm values maps to one level from 1 to 4. Any value outside these
            // ranges, including 0 and above, returns 0.
            if ((dbm >= -109) && (dbm <= -95))
                return 1;
            else if ((dbm >= -93) && (dbm <= -85))
                return 2;
            else if ((dbm >= -83) && (dbm <= -75))
                return 3;
            else if ((dbm >= -73) && (dbm < 0))
                return 4;
            else
                return 0;
        }

        /// <summary>
        /// Counts seconds from the Unix epoch; the result has DateTimeKind.Unspecified. Null or
        /// unparsable input returns the epoch itself, and "86400" gives the epoch plus one day.
        /// </summary>
        public static DateTime UnixTimeToDateTime(object UnixTime)
        {
            DateTime dt = new DateTime(1970, 01, 01, 0, 0, 0);
            long totalSec = 0;
            if (UnixTime == null)
                return dt;
            long.TryParse(UnixTime.ToString(), out totalSec);
            return dt.AddSeconds(totalSec);
        }


    }

    /// <summary>
    /// Static, process-wide synchronisation state with the same static-notification pattern as
    /// MemoryInfo.
    /// </summary>
    public class SynhronizationInfo
    {
        /// <summary>
        /// Public fields read by the display getters. Writing them directly skips the token parsing
        /// and notification done by the property setters.
        /// </summary>
        public static string diag103Synch = string.Empty;
        public static string diagNTPSynch = string.Empty;
        public static string diagGPSsynh = string.Empty;
        /// <summary>
        /// Derived values: the two sync-time strings are filled by the Diag103Synch and
        /// DiagNTPSynch setters, and the two flags by the time-string setters.
        /// </summary>
        private static string diagSynh103Time = string.Empty;
        private static string diagSynhNtpTime = string.Empty;
        private static string diagUTCtimeString = string.Empty; 
        private static bool diagUTCtimeValidBool = false;
        private static string diagLocaltimeString = string.Empty;
        private static bool diagLocaltimeValidBool = false;

        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;
        private static void OnStaticPropertyChanged(string property_name)
        {
            if (StaticPropertyChanged != null)
                StaticPropertyChanged(null, new PropertyChangedEventArgs(property_name));
        }

        /// <summary>
        /// Raw text containing "Not" gets the localized negation inserted before the sync word.
        /// Empty raw text shows the localized no-information text with a leading space.
        /// </summary>
        public static string Diag103Synch
        {
            get
            {
                var notStr = diag103Synch != null && diag103Synch.Contains("Not") ? Localization.not + " " : string.Empty;
                if (diag103Synch.Length != 0) return Localization.time + " " + notStr + Localization.synh + " " + $"({diag103Synch})";
                return " " + Localization.notinformation;
            }
            // Split() with no arguments splits on each whitespace character and keeps empty
            // entries, so a double space changes the token count. Only a 7-token value yields a
            // time: the 5th token is read as seconds, e.g. 3725 gives "01:02:05". If that token
            // fails to parse, DiagSynh103Time keeps its old value; any other token count sets
            // "n/a".
            set
            {
                diag103Synch = value;
                var tokens = diag103Synch.Split();
                var parseDayTime = 0.0;

                if (tokens.Length == 7)
                {
                    if (double.TryParse(tokens[4], out parseDayTime))
                        DiagSynh103Time = TimeSpan.FromSeconds(parseDayTime).ToString();
                }
                else
                    DiagSynh103Time = "n/a";

                // Only Diag103Synch is raised here. DiagSynh103Time announces itself through its
                // own setter.
                OnStaticPropertyChanged("Diag103Synch");

            }
        }
        /// <summary>
        /// Same scheme as Diag103Synch, but it expects 6 tokens and reads the seconds from the 4th
        /// token.
        /// </summary>
        public static string DiagNTPSynch
        {
            get
            {
                var notStr = diagNTPSynch != null && diagNTPSynch.Contains("Not") ? Localization.not + " " : string.Empty;
                if (diagNTPSynch.Length != 0) return Localization.time + " " + notStr + Localization.synh + " " + $"({diagNTPSynch})";
                return " " + Localization.notinformation;
            }
            set
            {
                diagNTPSynch = value;
                var tokens = diagNTPSynch.Split();
                var parseDayTime = 0.0;

                if (tokens.Length == 6)
                {
                    if (double.TryParse(tokens[3], out parseDayTime))
                        DiagSynhNtpTime = TimeSpan.FromSeconds(parseDayTime).ToString();
                }
                else
                    DiagSynhNtpTime = "n/a";

                OnStaticPropertyChanged("DiagNTPSynch");
            }
        }
        /// <summary>
        /// Unlike the other two sync properties, setting this one derives no separate time string.
        /// </summary>
        public static string DiagGPSsynch
        {
            get
            {
                var notStr = diagGPSsynh != null && diagGPSsynh.Contains("Not") ? Localization.not + " " : string.Empty;
                if (diagGPSsynh.Length != 0) return Localization.time + " " + notStr + Localization.synh + " " + $"({diagGPSsynh})";
                return " " + Localization.notinformation;
            }
            set
            {
                diagGPSsynh = value;
                OnStaticPropertyChanged("DiagGPSsynch");
            }
        }

        public static string DiagSynh103Time
        {
            get
            {
                return diagSynh103Time;
            }
            set
            {
                diagSynh103Time = value;
                OnStaticPropertyChanged("DiagSynh103Time");
            }
        }

        public static string DiagSynhNtpTime
        {
            get
            {
                return diagSynhNtpTime;
            }
            set
            {
                diagSynhNtpTime = value;
                OnStaticPropertyChanged("DiagSynhNtpTime");
            }
        }


        /// <summary>
        /// A "!" anywhere marks the time invalid, but only the exact " !" sequence is removed from
        /// the stored text; e.g. "12:00:00 !" is stored as "12:00:00" with the flag false. The flag
        /// is set first, so its notification fires before the string's.
        /// </summary>
        public static string DiagUTCtimeString
        {
            get
            {
                return diagUTCtimeString;
            }
            set
            {
                DiagUTCtimeValidBool = !value.Contains("!");
                diagUTCtimeString = value.Replace(" !", "");
                OnStaticPropertyChanged("DiagUTCtimeString");
            }
        }

        public static bool DiagUTCtimeValidBool
        {
            get
            {
                return diagUTCtimeValidBool;
            }
            set
            {
                diagUTCtimeValidBool = value;
                OnStaticPropertyChanged("DiagUTCtimeValidBool");
            }
        }

        /// <summary>
        /// Same marker handling as DiagUTCtimeString, applied to local time.
        /// </summary>
        public static string DiagLocalTimeString
        {
            get
            {
                return diagLocaltimeString;
            }
            set
            {
                DiagLocalTimeValidBool = !value.Contains("!");
                diagLocaltimeString = value.Replace(" !", "");
                OnStaticPropertyChanged("DiagLocalTimeString");
            }
        }

        public static bool DiagLocalTimeValidBool
        {
            get
            {
                return diagLocaltimeValidBool;
            }
            set
            {
                diagLocaltimeValidBool = value;
                OnStaticPropertyChanged("DiagLocalTimeValidBool");
            }
        }
    }

    /// <summary>
    /// One table row per TCP socket. Each setter raises change notifications for its own name and
    /// for any property derived from it, via OnPropertyChanged.
    /// </summary>
    public class TcpSocket : NotifyPropertyChanged
    {
        private string _TCPsocketsString = string.Empty;
        private string _TCPProtocol = string.Empty;
        private string _TcpProtocolType = string.Empty;
        private string _InOctetsInSession = string.Empty;
        private string _OutOctetsInSession = string.Empty;
        private string _LocalIP = string.Empty;
        private string _LocalPort = string.Empty;
        private string _RemoteIP = string.Empty;
        private string _RemotePort = string.Empty;
        private int _TCPsocketsIndex;
        private int _TCPsocketsState;
        private string _ReOpenCount = string.Empty;
        private string _InOctets = string.Empty;
        private string _OutOctets = string.Empty;
        private bool _Update;
        /// <summary>
        /// Chooses which ParseInterface overload the TCPsocketsString setter uses, so it must be
        /// set before that string is assigned. It is a plain field and raises no notification.
        /// </summary>
        public int DevType;
        public int TCPsocketsIndex
        {
            get { return _TCPsocketsIndex; }
            set
            {
                _TCPsocketsIndex = value;
                OnPropertyChanged("TCPsocketsIndex");
            }
        }
        /// <summary>
        /// The index followed by "&gt;" while Update is true, e.g. "3&gt;".
        /// </summary>
        public string TcpIndexString
        {
            get { return $"{TCPsocketsIndex}{UpdateStatus}"; }
        }


        public string TCPsocketsString
        {

            get { return _TCPsocketsString; }
            // Any exception during parsing is swallowed, leaving the previous string in place, and
            // both notifications are still raised. The parse may also set TCPProtocol and
            // TcpProtocolType.
            set
            {
                try
                {
                    if (SupportParseNameLAN)
                        _TCPsocketsString = ParseInterface(value, DevType);
                    else
                        _TCPsocketsString = ParseInterface(value);

                }
                catch (Exception)
                { }
                OnPropertyChanged("TCPsocketsString");
                OnPropertyChanged("TSPSocketStringArray");
            }
        }
        public string TCPProtocol
        {

            get { return _TCPProtocol; }
            // The first matching substring wins, so the order matters: a value containing both
            // "transparent" and "104" becomes "RS-TCP", and "104" is checked before "101".
            // Unmatched text is stored unchanged.
            set
            {
                if (value.Contains("transparent"))
                    _TCPProtocol = "RS-TCP";
                else if (value.Contains("104"))
                    _TCPProtocol = "IEC104";
                else if (value.Contains("101"))
                    _TCPProtocol = "IEC101";
                else if (value.Contains("TCPmodbus"))
                    _TCPProtocol = "Modbus TCP";
                else if (value.Contains("iec61850MMS"))
                    _TCPProtocol = "IEC61850 MMS";
                else if (value.Contains("TCP_rtu_mod"))
                    _TCPProtocol = "Modbus RTU";
                else if (value.Contains("SPODES"))
                    _TCPProtocol = "SPODES";
                else
                    _TCPProtocol = value;
                OnPropertyChanged("TCPProtocol");
                // TcpProtocolType's own setter raises nothing, so this line is what refreshes it.
                // Callers set TcpProtocolType before TCPProtocol for that reason.
                OnPropertyChanged("TcpProtocolType");
            }
        }
        public string TcpProtocolType
        {

            get { return _TcpProtocolType; }
            set
            {
                // Lower-casing happens before the match, so "V.UART2" becomes "v.uart2", which is
                // stored as "TCP Port 2" through the early return.
                value = value.Trim().ToLower();
                if (value.Contains("v.uart"))
                {
                    _TcpProtocolType = value.Replace("v.uart", "TCP Port ");
                    return;
                }
                // Only the exact trimmed words "chanel" and "device" get localized names.
                // Everything else is shown as "-".
                switch (value)
                {
                    case "chanel":
                        _TcpProtocolType = Localization.channel;
                        break;
                    case "device":
                        _TcpProtocolType = Localization.device;
                        break;
                    default:
                        _TcpProtocolType = "-";
                        break;
                }
            }
        }
        /// <summary>
        /// Splits the stored display string on '|'. Text without a '|' gives a one-element array.
        /// </summary>
        public string[] TSPSocketStringArray
        {
            get { return TCPsocketsString.Trim().Split('|'); }
        }

        public string InOctetsInSession
        {
            get { return _InOctetsInSession; }
            set
            {
                _InOctetsInSession = value;
                OnPropertyChanged("InOctetsInSession");
            }
        }
        public string OutOctetsInSession
        {
            get { return _OutOctetsInSession; }
            set
            {
                _OutOctetsInSession = value;
                OnPropertyChanged("OutOctetsInSession");
            }
        }
        public string LocalIP
        {
            get { return _LocalIP; }
            set
            {
                _LocalIP = value;
                OnPropertyChanged("LocalIP");
            }
        }
        public string LocalPort
        {

            get { return _LocalPort; }
            set
            {
                _LocalPort = value;
                OnPropertyChanged("LocalPort");
            }
        }
        public string RemoteIP
        {

            get { return _RemoteIP; }
            set
            {
                _RemoteIP = value;
                OnPropertyChanged("RemoteIP");
            }
        }
        public string RemotePort
        {

            get { return _RemotePort; }
            set
            {
                _RemotePort = value;
                OnPropertyChanged("RemotePort");
            }
        }
        /// <summary>
        /// Twelve state names, in the same order as the SNMP tcpConnState values 1 to 12.
        /// </summary>
        private string[] TCPsocketsStatesArray = new string[] { "closed", "listen", "synSent", "synReceived", "established", "finWait1", "finWait2", "closeWait", "closing", "lastAck", "timeWait", "deleteTCB" };
        public int TCPsocketsState
        {
            get { return _TCPsocketsState; }
            set
            {
                _TCPsocketsState = value;
                OnPropertyChanged("TCPsocketsStateString");
                OnPropertyChanged("TCPsocketsState");
            }
        }
        /// <summary>
        /// The state is 1-based: 1 gives "closed" and 5 gives "established". Zero or negative
        /// values give an empty string, and only 1 to 12 map to a name.
        /// </summary>
        public string TCPsocketsStateString
        {
            get
            {
                if (TCPsocketsState <= 0) return "";
                return TCPsocketsStatesArray[TCPsocketsState - 1];
            }
        }

        public string ReOpenCount
        {

            get { return _ReOpenCount; }
            set
            {
                _ReOpenCount = value;
                OnPropertyChanged("ReOpenCount");
            }
        }
        public string InOctets
        {

            get { return _InOctets; }
            set
            {
                _InOctets = value;
                OnPropertyChanged("InOctets");
            }
        }
        public string OutOctets
        {

            get { return _OutOctets; }
            set
            {
                _OutOctets = value;
                OnPropertyChanged("OutOctets");
            }
        }

        private bool SupportParseNameLAN
        {
            get => DevType == (int)DeviceID.enmuD;
        }

        public TcpSocket() { }
        /// <summary>
        /// ID must be a boxed int. Unboxing any other type throws InvalidCastException.
        /// </summary>
        public TcpSocket(object ID)
        {
            TCPsocketsIndex = (int)ID;
        }

        /// <summary>
        /// Used for the device type checked by SupportParseNameLAN. It takes "name-number[/suffix]"
        /// text and returns it upper-cased, with eth numbering rewritten as lan.
        /// </summary>
        public string ParseInterface(string itr, int DevId)
        {
            try
            {
                // Any exception, such as a non-numeric part after "eth-", makes the result an
                // empty string. This call also sets TCPProtocol to "-", as the interface text
                // names no protocol.
                var slashParts = itr.Trim(' ').Split('/');
                // Only the part before the first '/' is split on '-'. The suffix kept later is the
                // last slash segment, so "a-1/b/c" keeps only "/c".
                var dashParts = slashParts[0].Split('-');
                if (dashParts.Length >= 2)
                {
                    if (dashParts[0].Contains("eth"))
                    {
                        // For example, "eth-01/3G" becomes "lan" and "1" here, since int.Parse
                        // drops leading zeros. The result is "LAN-1/3G".
                        dashParts[0] = dashParts[0].Replace("eth", "lan");
                        dashParts[1] = int.Parse(dashParts[1]).ToString();
                    }

                }
                // Text without a dash returns just its first slash segment, e.g. "rs485/x" gives
                // "RS485".
                var result = dashParts.Length > 1 ? (dashParts[0] + "-" + dashParts[1] + (slashParts.Length > 1 ? "/" + slashParts[slashParts.Length - 1] : string.Empty)) : dashParts[0];
                TCPProtocol = "-";
                return result.ToUpper();

            }
            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        /// Expects "interface|type[|protocol]". Input without a '|' returns an empty string and
        /// sets nothing else. Input with more than three parts sets the name but neither protocol
        /// field.
        /// </summary>
        public string ParseInterface(string itr)
        {
            var str = "";
            var pars = itr.Trim().Split('|');
            if (pars.Length > 1)
            {
                // Only the whole input was trimmed, so pars[0] keeps its trailing space. That is
                // why the eth comparisons below include one, e.g. "eth-0 |device".
                str = pars[0].Replace("rs", "rs-");
                if (pars[0].Equals("eth-0 "))
                    str = "lan-1";
                if (pars[0].Equals("eth-1 "))
                    str = "lan-2";
                if (pars[0].Equals("eth-2 "))
                    str = "lan-3";
                // "eth-1 " and "eth-1/3G " are different strings, so the 3G check never conflicts
                // with the lan-2 check.
                if (pars[0].Equals("eth-1/3G "))
                    str = "GPRS/3G";
                if (pars.Length == 2)
                {
                    // TcpProtocolType is set before TCPProtocol, whose setter raises the
                    // TcpProtocolType notification. For example, "eth-0 |device|TCPmodbus" gives
                    // "LAN-1", the localized device text and "Modbus TCP".
                    TcpProtocolType = pars[1];
                    TCPProtocol = "-";
                }
                if (pars.Length == 3)
                {
                    TcpProtocolType = pars[1];
                    TCPProtocol = pars[2];
                }
            }
            return str.ToUpper();
        }

        /// <summary>
        /// Space-separated dump of the row's fields, with a trailing space.
        /// </summary>
        public override string ToString()
        {
            return $"{TCPsocketsIndex} " + $"{DevType} " + TCPsocketsString + " " + InOctetsInSession + " " +
                OutOctetsInSession + " " + LocalIP + " " + LocalPort + " " + RemoteIP + " " +
                RemotePort + " " + $"{TCPsocketsState} " + ReOpenCount + " " + InOctets + " " + OutOctets + " ";

        }

        /// <summary>
        /// Raises UpdateStatus and TcpIndexString, because both are derived from this flag.
        /// </summary>
        public bool Update
        {
            get { return _Update; }
            set
            {
                _Update = value;
                OnPropertyChanged("UpdateStatus");
                OnPropertyChanged("TcpIndexString");
            }
        }
        public string UpdateStatus
        {
            get { return Update ? ">" : ""; }
        }
    }

    /// <summary>
    /// A count of occurrences for one status value. isVisible collapses entries whose count is
    /// zero.
    /// </summary>
    public struct StatusCount
    {

        public int Count { get; set; }
        public double Status { get; set; }
        public Visibility isVisible
        {
            get
            {

                if (Count != 0)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }
        public StatusCount(double _Status, int _Count)
        {
            this.Count = _Count;
            this.Status = _Status;
        }

        public override string ToString()
        {
            return $"{this.Status} {this.Count}";
        }
    }

    /// <summary>
    /// One timed status point, tagged with the text in Sim.
    /// </summary>
    public struct StatusGraph
    {

        // Переменная хранит номер Сим карты
        public string Sim { get; set; }
        public TimeSpan Time { get; set; }
        public double Status { get; set; }
        public StatusGraph(TimeSpan _Time, double _Status, string _sim)
        {
            this.Time = _Time;
            this.Status = _Status;
            Sim = _sim;
        }

        public override string ToString()
        {
            // Spaces in Sim become dashes, so the output splits into three space-separated tokens;
            // e.g. "SIM 1", 2, 00:05:00 gives "SIM-1 2 00:05:00". A null Sim leaves an empty first
            // token.
            return $"{Sim?.Replace(' ', '-')} {this.Status} {Time}";
        }
    }

    /// <summary>
    /// Like StatusGraph, but without a Sim tag.
    /// </summary>
    public struct StatusSim
    {
        public TimeSpan Time { get; set; }
        public double Status { get; set; }

        public StatusSim(TimeSpan _Time, double _Status)
        {
            this.Time = _Time;
            this.Status = _Status;
        }

        public override string ToString()
        {
            return $"{this.Status} {Time}";
        }

    }

    public partial class MainSetting : Window
    {
        /// <summary>
        /// The configuration shown in the text boxes. Button_Click writes the edited values into it
        /// before passing it to SettingSaveLoad.
        /// </summary>
        private Configuration Setting;

        /// <summary>
        /// Three of the boxes come from the passed configuration. MaxOidInPacket and Community come
        /// from static members of Base, so edits to those apply process-wide.
        /// </summary>
        public MainSetting(Configuration mainSetting)
        {
            InitializeComponent();
            this.Setting = mainSetting;
            TimeOutText.Text = Setting.TimeOut.ToString();
            DelayText.Text = Setting.Delay.ToString();
            RespTimeOutText.Text = Setting.RespTimeOut.ToString();
            MaxOidInPacket.Text = Base.MaxOidInPacket.ToString();
            Community.Text = Base.Community;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is assigned or saved, and the window stays open, unless all four boxes
            // hold integers.
            if (!int.TryParse(TimeOutText.Text, out int timeOut) || !int.TryParse(DelayText.Text, out int delay)
                || !int.TryParse(RespTimeOutText.Text, out int respTimeOut) || !int.TryParse(MaxOidInPacket.Text, out int maxOidInPacket))
                return;
            // All values are assigned before Save, so the saved configuration holds the edited
            // numbers.
            Setting.TimeOut = timeOut;
            Setting.Delay = delay;
            Setting.RespTimeOut = respTimeOut;
            Base.MaxOidInPacket = maxOidInPacket;
            Base.Community = Community.Text;
            new SettingSaveLoad(Setting).Save();
            this.Close();
        }

        /// <summary>
        /// Only the first character of each text composition is checked. A composition that does
        /// not start with a digit is marked handled, so the box ignores it.
        /// </summary>
        private void TimeOutText_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!char.IsDigit(e.Text, 0))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Scratch value shared by both LostFocus handlers; it carries nothing between calls.
        /// </summary>
        int parsedValue;
        /// <summary>
        /// Parsed values below 100 are raised to "100", e.g. 50 becomes 100. Non-numeric text is
        /// left as it is, and Button_Click then refuses to save.
        /// </summary>
        private void TimeOutText_LostFocus(object sender, RoutedEventArgs e)
        {
            if (int.TryParse(TimeOutText.Text, out parsedValue))
            {
                if (parsedValue < 100)
                    TimeOutText.Text = "100";
            }
        }


        /// <summary>
        /// Same minimum of 100 as for the timeout box.
        /// </summary>
        private void DelayText_LostFocus(object sender, RoutedEventArgs e)
        {
            if (int.TryParse(DelayText.Text, out parsedValue))
            {
                if (parsedValue < 100)
                    DelayText.Text = "100";
            }
        }
    }


    /// <summary>
    /// Each method uses the host and password it is given, plus the serial number from CommonInfo,
    /// and calls Connect on one or more device objects in turn. If an earlier Connect throws, the
    /// later objects are never reached.
    /// </summary>
    public static class ResetDeviceClass
    {
        /// <summary>
        /// uint.Parse throws if CommonInfo.SerialNumber is not a plain unsigned number in the uint
        /// range.
        /// </summary>
        public static void BKVReset(Base device, string IP, string password = "admin")
        {
            var enks2bkv = new Enks2BKV() { Host = IP, SerialNumber = uint.Parse(CommonInfo.SerialNumber), Password = password };
            enks2bkv.Connect();
        }
        /// <summary>
        /// Connects two device classes in sequence with identical parameters.
        /// </summary>
        public static void ENKMReset(Base device, string IP, string password = "admin")
        {
            var enkm = new Enkm3() { Host = IP, SerialNumber = CommonInfo.SerialNumberUint, Password = password };
            enkm.Connect();
            var enkmng = new Enkm3_HW6() { Host = IP, SerialNumber = CommonInfo.SerialNumberUint, Password = password };
            enkmng.Connect();
        }
        /// <summary>
        /// Connects four variant classes in sequence with identical parameters.
        /// </summary>
        public static void ENKSReset(Base device, string IP, string password = "admin")
        {
            var enksv2 = new Enks3MV2() { Host = IP, SerialNumber = CommonInfo.SerialNumberUint, Password = password };
            enksv2.Connect();
            var enksv3 = new Enks3MV3() { Host = IP, SerialNumber = CommonInfo.SerialNumberUint, Password = password };
            enksv3.Connect();
            var enkmg = new Enks3MGT() { Host = IP, SerialNumber = CommonInfo.SerialNumberUint, Password = password };
            enkmg.Connect();
            var enksv5 = new Enks3MV5() { Host = IP, SerialNumber = CommonInfo.SerialNumberUint, Password = password };
            enksv5.Connect();
        }

        /// <summary>
        /// Connects a single EnmuD object.
        /// </summary>
        public static void ENMUDReset(Base device, string IP, string password = "admin")
        {
            var enmuD = new EnmuD() { Host = IP, SerialNumber = CommonInfo.SerialNumberUint, Password = password };
            enmuD.Connect();
        }

        /// <summary>
        /// Connects a single EnmuA object.
        /// </summary>
        public static void ENMUAReset(Base device, string IP, string password = "admin")
        {
            var enmuA = new EnmuA() { Host = IP, SerialNumber = CommonInfo.SerialNumberUint, Password = password };
            enmuA.Connect();
        }


    }
}
