using System;
using System.Linq;

namespace SNMPDiagWPF
{
    public class PMUMeasurment : NotifyPropertyChanged
    {
        private int _tiIndex = 0;
        private int id;

        public int ID { get => _tiIndex; set { _tiIndex = value; OnPropertyChanged("ID");} }


        private string _parameter = string.Empty;
        /// <summary>
        /// Notifies ParameterValue, the '!'-stripped text that views bind to, and Valid.
        /// </summary>
        public string Parameter { get => _parameter; set { _parameter = value; OnPropertyChanged("ParameterValue"); OnPropertyChanged("Valid"); } }
        public string ParameterValue => Parameter.Trim('!');

        private string _time = string.Empty;
        /// <summary>
        /// Notifies TimeValue, the '!'-stripped form of the time, and Valid.
        /// </summary>
        public string Time { get => _time; set { _time = value; OnPropertyChanged("TimeValue"); OnPropertyChanged("Valid"); } }
        public string TimeValue => Time.Trim('!');

        private string _description = string.Empty;
        public string Description { get => _description; set { _description = value; OnPropertyChanged("Description"); } }

        /// <summary>
        /// True when either the time or the parameter text carries a '!' marker. The *Value
        /// properties show the same text with those markers trimmed from both ends.
        /// </summary>
        public bool Valid => Time.Contains("!") || Parameter.Contains("!");
    }
}
