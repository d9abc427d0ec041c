/*
 * Plain holders: one for the raw reply datagram of each packet, and one for a decoded value, which
 * is null for unhandled types.
 */
namespace SNMPDiagWPF
{
    public struct SnmpPacketResponse
    {
        public byte[] ResponsePacket;

        public SnmpPacketResponse(byte[] responsePacket)
        {
            ResponsePacket = responsePacket;
        }
    }

    public struct SnmpResponse
    {
        public object Value;

        public SnmpResponse(object value)
        {
            Value = value;
        }
    }
}
