/*
 * Holds the cellular modem's state as static values for data binding. Each setter stores its value
 * and raises StaticPropertyChanged with a null sender. Where other properties are computed from a
 * value, its setter also, or instead, announces those computed names so the displayed text
 * refreshes. Derived getters turn CSQ into a dBm text, a visibility and a level bar image, and map
 * numeric registration, SIM and connection codes to text.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace SNMPDiagWPF
{
    public class GsmInfo
    {
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;
        /// <summary>
        /// Raised with a null sender because the members are static, so listeners match changes by
        /// the name passed.
        /// </summary>
        private static void OnStaticPropertyChanged(string property_name)
        {
            if (StaticPropertyChanged != null)
            {
                StaticPropertyChanged(null, new PropertyChangedEventArgs(property_name));
            }
        }

        /// <summary>
        /// Public field as well as property, so writing the field directly skips the change
        /// notification.
        /// </summary>
        public static string mobileUptime = string.Empty;
        public static string MobileUptime { get => mobileUptime; set { mobileUptime = value; OnStaticPropertyChanged("MobileUptime"); } }
        static int mobileCSQ = 0;
        /// <summary>
        /// The dBm text, its visibility and the level bar are computed from CSQ, so they are
        /// notified here as well.
        /// </summary>
        public static int GsmMobileCSQ { get => mobileCSQ; set { mobileCSQ = value; OnStaticPropertyChanged("GsmMobileCSQ"); OnStaticPropertyChanged("GsmMobileDbm"); OnStaticPropertyChanged("GsmMobileDbmVisibility"); OnStaticPropertyChanged("GsmLevelBar"); } }
        /// <summary>
        /// dBm is -113 plus twice CSQ, so CSQ 15 gives -83 and CSQ 0 gives -113. A result of 0 or
        /// more shows "n/a"; for example CSQ 99 gives 85.
        /// </summary>
        public static string GsmMobileDbm => (-113 + GsmMobileCSQ * 2) < 0 ? (-113 + GsmMobileCSQ * 2).ToString() : "n/a";
        /// <summary>
        /// Hidden for CSQ 0 and 99, even though CSQ 0 still has a dBm text of -113.
        /// </summary>
        public static Visibility GsmMobileDbmVisibility => GsmMobileCSQ == 99 || GsmMobileCSQ == 0 ? Visibility.Collapsed : Visibility.Visible;
        /// <summary>
        /// Converts the same dBm value with Parser.RSSItoASU and uses the result as an index into
        /// the GSMLVL image table.
        /// </summary>
        public static BitmapSource GsmLevelBar => ResourceManager.GSMLVL[Parser.RSSItoASU(-113 + GsmMobileCSQ * 2)];

        static string _IMEI;
        public static string IMEI { get => _IMEI; set { _IMEI = value; OnStaticPropertyChanged("IMEI"); } }
        static int gsmMobileStatus;
        public static int GsmMobileStatus { get => gsmMobileStatus; set { gsmMobileStatus = value; OnStaticPropertyChanged("GsmMobileStatus"); } }

        /// <summary>
        /// Public field plus a property, and neither way of writing it raises a notification.
        /// </summary>
        public static int gsmMobilePLMN = 0;
        public static int GsmMobilePLMN { get => gsmMobilePLMN; set => gsmMobilePLMN = value; }

        static string gsmFirmware3G;
        public static string GsmFirmware3G
        {
            get
            {
                // Returns the second space-separated token, so "fw 12.00.001" gives "12.00.001".
                // "0" gives "n/a"; null or another single token gives an empty string.
                String[] data = gsmFirmware3G?.Split();
                if ("0".Equals(gsmFirmware3G)) return "n/a";
                else if (gsmFirmware3G is null || data.Length < 2) return string.Empty;
                else return data[1];
            }
            set { gsmFirmware3G = value; OnStaticPropertyChanged("GsmFirmware3G"); }
        }

        static int gsmConnectionStatus = 0;

        static int gsmConnectionLastSendCommand = 0;
        public static int GsmConnectionLastSendCommand { get => gsmConnectionLastSendCommand; set { gsmConnectionLastSendCommand = value; OnStaticPropertyChanged("GsmConnectionLastSendCommand"); } }

        static int gsmConnectionCountRepeatCommand = 0;
        public static int GsmConnectionCountRepeatCommand { get => gsmConnectionCountRepeatCommand; set { gsmConnectionCountRepeatCommand = value; OnStaticPropertyChanged("GsmConnectionCountRepeatCommand"); } }

        /// <summary>
        /// These time and state values are kept as the text received and passed to bindings without
        /// parsing.
        /// </summary>
        static string gsmLastTimeInPPPstate;
        public static string GsmLastTimeInPPPstate { get => gsmLastTimeInPPPstate; set { gsmLastTimeInPPPstate = value; OnStaticPropertyChanged("GsmLastTimeInPPPstate"); } }

        static string gsmLastTimeInRINGstate;
        public static string GsmLastTimeInRINGstate { get => gsmLastTimeInRINGstate; set { gsmLastTimeInRINGstate = value; OnStaticPropertyChanged("GsmLastTimeInRINGstate"); } }

        static string gsmStartTimeOfRINGstate;
        public static string GsmStartTimeOfRINGstate { get => gsmStartTimeOfRINGstate; set { gsmStartTimeOfRINGstate = value; OnStaticPropertyChanged("GsmStartTimeOfRINGstate"); } }

        static string gsmTimeSinceModemReset;
        public static string GsmTimeSinceModemReset { get => gsmTimeSinceModemReset; set { gsmTimeSinceModemReset = value; OnStaticPropertyChanged("GsmTimeSinceModemReset"); } }

        static string gsmModemState;
        public static string GsmModemState { get => gsmModemState; set { gsmModemState = value; OnStaticPropertyChanged("GsmModemState"); } }

        private static string gsmMyIP = "0.0.0.0";
        public static string GsmMyIP { get => gsmMyIP; set { gsmMyIP = value; OnStaticPropertyChanged("GsmMyIP"); } }

        static string gsmModemStateASC0;
        public static string GsmModemStateASC0 { get => gsmModemStateASC0; set { gsmModemStateASC0 = value; OnStaticPropertyChanged("GsmModemStateASC0"); } }

        static string gsmstateTimerASC0;
        public static string GsmstateTimerASC0 { get => gsmstateTimerASC0; set { gsmstateTimerASC0 = value; OnStaticPropertyChanged("GsmstateTimerASC0"); } }

        static string gsmStateUSB;
        public static string GsmStateUSB { get => gsmStateUSB; set { gsmStateUSB = value; OnStaticPropertyChanged("GsmStateUSB"); } }

        static string gsmPingStateTimer;
        public static string GsmPingStateTimer { get => gsmPingStateTimer; set { gsmPingStateTimer = value; OnStaticPropertyChanged("GsmPingStateTimer"); } }

        static int gsmCountUnrequitedPing;
        public static int GsmCountUnrequitedPing { get => gsmCountUnrequitedPing; set { gsmCountUnrequitedPing = value; OnStaticPropertyChanged("GsmCountUnrequitedPing"); } }

        static string gsmSuccessfulPing;
        public static string GsmSuccessfulPing { get => gsmSuccessfulPing; set { gsmSuccessfulPing = value; OnStaticPropertyChanged("GsmSuccessfulPing"); } }

        /// <summary>
        /// The level is stored as an int while the matching channel stays text.
        /// </summary>
        static int gsmMobileLevel;
        public static int GsmMobileLevel { get => gsmMobileLevel; set { gsmMobileLevel = value; OnStaticPropertyChanged("GsmMobileLevel"); } }

        static string gsmMobileChannel;
        public static string GsmMobileChannel { get => gsmMobileChannel; set { gsmMobileChannel = value; OnStaticPropertyChanged("GsmMobileChannel"); } }

        static string gsmMobileChannelN1;
        /// <summary>
        /// Five numbered channel and level pairs follow the same pattern, each notifying under its
        /// own name.
        /// </summary>
        public static string GsmMobileChannelN1 { get => gsmMobileChannelN1; set { gsmMobileChannelN1 = value; OnStaticPropertyChanged("GsmMobileChannelN1"); } }
        static int gsmMobileLevelN1;
        public static int GsmMobileLevelN1 { get => gsmMobileLevelN1; set { gsmMobileLevelN1 = value; OnStaticPropertyChanged("GsmMobileLevelN1"); } }

        static string gsmMobileChannelN2;
        public static string GsmMobileChannelN2 { get => gsmMobileChannelN2; set { gsmMobileChannelN2 = value; OnStaticPropertyChanged("GsmMobileChannelN2"); } }
        static int gsmMobileLevelN2;
        public static int GsmMobileLevelN2 { get => gsmMobileLevelN2; set { gsmMobileLevelN2 = value; OnStaticPropertyChanged("GsmMobileLevelN2"); } }

        static string gsmMobileChannelN3;
        public static string GsmMobileChannelN3 { get => gsmMobileChannelN3; set { gsmMobileChannelN3 = value; OnStaticPropertyChanged("GsmMobileChannelN3"); } }
        static int gsmMobileLevelN3;
        public static int GsmMobileLevelN3 { get => gsmMobileLevelN3; set { gsmMobileLevelN3 = value; OnStaticPropertyChanged("GsmMobileLevelN3"); } }

        static string gsmMobileChannelN4;
        public static string GsmMobileChannelN4 { get => gsmMobileChannelN4; set { gsmMobileChannelN4 = value; OnStaticPropertyChanged("GsmMobileChannelN4"); } }
        static int gsmMobileLevelN4;
        public static int GsmMobileLevelN4 { get => gsmMobileLevelN4; set { gsmMobileLevelN4 = value; OnStaticPropertyChanged("GsmMobileLevelN4"); } }

        static string gsmMobileChannelN5;
        public static string GsmMobileChannelN5 { get => gsmMobileChannelN5; set { gsmMobileChannelN5 = value; OnStaticPropertyChanged("GsmMobileChannelN5"); } }
        static int gsmMobileLevelN5;
        public static int GsmMobileLevelN5 { get => gsmMobileLevelN5; set { gsmMobileLevelN5 = value; OnStaticPropertyChanged("GsmMobileLevelN5"); } }

        static string gsmUnsuccessfulPing;
        static string gsmPingClosePPP;

        /// <summary>
        /// Also announces GsmConnectionStatusString, whose text comes from Parser.gsmStatus applied
        /// to the stored code.
        /// </summary>
        public static int GsmConnectionStatus { get => gsmConnectionStatus; set { gsmConnectionStatus = value; OnStaticPropertyChanged("GsmConnectionStatus"); OnStaticPropertyChanged("GsmConnectionStatusString"); } }
        public static string GsmConnectionStatusString => Parser.gsmStatus(gsmConnectionStatus);
        public static string GsmUnsuccessfulPing { get => gsmUnsuccessfulPing; set { gsmUnsuccessfulPing = value; OnStaticPropertyChanged("GsmUnsuccessfulPing"); } }
        public static string GsmPingClosePPP { get => gsmPingClosePPP; set { gsmPingClosePPP = value; OnStaticPropertyChanged("GsmPingClosePPP"); } }

        static string gsmModemRegStatus = string.Empty;
        /// <summary>
        /// Only the derived GsmModemRegStatusString is announced, so a binding to GsmModemRegStatus
        /// itself is not notified.
        /// </summary>
        public static string GsmModemRegStatus { get => gsmModemRegStatus; set { gsmModemRegStatus = value; OnStaticPropertyChanged("GsmModemRegStatusString"); } }

        /// <summary>
        /// Indexed by the numeric registration code, from 0 to 5.
        /// </summary>
        static string[] RegisterStatusList { get; } = new string[] { "N/A","Home","Searching","Denied","Unknown","Roaming" };

        public static string GsmModemRegStatusString
        {
            get
            {
                int mRegStatus = 0;
                // On failure TryParse sets the value to 0, which selects "N/A".
                int.TryParse(GsmModemRegStatus, out mRegStatus);
                // "1" gives "Home" and "5" gives "Roaming", while a code of 6 or more gives null.
                return mRegStatus >= RegisterStatusList.Length ? null : RegisterStatusList[mRegStatus];
            }
        }
        
        static string gsmSimSelect = string.Empty;
        /// <summary>
        /// Announces only GsmSimSelectString, not GsmSimSelect.
        /// </summary>
        public static string GsmSimSelect { get => gsmSimSelect; set { gsmSimSelect = value; OnStaticPropertyChanged("GsmSimSelectString"); } }
        public static string GsmSimSelectString
        {
            get
            {
                // 0 means SIM 1 and any other number means SIM 2, so "1" and "7" both show "SIM
                // 2"; text that is not a number shows "n/a".
                if(int.TryParse(GsmSimSelect, out int res)) return res == 0 ? "SIM 1" : "SIM 2";
                return "n/a";
            }
        }
        static string gsmSimChangeCount = string.Empty;
        public static string GsmSimChangeCount { get => gsmSimChangeCount; set { gsmSimChangeCount = value; OnStaticPropertyChanged("GsmSimChangeCount"); } }

        static string gsmPPPSuccessReg = string.Empty;
        public static string GsmPPPSuccessReg { get => gsmPPPSuccessReg; set { gsmPPPSuccessReg = value; OnStaticPropertyChanged("GsmPPPSuccessReg"); } }   
    }
}
