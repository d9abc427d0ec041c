/*
 * Row objects for data grids: each setter stores its value and raises OnPropertyChanged with the
 * property name, so bound cells refresh. Ecit_TcTable pairs an index with parameter text.
 * Ecit_StatTable holds two counters per statistic index, with a description chosen from that
 * index. EcitStatMeasTable holds measurement values that are already formatted as text. Nothing
 * here checks or converts values; callers fill the rows and the base class delivers the
 * notifications.
 */
namespace SNMPDiagWPF
{
    /// <summary>
    /// One row of index and parameter text; TcParameterString is set only through its property,
    /// never by the constructors.
    /// </summary>
    public class Ecit_TcTable : NotifyPropertyChanged
    {
        private int tcIndex;
        private string tcParameter;
        private string tcParameterString;

        public int TcIndex
        {
            get
            {
                return tcIndex;
            }

            set
            {
                tcIndex = value;
                // The string must match the property name exactly, or bindings on the property
                // will not refresh; renaming a property means changing this string too.
                OnPropertyChanged("TcIndex");
            }
        }

        public string TcParameter
        {
            get
            {
                return tcParameter;
            }

            set
            {
                tcParameter = value;
                OnPropertyChanged("TcParameter");
            }
        }

        public string TcParameterString
        {
            get
            {
                return tcParameterString;
            }

            set
            {
                tcParameterString = value;
                OnPropertyChanged("TcParameterString");
            }
        }

        public Ecit_TcTable() { }
        /// <summary>
        /// Assigns through the properties, so notifications fire even during construction.
        /// </summary>
        public Ecit_TcTable(int tcIndex, string tcParameter)
        {
            this.TcIndex = tcIndex;
            this.TcParameter = tcParameter;
        }
    }

    /// <summary>
    /// One statistic row: EcitStatIndex selects the description text, and the two counters fill the
    /// SV0 and SV1 columns.
    /// </summary>
    public class Ecit_StatTable : NotifyPropertyChanged
    {
        private int _ecitStatIndex;
        private string _ecitStatDescr;
        /// <summary>
        /// Stored as long, so counter values above int.MaxValue fit.
        /// </summary>
        private long _errorEcitStatSV0;
        private long _errorEcitStatSV1;

        public int EcitStatIndex
        {
            get => _ecitStatIndex;
            set
            {
                _ecitStatIndex = value;
                // This setter raises only EcitStatIndex and not EcitStatDescrRus, so a bound
                // description refreshes only when something raises that name.
                OnPropertyChanged("EcitStatIndex");
            }
        }

        public string EcitStatDescr
        {
            get => _ecitStatDescr;
            set
            {
                _ecitStatDescr = value;
                OnPropertyChanged("EcitStatDescr");
            }
        }

        public long ErrorEcitStatSV0
        {
            get => _errorEcitStatSV0;
            set
            {
                _errorEcitStatSV0 = value;
                OnPropertyChanged("ErrorEcitStatSV0");
            }
        }

        public long ErrorEcitStatSV1
        {
            get => _errorEcitStatSV1;
            set
            {
                _errorEcitStatSV1 = value;
                OnPropertyChanged("ErrorEcitStatSV1");
            }
        }

        /// <summary>
        /// Computed from EcitStatIndex on every read, with no backing field. Indexes 1 to 11 have
        /// text; any other index gives an empty string.
        /// </summary>
        public string EcitStatDescrRus
        {
            get
            {
                switch (EcitStatIndex)
                {
                    case 1: return "количество ошибок при приеме SV потока в последовательности sample_count";
                    case 2: return "количество принятых кадров данного SV потока";
                    case 3: return "для параметра, который берется из входящего sv-потока не соотнесли нужный кадр в потоке(или потока нет)";
                    case 4: return "не получили в течении 4 мс SV-кадр c нужным sample_count после выборки АЦП";
                    case 5: return "поток обгоняет наши данные больше чем на 4 мс";
                    case 6: return "поток обгоняет наши выборки до  4мс , но и в них не обнаружен нужный sample_count";
                    case 7: return "поток отстает от данных нашего АЦП более чем на 4 мс";
                    case 8: return "максимальное время между приемами двух SV-кадров одного потока (сбрасываются через минуту после обновления)";
                    case 9: return "максимальная разница между номерами сэмплов от АЦП и от потока. АЦП опережает по сэмплам поток (сбрасываются через минуту после обновления)";
                    case 10: return "максимальная разница между номерами сэмплов от потока и от АЦП. АЦП отстает по сэмплам от потока, ненормальная ситуация (сбрасываются через минуту после обновления)";
                    case 11: return "фактически должна быть равна max_smpl_delta beetwen ADC & SV (max_smpl_delta_after) (сбрасываются через минуту после обновления)";
                    default:return string.Empty;
                }
            }
        }

