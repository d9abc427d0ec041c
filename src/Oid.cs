namespace SNMPDiagWPF
{
    /// <summary>
    /// One object identifier: Value is the dotted OID (a table prefix when it ends in "."), Param
    /// the suffix appended when the packet is built.
    /// </summary>
    public class Oid
    {
        public string Name { get; }
        public string Value { get; }
        public string Param { get; }

        /// <summary>
        /// The OID as it is sent: Value followed by Param.
        /// </summary>
        public string FullOidString => Value + Param;

        public Oid(string name, string value, string param)
        {
            Name = name;
            Value = value;
            Param = param;
        }
    }
}

namespace SNMPDiagWPF
{
    /// <summary>
    /// Response time of one OID: the time its packet took, how often it was answered and the
    /// largest accumulated time, as ViewModel.ReceiveData merges them.
    /// </summary>
    public class Status
    {
        public Oid OidStruct { get; }
        public double Time { get; set; }
        public int ResponseCount { get; set; } = 1;
        public double MaxTime { get; set; }
        public string Descrtption => $"{OidStruct.Name} ({OidStruct.FullOidString})";

        public Status(Oid oid, double time)
        {
            OidStruct = oid;
            Time = time;
            MaxTime = time;
        }
    }
}
