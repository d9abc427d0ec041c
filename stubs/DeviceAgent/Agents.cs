// DeviceAgent: a stand-in for the device itself, for testing SNMPDiagWPF without hardware.
// This file holds its two sides: the SNMPv1 agent (GetRequest -> GetResponse) and the device side
// of the UDP boot protocol, both written from what src/Connection.cs and
// src/UDPDeviceReset/BootDeviceEth.cs send and check.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace DeviceAgent
{
    /// <summary>BER pieces used by the agent.</summary>
    public static class Ber
    {
        /// <summary>Signed 32-bit value in minimal two's-complement bytes, most significant first.</summary>
        public static byte[] Integer(int value)
        {
            var b = new List<byte> { (byte)value };
            int rest = value >> 8;
            // Stop once the remaining bytes are pure sign extension of the byte written last.
            while (!((rest == 0 && (b[0] & 0x80) == 0) || (rest == -1 && (b[0] & 0x80) != 0)))
            {
                b.Insert(0, (byte)rest);
                rest >>= 8;
            }
            return b.ToArray();
        }

        /// <summary>Unsigned 32-bit value, with a leading 0 byte when the top bit would be set.</summary>
        public static byte[] Unsigned(uint value)
        {
            var b = new List<byte>();
            do { b.Insert(0, (byte)value); value >>= 8; } while (value != 0);
            if ((b[0] & 0x80) != 0)
                b.Insert(0, 0);
            return b.ToArray();
        }

        /// <summary>Appends tag, length (short form below 128, else long form) and content.</summary>
        public static void Tlv(List<byte> to, byte tag, IList<byte> content)
        {
            to.Add(tag);
            int len = content.Count;
            if (len < 0x80)
                to.Add((byte)len);
            else if (len < 0x100)
                to.AddRange(new byte[] { 0x81, (byte)len });
            else if (len < 0x10000)
                to.AddRange(new byte[] { 0x82, (byte)(len >> 8), (byte)len });
            else
                to.AddRange(new byte[] { 0x83, (byte)(len >> 16), (byte)(len >> 8), (byte)len });
            to.AddRange(content);
        }

        /// <summary>Reads one TLV header at pos; false when it or its content overruns end.</summary>
        public static bool Read(byte[] b, ref int pos, int end, out byte tag, out int start, out int len)
        {
            tag = 0; start = 0; len = 0;
            if (pos + 2 > end) return false;
            tag = b[pos++];
            int first = b[pos++];
            if (first < 0x80)
                len = first;
            else
            {
                int n = first - 0x80;
                if (n < 1 || n > 3 || pos + n > end) return false;
                for (int i = 0; i < n; i++)
                    len = (len << 8) | b[pos++];
            }
            start = pos;
            if (start + len > end) return false;
            pos = start + len;
            return true;
        }

        /// <summary>Dotted text of OID content bytes (first byte 40*X+Y, then base-128 arcs), or null.</summary>
        public static string OidText(byte[] b, int start, int len)
        {
            var arcs = new List<ulong>();
            ulong v = 0;
            for (int i = start; i < start + len; i++)
            {
                v = (v << 7) | (uint)(b[i] & 0x7F);
                if ((b[i] & 0x80) != 0) continue;
                if (arcs.Count == 0)
                {
                    ulong x = v < 40 ? 0UL : v < 80 ? 1UL : 2UL;
                    arcs.Add(x);
                    arcs.Add(v - 40 * x);
                }
                else
                    arcs.Add(v);
                v = 0;
            }
            if (len == 0 || (b[start + len - 1] & 0x80) != 0)
                return null;
            return string.Join(".", arcs);
        }
    }

    /// <summary>
    /// SNMPv1 agent: each GetRequest gets one GetResponse with every requested varbind in order,
    /// valued from the values file; OIDs the file lacks get NULL and set error-status noSuchName
    /// with error-index naming the first of them. Version, community, request-id and the OID bytes
    /// are echoed as received. A request with another community than the agent's gets no reply.
    /// </summary>
    public sealed class SnmpAgent
    {
        readonly ValuesFile values;
        readonly byte[] community;

        public SnmpAgent(ValuesFile values, string community = "public")
        {
            this.values = values;
            this.community = Encoding.ASCII.GetBytes(community);
        }

        public byte[] Handle(byte[] b, IPEndPoint from)
        {
            int pos = 0, end = b.Length;
            byte tag;
            int s, l;
            if (!Expect(b, ref pos, end, 0x30, out s, out l)) return Malformed(from);
            pos = s; end = s + l;
            if (!Expect(b, ref pos, end, 0x02, out int verStart, out int verLen)) return Malformed(from);
            if (!Expect(b, ref pos, end, 0x04, out int comStart, out int comLen)) return Malformed(from);
            if (!b.AsSpan(comStart, comLen).SequenceEqual(community))
            {
                Program.Log($"community \"{Encoding.ASCII.GetString(b, comStart, comLen)}\" from {from} refused (no reply)");
                return null;
            }
            if (!Ber.Read(b, ref pos, end, out tag, out s, out l)) return Malformed(from);
            if (tag != 0xA0)
            {
                Program.Log($"PDU 0x{tag:X2} from {from} ignored (only GetRequest is served)");
                return null;
            }
            pos = s; end = s + l;
            if (!Expect(b, ref pos, end, 0x02, out int idStart, out int idLen)) return Malformed(from);
            if (!Expect(b, ref pos, end, 0x02, out _, out _)) return Malformed(from);
            if (!Expect(b, ref pos, end, 0x02, out _, out _)) return Malformed(from);
            if (!Expect(b, ref pos, end, 0x30, out s, out l)) return Malformed(from);
            pos = s; end = s + l;

            var varbinds = new List<byte>();
            var asked = new List<string>();
            var missing = new List<string>();
            int errorIndex = 0;
            while (pos < end)
            {
                if (!Expect(b, ref pos, end, 0x30, out int vbStart, out int vbLen)) return Malformed(from);
                int p = vbStart;
                if (!Expect(b, ref p, vbStart + vbLen, 0x06, out int oidStart, out int oidLen)) return Malformed(from);
                string oid = Ber.OidText(b, oidStart, oidLen)
                    ?? "?" + BitConverter.ToString(b, oidStart, oidLen);
                asked.Add(oid);

                var vb = new List<byte>();
                Ber.Tlv(vb, 0x06, new ArraySegment<byte>(b, oidStart, oidLen));
                if (values.TryGet(oid, out SnmpValue v))
                    Ber.Tlv(vb, v.Tag, v.Content);
                else
                {
                    missing.Add(oid);
                    if (errorIndex == 0) errorIndex = asked.Count;
                    vb.Add(0x05); vb.Add(0x00);
                }
                Ber.Tlv(varbinds, 0x30, vb);
            }

            var pdu = new List<byte>();
            Ber.Tlv(pdu, 0x02, new ArraySegment<byte>(b, idStart, idLen));
            Ber.Tlv(pdu, 0x02, Ber.Integer(errorIndex == 0 ? 0 : 2));   // noSuchName(2)
            Ber.Tlv(pdu, 0x02, Ber.Integer(errorIndex));
            Ber.Tlv(pdu, 0x30, varbinds);
            var msg = new List<byte>();
            Ber.Tlv(msg, 0x02, new ArraySegment<byte>(b, verStart, verLen));
            Ber.Tlv(msg, 0x04, new ArraySegment<byte>(b, comStart, comLen));
            Ber.Tlv(msg, 0xA2, pdu);
            var response = new List<byte>();
            Ber.Tlv(response, 0x30, msg);

            Program.Log("GET " + string.Join(" ", asked)
                + (missing.Count > 0 ? " -> noSuchName " + string.Join(" ", missing) : ""));
            return response.ToArray();
        }

        static bool Expect(byte[] b, ref int pos, int end, byte want, out int start, out int len)
        {
            return Ber.Read(b, ref pos, end, out byte tag, out start, out len) && tag == want;
        }

        static byte[] Malformed(IPEndPoint from)
        {
            Program.Log($"malformed SNMP packet from {from} ignored");
            return null;
        }
    }

    /// <summary>
    /// Device side of the UDP boot protocol as BootDeviceEth (src/UDPDeviceReset) uses it.
    /// Start packet, 48 bytes, no CRC: "boot" (uint 0x746F6F62), device id, serial (uint.MaxValue
    /// when addressed by IP), IP, 32 password bytes (ASCII, zero-padded). Command frames: "work"
    /// (uint 0x6B726F77), device id, ushort payload length, ushort command, payload, CRC-16
    /// (CrcFt3, high byte first). All integers little-endian. Commands: 11 start acknowledgement,
    /// 9 serial read (reply carries the uint serial), 7 ping, 8 reset. Commands are obeyed only
    /// from the endpoint whose start was accepted.
    /// </summary>
    public sealed class BootAgent
    {
        public const uint WorkId = 0x6B726F77, BootId = 0x746F6F62;
        const ushort CmdPing = 7, CmdReset = 8, CmdSerial = 9, CmdStartAck = 11;

        readonly uint id, serial;
        readonly byte[] password;
        IPEndPoint session;
        DateTime sessionStart;

        public BootAgent(uint id, uint serial, string password)
        {
            this.id = id;
            this.serial = serial;
            // The client writes the password through an ASCII BinaryWriter, cut to 32 chars.
            byte[] pw = Encoding.ASCII.GetBytes(password);
            this.password = pw.Length > 32 ? pw.AsSpan(0, 32).ToArray() : pw;
        }

        public byte[] Handle(byte[] d, IPEndPoint from)
        {
            if (d.Length >= 48 && BitConverter.ToUInt32(d, 0) == BootId)
                return Start(d, from);
            if (d.Length >= 12 && BitConverter.ToUInt32(d, 0) == WorkId)
                return Command(d, from);
            Program.Log($"boot: unknown packet of {d.Length} bytes from {from} ignored");
            return null;
        }

        byte[] Start(byte[] d, IPEndPoint from)
        {
            uint startId = BitConverter.ToUInt32(d, 4), startSerial = BitConverter.ToUInt32(d, 8);
            if (startId != id)
            {
                Program.Log($"boot: start for device id 0x{startId:X8} ignored");
                return null;
            }
            if (startSerial != uint.MaxValue && startSerial != serial)
            {
                Program.Log($"boot: start for serial {startSerial} ignored");
                return null;
            }
            int n = Array.IndexOf(d, (byte)0, 16, 32);
            var given = d.AsSpan(16, (n < 0 ? 48 : n) - 16);
            if (!given.SequenceEqual(password))
            {
                Program.Log("boot: start refused (wrong password)");
                return null;
            }
            // The client sends the start twice in a row (by serial as a broadcast, then by
            // address), arming a receive and resetting its reply event before each send. So one
            // acknowledgement only, and not at once: an answer to the first packet that came back
            // before the second was sent would be dropped by that reset, and a second one would be
            // read as the answer to the serial read that follows. Packets are handled one at a
            // time, so the copy that arrives during the pause finds the session already open.
            if (from.Equals(session) && (DateTime.UtcNow - sessionStart).TotalMilliseconds < 250)
            {
                Program.Log("boot: start repeated, already acknowledged");
                return null;
            }
            session = from;
            sessionStart = DateTime.UtcNow;
            Program.Log($"boot: start accepted from {from}");
            Thread.Sleep(20);
            return Frame(CmdStartAck, Array.Empty<byte>());
        }

        byte[] Command(byte[] d, IPEndPoint from)
        {
            uint cmdId = BitConverter.ToUInt32(d, 4);
            ushort len = BitConverter.ToUInt16(d, 8), cmd = BitConverter.ToUInt16(d, 10);
            if (d.Length != 12 + len + 2 || Crc(d, d.Length) != 0)
            {
                Program.Log($"boot: bad frame of {d.Length} bytes from {from} ignored");
                return null;
            }
            if (cmdId != id)
            {
                Program.Log($"boot: command {cmd} for device id 0x{cmdId:X8} ignored");
                return null;
            }
            if (!from.Equals(session))
            {
                Program.Log($"boot: command {cmd} from {from} without start ignored");
                return null;
            }
            switch (cmd)
            {
                case CmdSerial:
                    Program.Log($"boot: serial read ({serial})");
                    return Frame(CmdSerial, BitConverter.GetBytes(serial));
                case CmdPing:
                    Program.Log("boot: ping");
                    return Frame(CmdPing, Array.Empty<byte>());
                case CmdReset:
                    Program.Log("boot: reset");
                    session = null;
                    return Frame(CmdReset, Array.Empty<byte>());
                default:
                    Program.Log($"boot: command {cmd} ignored");
                    return null;
            }
        }

        byte[] Frame(ushort cmd, byte[] payload)
        {
            var f = new byte[12 + payload.Length + 2];
            BitConverter.GetBytes(WorkId).CopyTo(f, 0);
            BitConverter.GetBytes(id).CopyTo(f, 4);
            BitConverter.GetBytes((ushort)payload.Length).CopyTo(f, 8);
            BitConverter.GetBytes(cmd).CopyTo(f, 10);
            payload.CopyTo(f, 12);
            ushort crc = Crc(f, 12 + payload.Length);
            f[12 + payload.Length] = (byte)(crc >> 8);
            f[13 + payload.Length] = (byte)crc;
            return f;
        }

        /// <summary>
        /// CRC-16, polynomial 0x9EB3, initial 0, bits most significant first, no final XOR; run
        /// over a frame with its CRC appended high byte first it gives 0.
        /// </summary>
        public static ushort Crc(byte[] data, int count)
        {
            int crc = 0;
            for (int i = 0; i < count; i++)
            {
                int b = data[i];
                for (int j = 0; j < 8; j++)
                {
                    crc ^= (b & 0x80) << 8;
                    crc = (crc & 0x8000) != 0 ? (crc << 1) ^ 0x9EB3 : crc << 1;
                    crc &= 0xFFFF;
                    b <<= 1;
                }
            }
            return (ushort)crc;
        }
    }
}
