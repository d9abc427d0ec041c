/*
 * Keeps the latest GNSS receiver readings as static state for data binding. Most readings are
 * stored as raw text. Setters save the value and raise StaticPropertyChanged with a property name
 * and a null sender. Getters derive numbers, localized sync messages and a map position from that
 * text. The satellite list feeds per-constellation counts and axis labels, and a change of the
 * used-satellite count also raises OnUsedSatChanged.
 */
using GMap.NET;
using OxyPlot;
using SNMPDiagWPF.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace SNMPDiagWPF
{
    public class GnssInfo
    {
        public delegate void EventGPS(object sender, EventArgs e);

        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static string gpsStatusLatitude = string.Empty;
        private static string gpsStatusLongitude = string.Empty;
        private static string _gpsStatusAltitude;
        private static string gpsStatusTemperature;
        public static string gpsDecodingStatus;
        public static string gpsGetTime;
        public static string gpsGetUTCinfo;
        public static string gpsBkvSyncStatus = string.Empty;
        public static string gpsGetTimeFromSV = string.Empty;

        static long _gpsStatusNumSVsolution;
        static long _GpsStatusNumTrackSV;
        static string _GetSatUsed;
        static List<SatteliteInfo> satList;

        static int _AvgSignal = 0;
        static int usedSattelites = 0;
        static int allSatellites = 0;
        static bool isPosition = false;
        static bool _isDebugGps = false;
        public static event Base.EventMethod OnAvgChanged;
        public static event EventGPS OnUsedSatChanged;
        private static void OnStaticPropertyChanged(string property_name)
        {
            if (StaticPropertyChanged != null)
            {
                StaticPropertyChanged(null, new PropertyChangedEventArgs(property_name));
            }
        }
        public static string GpsStatusLatitude { get => gpsStatusLatitude; set { gpsStatusLatitude = value; OnStaticPropertyChanged("GpsStatusLatitude"); } }
        public static float GpsStatusLatitudeFloat => Parser.StringToFloat(GpsStatusLatitude);
        public static string GpsStatusLongitude { get => gpsStatusLongitude; set { gpsStatusLongitude = value; OnStaticPropertyChanged("GpsStatusLongitude"); } }
        public static float GpsStatusLongitudeFloat => Parser.StringToFloat(GpsStatusLongitude);
        public static string GpsStatusAltitude { get => _gpsStatusAltitude; set { _gpsStatusAltitude = value; OnStaticPropertyChanged("GpsStatusAltitude"); } }
        public static float GpsStatusAltitudeFloat => Parser.StringToFloat(GpsStatusAltitude);
        /// <summary>
        /// Built from the parsed latitude and longitude on every read; altitude plays no part in
        /// it.
        /// </summary>
        public static PointLatLng Position => new PointLatLng(GpsStatusLatitudeFloat, GpsStatusLongitudeFloat);
        /// <summary>
        /// Formats the first whitespace token of the raw value, read with the invariant culture and
        /// rounded to two decimal places; "25.5 C" gives 25.5 followed by " ºC", and a null value
        /// gives "n/a".
        /// </summary>
        public static string GpsStatusTemperature => gpsStatusTemperature != null
                                  ? Math.Round(float.Parse(gpsStatusTemperature.Split()[0], NumberStyles.Float, CultureInfo.InvariantCulture), 2) + " ºC" : "n/a";
        /// <summary>
        /// Raises the change under the formatted property's name, so bindings to
        /// GpsStatusTemperature refresh when the raw value is set.
        /// </summary>
        public static string GpsStatusTemperatureValue { get => gpsStatusTemperature; set { gpsStatusTemperature = value; OnStaticPropertyChanged("GpsStatusTemperature"); } }
        public static double GpsStatusTemperatureValueDouble
        {
            get
            {
                // Reads the first token with the invariant culture, as the display above does.
                // Null or unparseable text gives 0.
                if (!double.TryParse(GpsStatusTemperatureValue?.Split()[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double result)) result = 0;
                return result;
            }
        }
        public static string GpsDecodingStatus { get => gpsDecodingStatus; set { gpsDecodingStatus = value; OnStaticPropertyChanged("GpsDecodingStatus"); } }
        public static string GpsGetTime { get => gpsGetTime; set { gpsGetTime = value; OnStaticPropertyChanged("GpsGetTime"); } }
        public static string GpsGetUTCinfo { get => gpsGetUTCinfo; set { gpsGetUTCinfo = value; OnStaticPropertyChanged("GpsGetUTCinfo"); } }
        /// <summary>
        /// Reports not synchronized, with the raw text in brackets, when the raw status contains
        /// "out of" or "distance" anywhere. Any other non-empty status reads as synchronized, and a
        /// null or empty one gives an empty string.
        /// </summary>
        public static string GpsBkvSyncStatus
        {
            get
            {
                string synhNot = Localization.time + " " + Localization.not + " " + Localization.synh + " (" + gpsBkvSyncStatus + ")";

                string synh = Localization.time + " " + Localization.synh;

                if (gpsBkvSyncStatus is null || gpsBkvSyncStatus.Length == 0) return string.Empty;
                else if (gpsBkvSyncStatus.Contains("out of")) return synhNot;
                else if (gpsBkvSyncStatus.Contains("distance")) return synhNot;
                else return synh;
            }
            set { gpsBkvSyncStatus = value; OnStaticPropertyChanged("GpsBkvSyncStatus"); }
        }

        /// <summary>
        /// Checks only for "out of", so a "distance" status counts as true here while the text
        /// above reports it as not synchronized.
        /// </summary>
        public static bool GpsBkvSyncStatusBool { get => !gpsBkvSyncStatus.Contains("out of"); }

        public static long gpsStatusNumSVsolution { get => _gpsStatusNumSVsolution; set { _gpsStatusNumSVsolution = value; OnStaticPropertyChanged("gpsStatusNumSVsolution"); } }
        public static long GpsStatusNumTrackSV { get => _GpsStatusNumTrackSV; set { _GpsStatusNumTrackSV = value; OnStaticPropertyChanged("GpsStatusNumTrackSV"); } }
        public static string GetSatUsed { get => _GetSatUsed; set { _GetSatUsed = value; OnStaticPropertyChanged("GetSatUsed"); } }
        public static List<SatteliteInfo> SatList { get => satList; set { satList = value; OnStaticPropertyChanged("SatList"); } }


        public static int AvgSignal { get => _AvgSignal; set { _AvgSignal = value; OnStaticPropertyChanged("AvgSignal"); } }
        /// <summary>
        /// After the binding notification, the new count is passed as the sender of
        /// OnUsedSatChanged, boxed as an int.
        /// </summary>
        public static int UsedSattelites { get => usedSattelites; set { usedSattelites = value; OnStaticPropertyChanged("UsedSattelites"); OnUsedSatChanged?.Invoke(usedSattelites, new EventArgs()); } }
        public static string GpsGetTimeFromSV
        {
            get
            {
                if (gpsGetTimeFromSV is null || gpsGetTimeFromSV.Length == 0) return string.Empty;

                // Any raw text containing "not", even inside a longer word, inserts the localized
                // negation before the sync word; the raw text is appended in brackets.
                var @not = gpsGetTimeFromSV.Contains("not") ? Localization.not + " " : string.Empty;

                return Localization.time + " GPS " + @not + Localization.synh + " (" + gpsGetTimeFromSV + ")";
            }
            set { gpsGetTimeFromSV = value; OnStaticPropertyChanged("GpsGetTimeFromSV"); }
        }
        /// <summary>
        /// Set without any notification, so bindings do not see changes to it.
        /// </summary>
        public static int AllSatellites { get => allSatellites; set { allSatellites = value; } }
        public static bool IsPosition
        {
            get => isPosition;
            set
            {
                isPosition = value; OnStaticPropertyChanged("IsPosition");
            }
        }
        /// <summary>
        /// Requires both a positive latitude and a positive altitude, and longitude is not checked.
        /// A southern latitude or an altitude of zero or below gives false.
        /// </summary>
        public static bool GetIsPosition()
        {
            return GpsStatusLatitudeFloat > 0 && GpsStatusAltitudeFloat > 0;
        }
        public static PlotModel Model { get; set; }

        /// <summary>
        /// These read SatList without a null check, so it must be assigned before any of them is
        /// used; the labels follow the list order.
        /// </summary>
        public static string[] AxesX => SatList.Select(x => x.SvPRN.ToString()).ToArray();

        public static int GPSCount => SatList.Where(x => x.SvType.Equals("GPS")).Count();
        /// <summary>
        /// A satellite counts as used only when SvUsed equals the localized yes text, so the
        /// comparison depends on the same language resources that filled the list.
        /// </summary>
        public static int GPSUsedCount => SatList.Where(x => x.SvType.Equals("GPS") && x.SvUsed.Equals(Localization.yes)).Count();
        public static int GlonnassCount => SatList.Where(x => x.SvType.Equals("GLONASS")).Count();
        public static int GlonnassUsedCount => SatList.Where(x => x.SvType.Equals("GLONASS") && x.SvUsed.Equals(Localization.yes)).Count();
        public static bool IsDebugGps { get => _isDebugGps; set { _isDebugGps = value; OnStaticPropertyChanged("IsDebugGps"); } }


    }
}
