/*
 * Holds the connected device's identity as static state, filled in by assigning one
 * space-separated description string to FullNameDevice. The setter splits that string into tokens
 * and reads dotted version numbers from the last token. It then pushes the firmware, display name,
 * serial number and short hardware text into notifying properties. Each notifying setter raises
 * the shared StaticPropertyChanged with a null sender, so bindings can follow static members. The
 * version, serial and hardware getters re-split the stored string on every read instead of caching
 * the tokens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SNMPDiagWPF.Properties;
namespace SNMPDiagWPF
{
    public class CommonInfo
    {
        static int _Firmware = 0;
        static string _Name = "";
        static string _SerialNumber = "";
        static object fullNameDevice = string.Empty;
        static string description = string.Empty;
        static string upOfTime = string.Empty;
        static string contacts = string.Empty;
        static string location = string.Empty;
        static string hardwareShort = string.Empty;
        static string _NetBiosName = string.Empty;
        static string services = string.Empty;
        static string objectId = string.Empty;
        static string _EncsStateReserv = string.Empty;
        /// <summary>
        /// Raised with a null sender because the members are static, so listeners can tell changes
        /// apart only by the property name passed.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static void onproperty_changed(string property_name)
        {
            if (StaticPropertyChanged != null)
            {
                StaticPropertyChanged(null, new PropertyChangedEventArgs(property_name));
            }
        }

        static int[] DeviceVer => NameSplitDevice is null || NameSplitDevice.Length <= 1 ? new int[4] :
                            NameSplitDevice[NameSplitDevice.Length - 1].Split('.').Select(x => { int.TryParse(x, out int a); return a; }).ToArray();

        public static int DevId => DeviceVer[0];

        public static int Firmware
        {
            get { return _Firmware ; }
            set { _Firmware = value;  onproperty_changed("Firmware");}
        }
        public static int Firmsubver => DeviceVer[2];
        public static int SettingVersion => DeviceVer[3];

        public static string Name
        {
            get { return _Name ; }
            set { _Name = value; onproperty_changed("Name"); }
        }
        public static string SerialNumber
        {
            get { return _SerialNumber ; }
            set { _SerialNumber = value; onproperty_changed("SerialNumber"); }
        }
        public static string ToolTipName => NameSplitDevice?.Length >= 1 ? NameSplitDevice[0] : "";
        public static object FullNameDevice
        {
            get => fullNameDevice;
            set
            {
                fullNameDevice = value;

                // A last token without a dot parses to a single number, so nothing besides the
                // stored value is updated and the earlier name, serial and firmware stay as they
                // were.
                if (DeviceVer.Length == 1) return;
                Firmware = DeviceVer[1];
                // Name is set and notified twice: once with the mapped first token, then again
                // with the second token appended for ecit devices, or unchanged otherwise.
                Name = NameSplitDevice?.Length >= 1 ? NameParse(NameSplitDevice[0]) : null;
                Name += DevId == (int)DeviceID.ecit ? " " + NameSplitDevice[1] : string.Empty;

                SerialNumber = GetSerialNumber;
                HardwareShort = GetHardwareShort;
            }
        }
        public static string[] NameSplitDevice => FullNameDevice?.ToString().Split();
        /// <summary>
        /// Picks the serial token: the third for ecit devices, the second otherwise. A token equal
        /// to uint.MaxValue as text, 4294967295, is shown as "?".
        /// </summary>
        public static string GetSerialNumber
        {
            get
            {
                if (NameSplitDevice is null) return "n/a";
                if (DevId == (int)DeviceID.ecit)
                    return NameSplitDevice.Length >= 3 && NameSplitDevice[2].Equals(uint.MaxValue.ToString()) ? "?" : NameSplitDevice[2];
                return NameSplitDevice.Length >= 2 && NameSplitDevice[1].Equals(uint.MaxValue.ToString()) ? "?" : NameSplitDevice[1];

            }
        }
        /// <summary>
        /// Any unparseable serial text, including "?" and "n/a", maps back to uint.MaxValue.
        /// </summary>
        public static uint SerialNumberUint { get => uint.TryParse(SerialNumber, out uint serial) ? serial : uint.MaxValue; }
        public static string Description { get => description; set => description = value; }
        public static string UpOfTime { get => upOfTime; set { upOfTime = value; onproperty_changed("UpOfTime"); } }
        public static string Contacts { get => contacts; set => contacts = value; }

        public static string Location { get => location; set { location = value; onproperty_changed("Location"); } }

        public static int InterfaceCount { get; set; }
        public static string Hardware => NameSplitDevice != null && NameSplitDevice.Length >= 2 ? NameSplitDevice[NameSplitDevice.Length - 1] : "n/a";
        public static string HardwareShort { get => hardwareShort; set { hardwareShort = value; onproperty_changed("HardwareShort"); } }
        public static string GetHardwareShort => Hardware.Remove(0, Hardware.IndexOf('.') + 1);
        public static string NetBiosName { get => _NetBiosName?.Trim(); set => _NetBiosName = value; }
        public static string FullName => Name + " " + SerialNumber + " " + NetBiosName;
        public static string FullNameWithoutBiosName => Name + " s/n: " + SerialNumber + " (" + UpOfTime + ")";

        /// <summary>
        /// True from setting version 10 upward, which is the fourth number of the last token.
        /// </summary>
        public static bool IsDoubleSim => SettingVersion >= 10;

        public static string Services { get => services; set => services = value; }
        public static string ObjectId { get => objectId; set => objectId = value; }

        public static string EncsStateReserv { get => _EncsStateReserv; set { _EncsStateReserv = value; onproperty_changed("EncsStateReserv"); } }

        public CommonInfo()
        {

        }

        /// <summary>
        /// Trims and lower-cases the token, then maps four known names to display text; any other
        /// name is returned in its lower-cased form.
        /// </summary>
        private static string NameParse(string miklaNameDevice)
        {
            miklaNameDevice = miklaNameDevice.Trim().ToLower();
            switch (miklaNameDevice)
            {
                case "encs-2": return Localization.ENCSTYPE + "-2";
                case "enkm-5": return Localization.ENCMTYPE + "-3";
                case "encs-3m(v2)": return Localization.ENCSTYPE + "-3" + Localization.m;
                case "enmu-a": return "ENMU-A";
            }
            return miklaNameDevice;
        }
    }
}
