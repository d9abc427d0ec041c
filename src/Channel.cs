/*
 * Holds one diagnostic channel as a bindable object. Outside code fills the raw fields (index,
 * name and protocol array, octet counters, local and remote address and port, numeric state), and
 * each setter raises change notification for itself and for the display strings built from it.
 * DiagChannelProtocolString turns DiagChannelArray[0] into an interface label through one of two
 * ParseInterface overloads, picked by DevType. DiagChannelProtocolTypeString maps
 * DiagChannelArray[1] to a protocol label, and DiagChannelStateString maps the state number into
 * ChannelState. Setting Update appends a '>' marker to the index text.
 */
using System.Linq;
using System.Windows;
using System;


namespace SNMPDiagWPF
{
    public class Channel : NotifyPropertyChanged
    {
        /// <summary>
        /// Plain field with no notification. It decides which ParseInterface overload
        /// DiagChannelProtocolString uses, so set it before DiagChannelArray, whose setter makes
        /// bindings re-read that string.
        /// </summary>
        public int DevType;
        #region DiagChannelIndex
        private int diagChannelIndex;
        public int DiagChannelIndex
        {
            get => diagChannelIndex;
            set
            {
                diagChannelIndex = value;
                OnPropertyChanged("DiagChannelIndex");
            }
        }

        /// <summary>
        /// Index followed by the update marker: index 3 with Update true gives "3&gt;", and with
        /// Update false gives "3". Only the Update setter announces a change of this string.
        /// </summary>
        public string DiagChannelIndexString => $"{DiagChannelIndex}{UpdateStatus}";
        #endregion //DiagChannelIndex

        #region DiagChannelArray
        private string[] diagChannelArray;
        public string[] DiagChannelArray
        {
            get => diagChannelArray;
            set
            {
                diagChannelArray = value;
                // Both protocol strings are computed from the array, so they are re-announced
                // here; no other setter raises them.
                OnPropertyChanged("DiagChannelArray");
                OnPropertyChanged("DiagChannelProtocolString");
                OnPropertyChanged("DiagChannelProtocolTypeString");
            }
        }
        #endregion //DiagChannelArray

        #region DiagChannelInOctets
        private string diagChannelInOctets;
        public string DiagChannelInOctets
        {
            get => diagChannelInOctets;
            set
            {
                diagChannelInOctets = value;
                OnPropertyChanged("DiagChannelInOctets");
            }
        }
        #endregion //DiagChannelInOctets

        #region DiagChannelOutOctets
        private string diagChannelOutOctets;
        public string DiagChannelOutOctets
        {
            get => diagChannelOutOctets;
            set
            {
                diagChannelOutOctets = value;
                OnPropertyChanged("DiagChannelOutOctets");
            }
        }
        #endregion //DiagChannelOutOctets

        #region DiagChannelLocalIP
        private string diagChannelLocalIP;
        public string DiagChannelLocalIP
        {
            get => diagChannelLocalIP;
            set
            {
                diagChannelLocalIP = value;
                OnPropertyChanged("DiagChannelLocalIP");
            }
        }
        #endregion //DiagChannelLocalIP

        #region DiagChannelLocalPort
        private string diagChannelLocalPort;
        public string DiagChannelLocalPort
        {
            get => diagChannelLocalPort;
            set
            {
                diagChannelLocalPort = value;
                OnPropertyChanged("DiagChannelLocalPort");
            }
        }
        #endregion //DiagChannelLocalPort

        #region DiagChannelRemoteIP
        private string diagChannelRemoteIP;
        public string DiagChannelRemoteIP
        {
            get => diagChannelRemoteIP;
            set
            {
                diagChannelRemoteIP = value;
                OnPropertyChanged("DiagChannelRemoteIP");
            }
        }
        #endregion //DiagChannelRemoteIP

        #region DiagChannelRemotePort
        private string diagChannelRemotePort;
        public string DiagChannelRemotePort
        {
            get => diagChannelRemotePort;
            set
            {
                diagChannelRemotePort = value;
                OnPropertyChanged("DiagChannelRemotePort");
            }
        }
        #endregion //DiagChannelRemotePort

        #region DiagChannelState
        private int diagChannelState;
        public int DiagChannelState
        {
            get => diagChannelState;
            set
            {
                diagChannelState = value;
                OnPropertyChanged("DiagChannelState");
                // The state label derives from the state number and is re-announced with it.
                OnPropertyChanged("DiagChannelStateString");
            }
        }
        #endregion //DiagChannelState

        #region DiagChannelProtocolTypeString
        public string DiagChannelProtocolTypeString
        {
            get
            {
                if (DiagChannelArray == null)
                {
                    return "";
                }
                // A one-element array has a name but no protocol part, so the type label stays
                // empty.
                if (DiagChannelArray.Length <= 1)
                {
                    return "";
                }
                return ParseProtocol(DiagChannelArray[1]);
            }
        }
        #endregion //DiagChannelProtocolTypeString
        #region DiagChannelProtocolString
        public string DiagChannelProtocolString
        {
            get
            {
                if (DiagChannelArray == null)
                {
                    return "";
                }
                // Needs at least one element. When DevType equals DeviceID.enmuD, the overload
                // without the eth port offset is used.
                return SupportParseNameLAN ? ParseInterface(DiagChannelArray[0], DevType) : ParseInterface(DiagChannelArray[0]);
            }
        }
        #endregion //DiagChannelProtocolString

        #region DiagChannelStateString
        public string DiagChannelStateString
        {
            get
            {
                // Only states 1 to 11 map, to ChannelState[0] through [10]: 1 gives "closed" and 5
                // gives "established". Zero, negatives and 12 or more give an empty string.
                if (DiagChannelState <= 0 || DiagChannelState >= 12)
                {
                    return "";
                }
                return ChannelState[DiagChannelState - 1];
            }
        }
        #endregion //DiagChannelStateString

