/*
 * Records a SIM identifier and an IP address with a timestamp. Its properties notify bindings
 * through the NotifyPropertyChanged base whenever they change.
 */
using System;

namespace SNMPDiagWPF
{
   public class SimIpInfo : NotifyPropertyChanged
    {
        private DateTime _timeStamp;
        public DateTime timeStamp { get => _timeStamp;
            set { _timeStamp = value; OnPropertyChanged("timeStamp"); }
        }

        private string _SimId = "";
        public string SimId { get => _SimId; set { _SimId = value; OnPropertyChanged("SimId"); } }

        private string _Ip = "";
        public string Ip { get => _Ip; set { _Ip = value; OnPropertyChanged("Ip"); } }

        /// <summary>
        /// Assigns through the properties, so each one raises its notification already during
        /// construction.
        /// </summary>
        public SimIpInfo(DateTime timestamp, string simId, string IP )
        {
            timeStamp = timestamp;
            SimId = simId;
            Ip = IP;
        }
    }
}
