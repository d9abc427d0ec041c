/*
 * Gathers bindable data types and helpers for the diagnostics views. TcOprosa, TcTable and TiTable
 * are records whose setters each raise change notification under their own name, and Validater
 * picks a display value with a fallback. Three WPF value converters turn a bool or a string into
 * Visibility. EncsBkv keeps device debug and GPS/PTP timing values in static properties shared by
 * the whole application and announces their changes through the static StaticPropertyChanged
 * event, which WPF bindings to static properties listen on. UTCTime, LocalTime and
 * SelectedFilterOrSecondString are derived values, re-announced by the setters they depend on, and
 * GpsPtpLimitItem holds one dated value for GpsPtpLimitList.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SNMPDiagWPF
{
    /// <summary>
    /// The constructor assigns through the properties, so each value is announced, but
    /// TcOprParameterString stays null until it is set separately.
    /// </summary>
    public class TcOprosa : NotifyPropertyChanged
    {
        private int tcOprIndex;
        public int TcOprIndex { get { return tcOprIndex; } set { tcOprIndex = value; OnPropertyChanged("TcOprIndex"); } }

        private int tcOprAdrRTU1;
        public int TcOprAdrRTU1 { get { return tcOprAdrRTU1; } set { tcOprAdrRTU1 = value; OnPropertyChanged("TcOprAdrRTU1"); } }

        private string tcOprParameter;
        public string TcOprParameter { get { return tcOprParameter; } set { tcOprParameter = value; OnPropertyChanged("TcOprParameter"); } }
        private string tcOprParameterString;
        public string TcOprParameterString { get { return tcOprParameterString; } set { tcOprParameterString = value; OnPropertyChanged("TcOprParameterString"); } }

        private string tcOprTime;
        public string TcOprTime { get { return tcOprTime; } set { tcOprTime = value; OnPropertyChanged("TcOprTime"); } }

        public TcOprosa()
        {
        }
        public TcOprosa(int tcOprIndex, int tcOprAdrRTU1, string tcOprParameter, string tcOprTime)
        {
            TcOprIndex = tcOprIndex;
            TcOprAdrRTU1 = tcOprAdrRTU1;
            TcOprParameter = tcOprParameter;
            TcOprTime = tcOprTime;
        }
    }
    
    /// <summary>
    /// Same pattern as TcOprosa without a time field; the constructor leaves TcParameterString
    /// null.
    /// </summary>
    public class TcTable : NotifyPropertyChanged
    {
        private int tcIndex;
        public int TcIndex { get => tcIndex; set { tcIndex = value; OnPropertyChanged("TcIndex"); } }

        private int tcAdrRTU1;
        public int TcAdrRTU1 { get => tcAdrRTU1; set { tcAdrRTU1 = value; OnPropertyChanged("TcAdrRTU1"); } }

        private string tcParameter;
        public string TcParameter { get => tcParameter; set { tcParameter = value; OnPropertyChanged("TcParameter"); } }
        private string tcParameterString;
        public string TcParameterString { get { return tcParameterString; } set { tcParameterString = value; OnPropertyChanged("TcParameterString"); } }

        public TcTable()
        {
        }
        public TcTable(int tcIndex, int tcAdrRTU1, string tcParameter)
        {
            TcIndex = tcIndex;
            TcAdrRTU1 = tcAdrRTU1;
            TcParameter = tcParameter;
        }
    }

    /// <summary>
    /// Same pattern, with a time string and no separate display-string property.
    /// </summary>
    public class TiTable : NotifyPropertyChanged
    {
        private int tiIndex;
        public int TiIndex { get => tiIndex; set { tiIndex = value; OnPropertyChanged("TiIndex"); } }

        private int tiAdrRTU1;
        public int TiAdrRTU1 { get => tiAdrRTU1; set { tiAdrRTU1 = value; OnPropertyChanged("TiAdrRTU1"); } }

        private string tiParameter;
        public string TiParameter { get => tiParameter; set { tiParameter = value; OnPropertyChanged("TiParameter"); } }

        private string tiTime;
        public string TiTime { get => tiTime; set { tiTime = value; OnPropertyChanged("TiTime"); } }

        public TiTable()
        {
        }
        public TiTable(int tiIndex, int tiAdrRTU1, string tiParameter, string tiTime)
        {
            TiIndex = tiIndex;
            TiAdrRTU1 = tiAdrRTU1;
            TiParameter = tiParameter;
            TiTime = tiTime;
        }
    }

    /// <summary>
    /// Holds the ValidateObject extension, callable as value.ValidateObject(fallback) on any
    /// object.
    /// </summary>
    public static class Validater
    {
        /// <summary>
        /// Picks the value to display: src when it has non-empty text, otherwise fallback,
        /// otherwise "n/a". A bool src never counts, so fallback wins. Examples: ("x", 5) gives
        /// "x"; ("", 5) gives 5; (null, null) gives "n/a"; (true, 5) gives 5.
        /// </summary>
        public static object ValidateObject(this object src, object fallback)
        {
            try
            {
                if (src is bool)
                {
                    return fallback;
                }
                // Only the exact empty string counts as empty, so " " is returned as text. A src
                // whose ToString returns null throws on Equals and lands in the catch, which gives
                // fallback.
                return src == null || src.ToString().Equals(string.Empty) ? fallback == null ? "n/a" : fallback : src;
            }
            catch (Exception)
            {
                // Reached when src.ToString throws; fallback is returned, even if null.
                return fallback;
            }
        }
    }

    /// <summary>
    /// Parses the text of value, so true, "True" and "false" all work. A null value throws
    /// NullReferenceException and other text throws FormatException. Collapsed removes the element
    /// from layout.
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return bool.Parse(value.ToString())
                    ? Visibility.Visible
                    : Visibility.Collapsed;
        }
        /// <summary>
        /// Returns value as it came in.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
                                         CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Same parsing as BoolToVisibilityConverter, but false gives Hidden, which keeps the element's
    /// layout space.
    /// </summary>
    public class BoolToVisibilityHiddenConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return bool.Parse(value.ToString())
                    ? Visibility.Visible
                    : Visibility.Hidden;
        }
        /// <summary>
        /// Returns value as it came in.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
                                         CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Collapses only when the text is exactly empty. Whitespace stays visible, and a null value
    /// throws on ToString.
    /// </summary>
    public class StringEmptyToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString() == "" ? Visibility.Collapsed : Visibility.Visible;
        }
        /// <summary>
        /// Returns value as it came in.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
                                         CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Static store: every member is shared process-wide, and bindings see a change only when
    /// StaticPropertyChanged is raised for it. Most debug values are typed object and are stored
    /// exactly as assigned.
    /// </summary>
    public class EncsBkv
    {


        static object _DebugEnableSynhInternalSekunds;
        static object _DebugSnmpDeltaT;
        static object _DebugCountOfBadPPS;
        static object _DebugEnableSynhEnks;
        static object _DebugEnableTransmitTimeToEnks;
        static object _DebugSnmpMsAtPPS;
        static object _DebugSnmpMillisecond;
        static object _DebugSnmpMytimeMsCapture8FAB;
        static object _DebugSnmpMytimeMsCapture8FAC;
        static object _DebugSnmpIgnoreGPSsecond;
        static object _DebugSnmpSecondUTCsec;
        static object _DebugSnmpLocalSecond;
        static object _LocalTimeSubLocalSecond;
        static object _DebugSnmpTSIPstatisticSecTSIPkadr;
        static object _DebugSnmpMytimeTFnoUTCinfo;
        static object _DebugSnmpDeltaTbad;
        static object _DebugSnmpPredDeltaBad;
        static int _IndexDeltaGPSPTP;
        static int _CurrentDeltaGPSPTP;
        static int _MaxMinuteDeltaGPSPTP;
        static int _MinMinuteDeltaGPSPTP;
        static int _AverageMinuteDeltaGPSPTP;
        static int _MaxHourDeltaGPSPTP;
        static int _MinHourDeltaGPSPTP;
        static int _AverageHourDeltaGPSPTP;
        static string _AverageLengthSecond;
        static string _AverageLengthSecondMax;
        static string _AverageLengthSecondMin;
        static int _SelectedFilterOrSecond;
        static int _ReadyToGPSAntennaFailure;


        /// <summary>
        /// WPF binds to static properties of this class by listening to a static event with exactly
        /// this name and signature; the sender passed is null.
        /// </summary>
        public static event System.EventHandler<System.ComponentModel.PropertyChangedEventArgs> StaticPropertyChanged;
        private static void OnStaticPropertyChanged(string property_name)
        {
            // The null-conditional call makes this a no-op when nothing is subscribed.
            StaticPropertyChanged?.Invoke(null, new System.ComponentModel.PropertyChangedEventArgs(property_name));
        }

        #region DebugEnableSynhInternalSekunds
        /// <summary>
        /// Each Debug property stores the raw object assigned and raises StaticPropertyChanged with
        /// its own name; none of them validates or converts the value.
        /// </summary>
        public static object DebugEnableSynhInternalSekunds
        {
            get { return _DebugEnableSynhInternalSekunds; }
            set { _DebugEnableSynhInternalSekunds = value; OnStaticPropertyChanged("DebugEnableSynhInternalSekunds"); }
        }
        #endregion //DebugEnableSynhInternalSekunds

        #region DebugSnmpDeltaT
        public static object DebugSnmpDeltaT
        {
            get { return _DebugSnmpDeltaT; }
            set { _DebugSnmpDeltaT = value; OnStaticPropertyChanged("DebugSnmpDeltaT"); }
        }
        #endregion //DebugSnmpDeltaT

        #region DebugCountOfBadPPS
        public static object DebugCountOfBadPPS
        {
            get { return _DebugCountOfBadPPS; }
            set { _DebugCountOfBadPPS = value; OnStaticPropertyChanged("DebugCountOfBadPPS"); }
        }
        #endregion //DebugCountOfBadPPS

        #region DebugEnableSynhEnks
        public static object DebugEnableSynhEnks
        {
            get { return _DebugEnableSynhEnks; }
            set { _DebugEnableSynhEnks = value; OnStaticPropertyChanged("DebugEnableSynhEnks"); }
        }
        #endregion //DebugEnableSynhEnks

        #region DebugEnableTransmitTimeToEnks
        public static object DebugEnableTransmitTimeToEnks
        {
            get { return _DebugEnableTransmitTimeToEnks; }
            set { _DebugEnableTransmitTimeToEnks = value; OnStaticPropertyChanged("DebugEnableTransmitTimeToEnks"); }
        }
        #endregion //DebugEnableTransmitTimeToEnks

        #region DebugSnmpMsAtPPS
        public static object DebugSnmpMsAtPPS
        {
            get { return _DebugSnmpMsAtPPS; }
            set { _DebugSnmpMsAtPPS = value; OnStaticPropertyChanged("DebugSnmpMsAtPPS"); }
        }
        #endregion //DebugSnmpMsAtPPS



        #region DebugSnmpMillisecond
        public static object DebugSnmpMillisecond
        {
            get { return _DebugSnmpMillisecond; }
            set { _DebugSnmpMillisecond = value; OnStaticPropertyChanged("DebugSnmpMillisecond"); }
        }
        #endregion //DebugSnmpMillisecond

        #region DebugSnmpMytimeMsCapture8FAB
        public static object DebugSnmpMytimeMsCapture8FAB
        {
            get { return _DebugSnmpMytimeMsCapture8FAB; }
            set { _DebugSnmpMytimeMsCapture8FAB = value; OnStaticPropertyChanged("DebugSnmpMytimeMsCapture8FAB"); }
        }
        #endregion //DebugSnmpMytimeMsCapture8FAB

        #region DebugSnmpMytimeMsCapture8FAC
        public static object DebugSnmpMytimeMsCapture8FAC
        {
            get { return _DebugSnmpMytimeMsCapture8FAC; }
            set { _DebugSnmpMytimeMsCapture8FAC = value; OnStaticPropertyChanged("DebugSnmpMytimeMsCapture8FAC"); }
        }
        #endregion //DebugSnmpMytimeMsCapture8FAC

        #region DebugSnmpIgnoreGPSsecond
        public static object DebugSnmpIgnoreGPSsecond
        {
            get { return _DebugSnmpIgnoreGPSsecond; }
            set { _DebugSnmpIgnoreGPSsecond = value; OnStaticPropertyChanged("DebugSnmpIgnoreGPSsecond"); }
        }
        #endregion //DebugSnmpIgnoreGPSsecond

        #region DebugSnmpSecondUTCsec
        public static object DebugSnmpSecondUTCsec
        {
            get { return _DebugSnmpSecondUTCsec; }
            // The setter also re-announces UTCTime, which is derived from this value.
            set { _DebugSnmpSecondUTCsec = value; OnStaticPropertyChanged("DebugSnmpSecondUTCsec"); OnStaticPropertyChanged("UTCTime"); }
        }
        /// <summary>
        /// Gives "n/a" when no value is set. Otherwise it converts through
        /// Parser.UnixTimeToDateTime and formats day.month.year with a 24-hour clock, no leading
        /// zero on the hour and up to three fraction digits with trailing zeros dropped.
        /// </summary>
        public static string UTCTime => DebugSnmpSecondUTCsec == null ? "n/a" : Parser.UnixTimeToDateTime(DebugSnmpSecondUTCsec).ToString("dd.MM.yyyy H:mm:ss.FFF");
        #endregion

        #region DebugSnmpLocalSecond
        public static object DebugSnmpLocalSecond
        {
            get { return _DebugSnmpLocalSecond; }
            set { _DebugSnmpLocalSecond = value; OnStaticPropertyChanged("DebugSnmpLocalSecond"); OnStaticPropertyChanged("LocalTime"); }
        }
        /// <summary>
        /// Same as UTCTime, but for the local second; its setter re-announces it.
        /// </summary>
        public static string LocalTime => DebugSnmpLocalSecond == null ? "n/a" : Parser.UnixTimeToDateTime(DebugSnmpLocalSecond).ToString("dd.MM.yyyy H:mm:ss.FFF");

        #endregion

        #region LocalTimeSubLocalSecond
        public static object LocalTimeSubLocalSecond
        {
            get { return _LocalTimeSubLocalSecond; }
            set { _LocalTimeSubLocalSecond = value; OnStaticPropertyChanged("LocalTimeSubLocalSecond"); }
        }


        /// <summary>
        /// Starts at 100 through its field. Like the other properties here, it raises
        /// StaticPropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public static long CurrentDeltaGpsPtpLimit
        {
            get { return _CurrentDeltaGpsPtpLimit; }
            set { _CurrentDeltaGpsPtpLimit = value; OnStaticPropertyChanged("CurrentDeltaGpsPtpLimit"); }
        }
        static long _CurrentDeltaGpsPtpLimit = 100;

        /// <summary>
        /// Assigning a new list raises a change. Adding to the existing List&lt;T&gt; raises none,
        /// because List&lt;T&gt; sends no notification.
        /// </summary>
        static List<GpsPtpLimitItem> gpsPtpLimitList = new List<GpsPtpLimitItem>();
        public static List<GpsPtpLimitItem> GpsPtpLimitList
        {
            get { return gpsPtpLimitList; }
            set { gpsPtpLimitList = value; OnStaticPropertyChanged("GpsPtpLimitList"); }
        }

        /// <summary>
        /// Plain public static fields: writes raise no notification.
        /// </summary>
        public static int LastValue = 0;
        public static int LastValueForWriteLog = 0;

        #endregion //LocalTimeSubLocalSecond

        #region DebugSnmpTSIPstatisticSecTSIPkadr
        public static object DebugSnmpTSIPstatisticSecTSIPkadr
        {
            get { return _DebugSnmpTSIPstatisticSecTSIPkadr; }
            set { _DebugSnmpTSIPstatisticSecTSIPkadr = value; OnStaticPropertyChanged("DebugSnmpTSIPstatisticSecTSIPkadr"); }
        }
        #endregion //DebugSnmpTSIPstatisticSecTSIPkadr

        #region DebugSnmpMytimeTFnoUTCinfo
        public static object DebugSnmpMytimeTFnoUTCinfo
        {
            get { return _DebugSnmpMytimeTFnoUTCinfo; }
            set { _DebugSnmpMytimeTFnoUTCinfo = value; OnStaticPropertyChanged("DebugSnmpMytimeTFnoUTCinfo"); }
        }
        #endregion //DebugSnmpMytimeTFnoUTCinfo




        #region DebugSnmpDeltaTbad
        public static object DebugSnmpDeltaTbad
        {
            get { return _DebugSnmpDeltaTbad; }
            set { _DebugSnmpDeltaTbad = value; OnStaticPropertyChanged("DebugSnmpDeltaTbad"); }
        }
        #endregion //DebugSnmpDeltaTbad

        #region DebugSnmpPredDeltaBad
        public static object DebugSnmpPredDeltaBad
        {
            get { return _DebugSnmpPredDeltaBad; }
            set { _DebugSnmpPredDeltaBad = value; OnStaticPropertyChanged("DebugSnmpPredDeltaBad"); }
        }
        #endregion //DebugSnmpPredDeltaBad

        #region IndexDeltaGPSPTP
        /// <summary>
        /// The GPS/PTP delta statistics are ints, unlike the object-typed debug values, and default
        /// to 0.
        /// </summary>
        public static int IndexDeltaGPSPTP
        {
            get { return _IndexDeltaGPSPTP; }
            set { _IndexDeltaGPSPTP = value; OnStaticPropertyChanged("IndexDeltaGPSPTP"); }
        }
        #endregion

        #region CurrentDeltaGPSPTP
        public static int CurrentDeltaGPSPTP
        {
            get { return _CurrentDeltaGPSPTP; }
            set { _CurrentDeltaGPSPTP = value; OnStaticPropertyChanged("CurrentDeltaGPSPTP"); }
        }
        #endregion

        #region MaxMinuteDeltaGPSPTP
        public static int MaxMinuteDeltaGPSPTP
        {
            get { return _MaxMinuteDeltaGPSPTP; }
            set { _MaxMinuteDeltaGPSPTP = value; OnStaticPropertyChanged("MaxMinuteDeltaGPSPTP"); }
        }
        #endregion

        #region MinMinuteDeltaGPSPTP
        public static int MinMinuteDeltaGPSPTP
        {
            get { return _MinMinuteDeltaGPSPTP; }
            set { _MinMinuteDeltaGPSPTP = value; OnStaticPropertyChanged("MinMinuteDeltaGPSPTP"); }
        }
        #endregion

        #region AverageMinuteDeltaGPSPTP
        public static int AverageMinuteDeltaGPSPTP
        {
            get { return _AverageMinuteDeltaGPSPTP; }
            set { _AverageMinuteDeltaGPSPTP = value; OnStaticPropertyChanged("AverageMinuteDeltaGPSPTP"); }
        }
        #endregion

        #region MaxHourDeltaGPSPTP
        public static int MaxHourDeltaGPSPTP
        {
            get { return _MaxHourDeltaGPSPTP; }
            set { _MaxHourDeltaGPSPTP = value; OnStaticPropertyChanged("MaxHourDeltaGPSPTP"); }
        }
        #endregion

        #region MinHourDeltaGPSPTP
        public static int MinHourDeltaGPSPTP
        {
            get { return _MinHourDeltaGPSPTP; }
            set { _MinHourDeltaGPSPTP = value; OnStaticPropertyChanged("MinHourDeltaGPSPTP"); }
        }
        #endregion

        #region AverageHourDeltaGPSPTP
        public static int AverageHourDeltaGPSPTP
        {
            get { return _AverageHourDeltaGPSPTP; }
            set { _AverageHourDeltaGPSPTP = value; OnStaticPropertyChanged("AverageHourDeltaGPSPTP"); }
        }
        #endregion

        #region AverageLengthSecond
        /// <summary>
        /// Kept as text; AverageLengthSecondDouble reads it back as a number.
        /// </summary>
        public static string AverageLengthSecond
        {
            get { return _AverageLengthSecond; }
            set { _AverageLengthSecond = value; OnStaticPropertyChanged("AverageLengthSecond"); }
        }

        /// <summary>
        /// No setter announces this property, including the setter of AverageLengthSecond, and it
        /// throws if AverageLengthSecond is null.
        /// </summary>
        public static double AverageLengthSecondDouble
        {
            // Splits on '.' and reads the part after the first dot as a whole count of millionths:
            // "1.000250" gives 1 + 250/1000000 = 1.00025. The string needs a '.', or parts[1]
            // throws. double.Parse uses the current culture.
            get { string[] parts = AverageLengthSecond.Split('.'); double wholeSeconds = double.Parse(parts[0]); double millionths = double.Parse(parts[1]); return wholeSeconds + millionths / 1000000; }
        }

        #endregion //AverageLengthSecond

        #region AverageLengthSecondMax
        /// <summary>
        /// Stored and announced as text only; no numeric form is derived from it.
        /// </summary>
        public static string AverageLengthSecondMax
        {
            get { return _AverageLengthSecondMax; }
            set { _AverageLengthSecondMax = value; OnStaticPropertyChanged("AverageLengthSecondMax"); }
        }
        #endregion //AverageLengthSecondMax

        #region AverageLengthSecondMin
        public static string AverageLengthSecondMin
        {
            get { return _AverageLengthSecondMin; }
            set { _AverageLengthSecondMin = value; OnStaticPropertyChanged("AverageLengthSecondMin"); }
        }
        #endregion //AverageLengthSecondMin

        #region SelectedFilterOrSecond
        public static int SelectedFilterOrSecond
        {
            get { return _SelectedFilterOrSecond; }
            // Also re-announces the label derived from the selection.
            set { _SelectedFilterOrSecond = value; OnStaticPropertyChanged("SelectedFilterOrSecond"); OnStaticPropertyChanged("SelectedFilterOrSecondString"); }
        }

        public static string SelectedFilterOrSecondString
        {
            // Maps 0, 1 and 2 to the labels for the 4, 32 and 288 second filters; any other value
            // gives "n/a".
            get { return SelectedFilterOrSecond == 0 ? "Фильтр 4 сек." : SelectedFilterOrSecond == 1 ? "Фильтр 32 сек." : SelectedFilterOrSecond == 2 ? "Фильтр 288 сек." : "n/a"; }
        }
        #endregion //SelectedFilterOrSecond

        #region ReadyToGPSAntennaFailure
        public static int ReadyToGPSAntennaFailure
        {
            get { return _ReadyToGPSAntennaFailure; }
            set { _ReadyToGPSAntennaFailure = value; OnStaticPropertyChanged("ReadyToGPSAntennaFailure"); }
        }
        #endregion //ReadyToGPSAntennaFailure

        #region LostIndexCountMax
        /// <summary>
        /// Both loss counters start at 0 and notify like the other properties.
        /// </summary>
        public static int LostIndexCountMax
        {
            get { return _LostIndexCountMax; }
            set { _LostIndexCountMax = value; OnStaticPropertyChanged("LostIndexCountMax"); }
        }
        static int _LostIndexCountMax = 0;
        #endregion
        #region LostIndexCount
        public static int LostIndexCount
        {
            get { return _LostIndexCount; }
            set { _LostIndexCount = value; OnStaticPropertyChanged("LostIndexCount"); }
        }
        static int _LostIndexCount = 0;
        #endregion

        #region ConnectError
        /// <summary>
        /// Auto-property that raises no StaticPropertyChanged, so a binding does not see changes to
        /// it.
        /// </summary>
        public static bool ConnectError { get; set; }
        #endregion //ConnectError
    }

    /// <summary>
    /// Value type holding one timestamped int for GpsPtpLimitList. Date has default private access,
    /// so bindings see it only through ShortDate and Time, and a default instance shows
    /// "01.01.0001".
    /// </summary>
    public struct GpsPtpLimitItem
    {
        DateTime Date { get; set; }
        public string ShortDate => Date.ToString("dd.MM.yyyy");
        /// <summary>
        /// fff always prints three millisecond digits, so 7 ms gives ".007".
        /// </summary>
        public string Time => Date.ToString("H:mm:ss.fff");
        public int Value { get; set; }

        public GpsPtpLimitItem(DateTime date, int value)
        {
            Date = date;
            Value = value;
        }

    }
}