        private bool SupportParseNameLAN =>
            DevType == (int)DeviceID.enmuD;

        #region Update
        /// <summary>
        /// Setting it re-announces UpdateStatus and DiagChannelIndexString, but not Update itself.
        /// </summary>
        public bool Update
        {
            get => _Update; set
            {
                _Update = value;
                OnPropertyChanged("UpdateStatus");
                OnPropertyChanged("DiagChannelIndexString");
            }
        }
        public string UpdateStatus => !Update ? "" : ">";
        #endregion //Update

        /// <summary>
        /// State names in order; entry i is shown for state i + 1.
        /// </summary>
        public string[] ChannelState = new[] { "closed", "listen", "synSent", "synReceived", "established", "finWait1", "finWait2", "closeWait", "closing", "lastAck", "timeWait", "deleteTCB" };

        public Channel()
        {
        }

        public Channel(int ID)
        {
            this.DiagChannelIndex = ID;
        }

        private bool _Update;

        /// <summary>
        /// Trims the text, then swaps a known token for its display label: " 104_down" becomes
        /// "IEC104 Master". Each case matches the whole trimmed string, so the Replace yields just
        /// the label. Unknown tokens come back trimmed but otherwise unchanged.
        /// </summary>
        private string ParseProtocol(string protocol)
        {
            protocol = protocol.Trim();
            switch (protocol)
            {
                case "101_up":
                    return protocol.Replace("101_up", "IEC101");
                case "104_up":
                    return protocol.Replace("104_up", "IEC104");
                case "104_down":
                    return protocol.Replace("104_down", "IEC104 Master");
                case "TCPmodbus_up":
                    return protocol.Replace("TCPmodbus_up", "Modbus TCP");
                case "transparent channel":
                    return protocol.Replace("transparent channel", "RS-TCP");
                case "modbus_up":
                    return protocol.Replace("modbus_up", "Modbus RTU");
                case "iec61850MMS":
                    return protocol.Replace("iec61850MMS", "IEC 61850");

                default:
                    return protocol;
            }
        }

        /// <summary>
        /// Reads DiagChannelArray[0] rather than itr. The text before the first '/' is split on
        /// '-', and an eth name becomes LAN with its number raised by 1 unless CommonInfo.DevId
        /// equals DeviceID.enmuD, so "eth-0/2" gives "LAN-1/2". Only the last '/' segment is kept:
        /// "eth-0/1/3" gives "LAN-1/3". Then "rs" gains a dash and the result is upper-cased, so
        /// "rs485-1" gives "RS-485-1".
        /// </summary>
        public string ParseInterface(string itr)
        {
            string[] slashParts = DiagChannelArray[0].Trim(' ').Split('/');
            string[] dashParts = slashParts[0].Split('-');
            if (dashParts.Length >= 2 && dashParts[0].Contains("eth"))
            {
                dashParts[0] = dashParts[0].Replace("eth", "LAN");
                // The eth number must be an integer, because int.Parse throws on other text. The
                // offset is taken from the global CommonInfo.DevId, not from this channel's
                // DevType.
                dashParts[1] = (int.Parse(dashParts[1]) + (CommonInfo.DevId == (int)DeviceID.enmuD ? 0 : 1)).ToString();
            }

            return ((dashParts.Length > 1 ? dashParts[0] + "-" + dashParts[1] : dashParts[0]) + (slashParts.Length > 1 ? ("/" + slashParts[slashParts.Length - 1]) : "")).Replace("rs", "rs-").ToUpper();
        }

        /// <summary>
        /// Used when DevType is 8. "eth" still becomes "LAN" without the port offset, so "eth-1/3"
        /// gives "LAN-1/3", and the result is upper-cased with "rs" expanded to "RS-".
        /// </summary>
        public string ParseInterface(string itr, int DevId)
        {
            // Also reads DiagChannelArray[0], not itr, and the DevId argument is not used.
            string[] slashParts = DiagChannelArray[0].Trim(' ').Split('/');
            string[] dashParts = slashParts[0].Split('-');
            if (dashParts.Length >= 2 && dashParts[0].Contains("eth"))
            {
                dashParts[0] = dashParts[0].Replace("eth", "LAN");
                // The round trip through int normalizes the number, so "01" becomes "1", and it
                // throws on non-numeric text.
                dashParts[1] = int.Parse(dashParts[1]).ToString();
            }

            // Unlike the other overload, the '/' suffix is added only when the name has a dash, so
            // "rs485/2" gives just "RS-485".
            return (dashParts.Length > 1
                  ? dashParts[0] + "-" + dashParts[1] + (slashParts.Length > 1 ? "/" + slashParts[slashParts.Length - 1] : "")
                  : dashParts[0]).Replace("rs", "rs-").ToUpper();
        }

        /// <summary>
        /// Space-separated dump of index, name, protocol, counters, addresses, ports and state, or
        /// "null" when no array is set. A one-element array leaves the protocol slot empty.
        /// </summary>
        public override string ToString()
        {
            if (DiagChannelArray == null)
            {
                return "null";
            }

            string name = DiagChannelArray[0] + " " + (DiagChannelArray.Length > 1 
                    ? DiagChannelArray[1] : string.Empty);
            return $"{DiagChannelIndex} " + name+ " " + DiagChannelInOctets + " " + DiagChannelOutOctets
                + " " + DiagChannelLocalIP + " " + DiagChannelLocalPort + " " + DiagChannelRemoteIP
                + " " + DiagChannelRemotePort + " " + $"{DiagChannelState}";
        }
    }
}