        public Ecit_StatTable() { }

        /// <summary>
        /// Таблица для страницы "Статистика Е-КИТ"
        /// </summary>
        /// <param name="ecitStatIndex">Порядковый номер</param>
        /// <param name="ecitStatDescr">Расшифровка значения</param>
        /// <param name="errorEcitStatSV0">Кол-во ошибок канал А</param>
        /// <param name="errorEcitStatSV1">Кол-во ошибок канал В</param>
        public Ecit_StatTable(int ecitStatIndex, string ecitStatDescr, long errorEcitStatSV0, long errorEcitStatSV1)
        {
            EcitStatIndex = ecitStatIndex;
            EcitStatDescr = ecitStatDescr;
            ErrorEcitStatSV0 = errorEcitStatSV0;
            ErrorEcitStatSV1 = errorEcitStatSV1;
            // Raised by hand because EcitStatDescrRus has no setter of its own to announce the new
            // index.
            OnPropertyChanged("EcitStatDescrRus");
        }
    }

    /// <summary>
    /// Статистические измерения
    /// </summary>
    public class EcitStatMeasTable:NotifyPropertyChanged
    {
        /// <summary>
        /// All measurements are held as text, so formatting happens before the row is built.
        /// </summary>
        private int ecitStatIndex;
        private string statParameter;
        private string statPeriod;
        private string statStartTime;
        private string statAverage;
        private string statSquareDeviation;
        private string statMaximum;
        private string statTimeMaxAverage;
        private string statMaxAverage;

        public int EcitStatIndex
        {
            get { return ecitStatIndex; }
            set
            {
                ecitStatIndex = value;
                OnPropertyChanged("EcitStatIndex");
            }
        }

        public string StatParameter
        {
            get { return statParameter; }
            set
            {
                statParameter = value;
                OnPropertyChanged("StatParameter");
            }
        }

        public string StatPeriod
        {
            get { return statPeriod; }
            set
            {
                statPeriod = value;
                OnPropertyChanged("StatPeriod");
            }
        }

        public string StatStartTime
        {
            get { return statStartTime; }
            set
            {
                statStartTime = value;
                OnPropertyChanged("StatStartTime");
            }
        }

        public string StatAverage
        {
            get { return statAverage; }
            set
            {
                statAverage = value;
                OnPropertyChanged("StatAverage");
            }
        }

        public string StatSquareDeviation
        {
            get { return statSquareDeviation; }
            set
            {
                statSquareDeviation = value;
                OnPropertyChanged("StatSquareDeviation");
            }
        }
        public string StatMaximum
        {
            get { return statMaximum; }
            set
            {
                statMaximum = value;
                OnPropertyChanged("StatMaximum");
            }
        }

        public string StatTimeMaxAverage
        {
            get { return statTimeMaxAverage; }
            set
            {
                statTimeMaxAverage = value;
                OnPropertyChanged("StatTimeMaxAverage");
            }
        }

        public string StatMaxAverage
        {
            get { return statMaxAverage; }
            set
            {
                statMaxAverage = value;
                OnPropertyChanged("StatMaxAverage");
            }
        }

        public EcitStatMeasTable() { }

        /// <summary>
        /// The parameter order differs from the property order: statMaximum comes before
        /// statSquareDeviation, and startTime fills StatStartTime. Callers must pass arguments in
        /// the order of this signature.
        /// </summary>
        public EcitStatMeasTable(int ecitStatIndex, string statParameter, string statPeriod, string startTime, string statAverage, string statMaximum, string statSquareDeviation, string statTimeMaxAverage, string statMaxAverage)
        {
            EcitStatIndex = ecitStatIndex;
            StatParameter = statParameter;
            StatPeriod = statPeriod;
            StatStartTime = startTime;
            StatAverage = statAverage;
            StatSquareDeviation = statSquareDeviation;
            StatMaximum = statMaximum;
            StatTimeMaxAverage = statTimeMaxAverage;
            StatMaxAverage = statMaxAverage;
        }
    }
}
