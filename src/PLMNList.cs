using System.Collections.Generic;
using System.IO;
using SNMPDiagWPF.Properties;

namespace SNMPDiagWPF
{
    /// <summary>
    /// A mobile network: its MCC+MNC code and operator name.
    /// </summary>
    public class PLMN
    {
        public int Code { get; }
        public string FullName { get; }

        public PLMN(int code, string fullName)
        {
            Code = code;
            FullName = fullName;
        }
    }

    /// <summary>
    /// Operator names by MCC+MNC code, from the PLMN.txt table embedded in the program.
    /// </summary>
    public class PLMNList
    {
        private readonly Dictionary<int, PLMN> list = new Dictionary<int, PLMN>();

        public PLMNList()
        {
            using (var reader = new StreamReader(typeof(PLMNList).Assembly.GetManifestResourceStream("SNMPDiagWPF.PLMN.txt")))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] fields = line.Split(';');
                    if (fields.Length == 2 && int.TryParse(fields[0], out int code))
                        list[code] = new PLMN(code, fields[1]);
                }
            }
        }

        /// <summary>
        /// The entry for the code; a code not in the table gives an entry that says so.
        /// </summary>
        public PLMN GetPLMNByPLMN(int plmn)
        {
            return list.TryGetValue(plmn, out PLMN entry) ? entry : new PLMN(plmn, $"{plmn} ({Localization.unknown})");
        }
    }
}
