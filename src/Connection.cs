/*
 * Builds SNMP requests byte by byte in BER, sends each one as a UDP datagram to one agent endpoint
 * and decodes the values in the replies. OIDs come from a queue filled by AddOidForRequest or
 * AddOidForTableRequest, or straight from the caller. SNMPRequest passes them to Get, which groups
 * them into packets, builds each with GetPacket and sends it through GetResponse; Decode then
 * walks the replies. Decoding shares the fields response, datastart and datalength: Decode points
 * them at one value and the Parse methods read and advance them, so calls on one instance must not
 * overlap. Socket failures go to OnError and yield null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Text;

namespace SNMPDiagWPF
{
    public class Connection
    {
        /// <summary>
        /// Only the parameterless SnmpPacketRequest reads this queue. Entries stay until
        /// ResetOidForRequest, so repeated polls resend the same list.
        /// </summary>
        private List<Oid> OidsRequestList = new List<Oid>();

        /// <summary>
        /// Used as the socket receive timeout for every packet. A reply later than this makes
        /// ReceiveFrom throw SocketException, which ends the whole request. Port is copied into iep
        /// only by the constructor, so changing it later does not move the target.
        /// </summary>
        public int timeoutRecieve = 1000,                   //таймаут получения в ms
                   Port;

        private IPAddress _host;

        /// <summary>
        /// GetResponse sends to whatever this holds at call time, so assigning a new endpoint
        /// redirects later requests.
        /// </summary>
        public IPEndPoint iep;
        public string community;

        /// <summary>
        /// Holds the first OID string of the slowest packet seen so far; Get updates it together
        /// with ReceiveTimeMax.
        /// </summary>
        public string ReceiveTimeMaxOid { get; set; } = string.Empty;

        private string LastMibString = string.Empty;

        /// <summary>
        /// Written as the value of the version INTEGER; in the SNMP standard 0 is v1 and 1 is v2c.
        /// </summary>
        private byte _versionSNMP;

        /// <summary>
        /// Offset and byte length of the value being decoded in response. Decode sets them for each
        /// variable and the Parse methods consume from datastart.
        /// </summary>
        int datalength, 
            datastart;

        /// <summary>
        /// The reply being decoded. Decode replaces it with each packet in turn, so the Parse
        /// methods give meaningful results only during Decode.
        /// </summary>
        byte[] response = new byte[1024];

        /// <summary>
        /// Scratch buffers that AddOidsArray and ParseOID reuse for each OID.
        /// </summary>
        byte[] mib;
        string[] mibvals;

        private List<byte> oidVal;

        SocketException se = new SocketException();
        bool isError;

        /// <summary>
        /// The endpoint is built once here from host and port. ReceiveTimeMax starts at 0, so the
        /// first packet with a nonzero time becomes the slowest.
        /// </summary>
        public Connection(IPAddress host, string community = "public", int port = 161, byte versionSNMP = 0)
        {
            ReceiveTimeMax = 0;
            ReceiveTimeMaxOid = "";
            _host = host;
            this.community = community;
            _versionSNMP = versionSNMP;
            Port = port;
            iep = new IPEndPoint(_host, Port);
        }

        #region Формирование списка OID для запроса
        /// <summary>
        /// Queues a copy with param as a suffix that Get appends to Value before encoding: Value
        /// "1.3.6.1.2.1.1.5" with param ".0" is sent as 1.3.6.1.2.1.1.5.0.
        /// </summary>
        public void AddOidForRequest(Oid oid, string param = "")
        {
            OidsRequestList.Add(new Oid(oid.Name, oid.Value, param));
        }

        /// <summary>
        /// The row index becomes the suffix, so Value "1.3.6.1.2.1.2.2.1.10" with index 3 is sent
        /// as 1.3.6.1.2.1.2.2.1.10.3.
        /// </summary>
        public void AddOidForTableRequest(Oid oid, int tableRowIndex = 0)
        {
            OidsRequestList.Add(new Oid(oid.Name, oid.Value, "." + tableRowIndex.ToString()));
        }

        public void ResetOidForRequest()
        {
            OidsRequestList.Clear();
        }

        /// <summary>
        /// Values come back in queue order, one per decoded variable. Null means a socket error; a
        /// reply that stops decoding early gives a shorter array.
        /// </summary>
        public object[] SnmpPacketRequest()
        {
            List<SnmpResponse> responses = SNMPRequest(OidsRequestList.ToArray(), "get");

            if (responses == null)
                return null;

            return responses.Select(x => x.Value).ToArray();
        }

        /// <summary>
        /// Works like the queued form but sends only the given OIDs and leaves the queue untouched.
        /// </summary>
        public object[] SnmpPacketRequest(params Oid[] oids)
        {
            List<SnmpResponse> responses = SNMPRequest(oids, "get");

            if (responses == null)
                return null;

            return responses.Select(x => x.Value).ToArray();
        }

        /// <summary>
        /// Returns null both on a socket error and when nothing could be decoded.
        /// </summary>
        public object SnmpPacketRequest(Oid oid)
        {
            List<SnmpResponse> responses = SNMPRequest(new Oid[] { oid }, "get");

            if (responses == null || responses.Count == 0)
                return null;

            return responses[0].Value;
        }
        #endregion

        #region Сервисные функции сетевого протокола
        //Разбор OID в текстовом представлении, в массив байт 
        private void ParseOID(string[] oid, ref byte[] mib)
        {
            if (oid == null)
                return;

            // Fills mib from index 0 with the content octets for arcs 2 onward. The first two arcs
            // are not encoded here because AddOidsArray always writes 0x2B, the BER byte for 1.3,
            // so OIDs are expected to begin with 1.3.
            int len = oid.Length, 
                cntLen = len,
                mibIndex = 0;
            // A non-numeric arc throws in Convert.ToInt32. The error is swallowed and mib is cut
            // to the arcs written before it, so the packet stays well-formed.
            try
            {
                
                int arc;

                for (int i = 2; i < cntLen; i++)
                {
                    arc = Convert.ToInt32(oid[i]);

                    // Arcs above 127 become base-128 groups, most significant first, with the high
                    // bit set on all but the last: 2011 splits into 15 and 91 and is written 0x8F
                    // 0x5B.
                    if (arc > 127)
                    {
                        oidVal = new List<byte>();
                        // The lowest seven bits go into oidVal first and become the final byte,
                        // which carries no continuation bit.
                        oidVal.Add(Convert.ToByte(arc & 0xff & (0x7f)));

                        for (int val = arc >> 7; val > 0; val >>= 7)
                        {
                            // Each higher group gets 0x80 added as its continuation bit; the loop
                            // ends when no bits are left.
                            oidVal.Add(Convert.ToByte((val & 0x7f) + 0x80));
                        }

                        for (int j = 0; j < oidVal.Count; j++)
                        {
                            if (mibIndex + j < oidVal.Count -1 - j)
                                return;
                            // oidVal holds the groups least significant first, so they are copied
                            // in reverse.
                            mib[mibIndex + j] = oidVal[oidVal.Count - 1 - j];
                            len++;
                        }

                        mibIndex += oidVal.Count;
                    }
                    else
                    {
                        if (mib.Length < mibIndex)
                            return;
                        mib[mibIndex] = Convert.ToByte(arc);
                        mibIndex++;
                    }
                }
            }
            catch
            {

            }
            // Trims the 1024-byte buffer to the bytes actually written; AddOidsArray uses that
            // size as the encoded OID length.
            System.Array.Resize(ref mib, mibIndex);
        }
        //добавление версии snmp в пакет
        private byte[] AddSnmpVersion()
        {
            // Version field as an INTEGER TLV: tag 0x02, length 1, then the version byte.
            return new byte[] { 0x02, 0x01, _versionSNMP };
        }
        //Разбор OID в текстовом представлении, в массив байт
        private byte[] AddOidsArray(string[] mibstring)
        {
            // Encodes each OID string as one varbind, SEQUENCE { OID, NULL }, placed back to back;
            // a request carries NULL in place of each value.
            var bytes = new List<byte>();

            for (int i = 0; i < mibstring.Length; i++)
            {
                mibvals = mibstring[i].Split('.');
                mib = new byte[1024];
                ParseOID(mibvals, ref mib);
                bytes.Add(0x30);
                // Both lengths use one short-form byte. The varbind holds the OID tag and length
                // (2), the 0x2B byte, mib and the two NULL bytes, hence mib.Length + 5. For
                // 1.3.6.1.2.1.1.1.0, mib has 7 bytes, giving 30 0C 06 08 2B ... 05 00, 14 bytes in
                // all. This form holds only while mib.Length + 5 stays below 128.
                byte varbindLength = (byte)(mib.Length + 0x05);
                bytes.Add(varbindLength);
                bytes.Add(0x06);
                // The OID length also counts the leading 0x2B.
                bytes.Add((byte)(mib.Length + 1));
                bytes.Add(0x2B);
                bytes.AddRange(mib);
                bytes.Add(0x05);
                bytes.Add(0x00);
            }

            return bytes.ToArray();
        }
        //добавление community в пакет 
        private byte[] AddSnmpCommunity()
        {
            // Community as an OCTET STRING: tag 0x04, one length byte, then the ASCII bytes.
            // Convert.ToByte throws OverflowException for more than 255 characters.
            var bytes = new List<byte>
            {
                0x04,
                Convert.ToByte(community.Length)
            };
            bytes.AddRange(Encoding.ASCII.GetBytes(community));
            return bytes.ToArray();
        }
        //Добавить id пакета в пакет 
        private byte[] AddRequestId()
        {
            // Request-id INTEGER, always 0; Decode reads the reply's id without comparing it.
            return new byte[] { 0x02, 0x01, 0x00 };
        }
        //Добавить статус ошибки в пакет 
        private byte[] AddErrorStatus()
        {
            // Error-status and error-index, each an INTEGER with value 0, as a request sends them.
            return new byte[] { 0x02, 0x01, 0x00, 0x02, 0x01, 0x00 };
        }
        //Добавить OIDs в пакет 
        private byte[] AddPacketOids(string[] mibstring)
        {
            // Wraps the varbinds in the varbind-list SEQUENCE and always uses the long length
            // form, 0x81 even for short lists.
            byte[] oidsList = AddOidsArray(mibstring);

            var bytes = new List<byte>();
            // BitConverter gives the int least significant byte first on a little-endian machine,
            // so 300 gives 2C 01 00 00.
            byte[] oidLengthBytes = BitConverter.GetBytes(oidsList.Length);

            int lastByteIndex = 0;

            // Finds the highest non-zero byte. For 300 it is index 1, so the prefix becomes 0x82.
            for (int i = oidLengthBytes.Length - 1; i >= 0 ; i--)
            {
                if (oidLengthBytes[i] > 0)
                {
                    lastByteIndex = i;
                    break;
                }
            }

            byte lengthPrefix = (byte)(0x80 + lastByteIndex + 1);
            bytes.Add(0x30);
            bytes.Add(lengthPrefix);

            bool leadingZeros = true;

            // Writes the length most significant byte first and drops the leading zero bytes,
            // giving 01 2C for 300.
            for (int i = oidLengthBytes.Length - 1; i >= 0; i--)
            {
                if (oidLengthBytes[i] > 0 || !leadingZeros)
                {
                    bytes.Add(oidLengthBytes[i]);
                    leadingZeros = false;
                }
            }

            bytes.AddRange(oidsList);
            return bytes.ToArray();
        }
        //Получить пакет
        internal void GetPacket(string request, string[] mibstring,
            ref byte[] packetBytes, ref int snmplen)
        {
            // Assembles SEQUENCE { version, community, PDU { request-id, error-status,
            // error-index, varbind list } } and writes the message and PDU lengths in long form.
            var snmpCommand = new List<byte>();

            byte[] version  = AddSnmpVersion(),             //Добавляем версию
                   community = AddSnmpCommunity(),
                   snmpType = new byte[1];                    //Добавить тип записи

            byte[] PacketData;

            #region Формирование пакета данных
            // "get" gives 0xA0, GetRequest; any other string gives 0xA1, GetNextRequest.
            snmpType[0] = request.Equals("get") ? (byte)0xA0 : (byte)0xA1;
            PacketData = AddPacketOids(mibstring);
            byte[] request_ID = AddRequestId();                     //Добавляем ID запроса
            byte[] errorStatus = AddErrorStatus();                  //обычно 0 вначале

            // Counts the message content except the PDU length field, which is not known yet; the
            // 1 is the PDU tag byte.
            int lenghtAll = version.Length + community.Length + 1 + request_ID.Length + errorStatus.Length + PacketData.Length;
            // Take one 14-byte varbind and community "public". PacketData is 17 bytes, and the PDU
            // content is 17 + 3 + 6 = 26. lenghtAll is 3 + 8 + 1 + 3 + 6 + 17 = 38, so the message
            // length is 38 + 1 + 1 = 40. The packet then starts 30 81 28 and is 43 bytes long.
            byte[] pduLengthBytes = LengthBytes(PacketData.Length + request_ID.Length + errorStatus.Length);
            // Adds the PDU length field: one 0x8n byte plus its value bytes.
            byte[] messageLengthBytes = LengthBytes(lenghtAll + pduLengthBytes.Length + 1);

            #endregion

            // The 0x8n prefix gives the number of length bytes that follow.
            byte messageLengthPrefix = (byte)(0x80 + messageLengthBytes.Length);

            snmpCommand.Add(0x30);
            snmpCommand.Add(messageLengthPrefix);

            // LengthBytes returns the least significant byte first, so walking backwards writes
            // the length big-endian as BER requires.
            for (int i = messageLengthBytes.Length - 1; i >= 0; i--)
            {
                snmpCommand.Add(messageLengthBytes[i]);
            }

            snmpCommand.AddRange(version);                          //добавляем версию
            snmpCommand.AddRange(community);                        //добавляем комьюнити

            snmpCommand.Add(snmpType[0]);
            // The PDU length uses the same long form and the same reversed write.
            snmpCommand.Add((byte)(0x80 + pduLengthBytes.Length));

            for (int i = pduLengthBytes.Length - 1; i >= 0; i--)
            {
                snmpCommand.Add(pduLengthBytes[i]);
            }

            snmpCommand.AddRange(request_ID);
            snmpCommand.AddRange(errorStatus);
            snmpCommand.AddRange(PacketData);
           
            // packetBytes is replaced by a new array sized to the packet; snmplen carries its
            // length for SendTo.
            packetBytes = snmpCommand.ToArray();

            snmplen = packetBytes.Length;
        }

        /// <summary>
        /// The value bytes of a long-form BER length, least significant first, without the leading
        /// zero bytes: 256 gives 0x00 0x01.
        /// </summary>
        private static byte[] LengthBytes(int length)
        {
            // Takes 1 to 4 bytes depending on magnitude, so 0 still yields one zero byte. The byte
            // order depends on BitConverter being little-endian.
            return BitConverter.GetBytes(length).Take(length > 0xFFFFFF ? 4 : length > 0xFFFF ? 3 : length > 0xFF ? 2 : 1).ToArray();
        }
        #endregion
        
        #region Сервисные методы
        /// <summary>
        /// Reads a long-form length whose first byte is 0x80 plus the number of length bytes, then
        /// accumulates those bytes big-endian: 0x82 0x01 0x2C gives 300. GetLengthAndIndex checks
        /// that the bytes exist before calling.
        /// </summary>
        private int GetIntLengthByByte(int currentIndex)
        {
            int result = 0,
                cnt = response[currentIndex] - 128;

            int iteratin = 0;
            currentIndex++;
            int tmpIndex = currentIndex;

            while (iteratin < cnt)
            {
                result += response[tmpIndex];              

                iteratin++;

                if (iteratin < cnt)
                    result <<= 8;

                currentIndex++;
                tmpIndex++;
            }

            return result;
        }

        /// <summary>
        /// Set right after the datagram is sent, so ReceiveTime measures only the wait for the
        /// reply.
        /// </summary>
        public DateTime TimeStart { get; set; }
        /// <summary>
        /// Set in Get after each packet's reply and again when Get finishes.
        /// </summary>
        public DateTime TimeFinish { get; set; }
        public double ReceiveTime { get => (TimeFinish - TimeStart).TotalMilliseconds; }
        /// <summary>
        /// The largest ReceiveTime this instance has seen; only the constructor or a caller resets
        /// it.
        /// </summary>
        public double ReceiveTimeMax { get; set; }
        public int DelayTest { get; set; }

        /// <summary>
        /// Reads length bytes at currentIndex as a big-endian unsigned value: 0x01 0x2C gives 300.
        /// The index is not advanced; callers step past the bytes themselves.
        /// </summary>
        private int GetIntByByte(int currentIndex, int length)
        {
            int result = 0;
            int iteratin = 0;
            int tmpIndex = currentIndex;

            while (iteratin < length)
            {
                result += response[tmpIndex];

                iteratin++;

                if (iteratin < length)
                    result <<= 8;

                tmpIndex++;
            }

            return result;
        }

        /// <summary>
        /// Reads datalength bytes from datastart big-endian and moves datastart past them: 0x01
        /// 0x2C gives 300. Both callers pass sign as false.
        /// </summary>
        private uint ByteToLong(bool sign)
        {
            uint result = 0;

            bool isNegative = response.Length > datastart && response[datastart] > 0x80  ;

            for (int i = datalength - 1; i >= 0; i--)
            {
                // Returns 0 when the value runs past the end of the reply.
                if (datastart >= response.Length)
                    return 0;

                result += ((uint)response[datastart++]) << (8 * i);
            }

            return (uint)((isNegative && sign)
                    ? (result ^ 0xFFFFFFFFFFFFFF00)
                    : result);
        }

        /// <summary>
        /// Reads datalength bytes from datastart big-endian, advances datastart, and sign-extends
        /// when sign is set.
        /// </summary>
        private int ByteToInt(bool sign)
        {
            int result = 0;

            bool isNegative = response.Length > datastart && response[datastart] >= 128;
                                
            for (int i = datalength - 1; i >= 0; i--)
            {
                if (datastart >= response.Length)
                    return 0;

                result += response[datastart++] << (8 * i);
            }
            
            // For fewer than 4 bytes with the top bit set, XOR with minus 256 to the power of
            // datalength fills the upper bytes with ones. One byte 0xFF gives 255 ^ -256 = -1, and
            // 0xFF 0x38 gives 65336 ^ -65536 = -200. A 4-byte value needs no correction, because
            // the top byte shifted by 24 already sets the int sign bit.
            return (isNegative && sign && datalength < 4)
                    ? (result ^ (-1 * (int)Math.Pow(256, datalength)))
                    : result;
        }

        public string ParseStringRequest()
        {
            // Returns "" when the value would run past the reply. Encoding.Default is the system
            // ANSI code page on .NET Framework and UTF-8 on .NET Core, so non-ASCII text depends
            // on the runtime.
            if (response.Length < datastart + datalength)
                return "";

            return Encoding.Default.GetString(response, datastart, datalength);
        }

        /// <summary>
        /// INTEGER values are read as signed.
        /// </summary>
        public int ParseIntegerRequest()
        {
            return ByteToInt(true);
        }

        /// <summary>
        /// Counter32 values are read as unsigned and widened to long, so values above int.MaxValue
        /// stay positive.
        /// </summary>
        public long ParseUnsigned32Request()
        {
            return ByteToLong(false);
        }

        public string ParseDateTimeRequest()
        {
            long result = 0;

            try
            {
                result = ByteToLong(false);
            }
            catch (Exception)
            {
                return "";
            }

            // TimeTicks count hundredths of a second, so result * 10 is milliseconds. Hours,
            // minutes and seconds come from the time of day of that offset from DateTime.MinValue.
            DateTime date = new DateTime().AddMilliseconds(result * 10);

            // Days come from the total instead. For example, 8640123 ticks is 86401230 ms: 1 day
            // plus 1230 ms, shown as "1д 1,230с".
            int day = ((int)(result * 10 / (1000 * 60 * 60 * 24)));
            string sDay = day > 0 ? $"{day}д " : "";

            int hours = date.Hour;
            int minutes = date.Minute;
            int seconds = date.Second;

            string sHour = hours > 0 ? $"{hours}ч " : "";
            string sMin = minutes > 0 ? $"{minutes}м " : "";
            // Milliseconds appear only with a non-zero seconds part, and parts that are zero are
            // left out, so 0 ticks gives an empty string.
            string sSec = seconds > 0 ? $"{seconds},{date.Millisecond:D3}с" : "";

            return sDay + sHour + sMin + sSec;
        }

        public string ParseIpAddress(bool isPacket)
        {
            // Needs four bytes at datastart. The interpolation evaluates left to right, so the
            // octets come out in wire order and datastart ends four bytes further on.
            if (!HasBytes(datastart, 4))
                return "";

            return $"{response[datastart++]}.{response[datastart++]}.{response[datastart++]}.{response[datastart++]}";
        }

        private bool HasBytes(int index, int count)
        {
            // True when count bytes from index lie inside response. Comparing against Length -
            // count avoids overflow in index + count. With Length 10, index 8 passes for count 2
            // but not for count 3.
            return response != null && index >= 0 && count >= 0 && index <= response.Length - count;
        }
        #endregion

        #region Сетевой метод
        //Получить ответ
        private byte[] GetResponse(string request, List<string> snmpRequest)
        {
            // Builds the packet, sends it as one datagram, waits for one reply and trims the reply
            // to the length its outer SEQUENCE declares.
            int outlen = 0;                                         //длина пакета

            byte[] packetBytes = new byte[1024],                    //Пакет для отправки
                   reply = new byte[1024];
            
            //получаем запрос и его длину(так как это байт-массив, нужно рассчитывать длину)
            GetPacket(request, snmpRequest.ToArray(), ref packetBytes, ref outlen);

            int received;
            // The socket is closed when the reply arrives and when the receive times out.
            using (var s = new Socket(AddressFamily.InterNetwork,          //InterNetwork
                               SocketType.Dgram,                    //тип сокета-датаграм
                               ProtocolType.Udp)                    //инициализируем сокет
            {
                EnableBroadcast = true
            })
            {
                s.SetSocketOption(SocketOptionLevel.Socket,
                                  SocketOptionName.ReceiveTimeout,
                                  timeoutRecieve);                      //тайм-аут приема: N мс

                EndPoint Remote = iep;                                  //точка подключения

                s.SendTo(packetBytes, outlen, SocketFlags.None, iep);     //посылка в точку подключения нашего запроса
                TimeStart = DateTime.Now;
                // Blocks for up to timeoutRecieve. On timeout it throws SocketException, which
                // passes through Get to SNMPRequest.
                received = s.ReceiveFrom(reply, SocketFlags.None, ref Remote);
            }

            int increase = 0,                                     //длина ответа SNMP агента
                headerLength = 0;                                           //длина заголовка ответа SNMP агента

            #region Определение полной длины ответа (пакета) агента snmp
            // Total length from the outer SEQUENCE header. Long form 0x82 0x01 0x2C gives increase
            // 300 and headerLength 4, so 304 bytes. Short form 0x2A gives 42 + 2 = 44.
            if (reply[1] >= 128)                                    //если длина кадра snmp агента >127 байт
            {
                headerLength = reply[1] - 128 + 2;                  //определяем смещение
                int iterationCount = 2;
                while (iterationCount < headerLength)
                {
                    increase += reply[iterationCount];              //накапливаем длину из байтов заголовка

                    iterationCount++;                               //cчётчик итераций ++
                    //проверка на кол- во итераций
                    if (iterationCount < headerLength)
                    {
                        increase = increase << 8;
                    }
                }
            }
            else
            {
                increase = (reply[1]) + 2;
            }
            #endregion

            // In the short form headerLength stays 0, because increase already includes the two
            // header bytes.
            int packetLength = increase + headerLength;
            // A declared length beyond the datagram, or a negative one from overflow, falls back
            // to the number of bytes received.
            if (packetLength < 0 || packetLength > received)
                packetLength = received;

            Array.Resize(ref reply, packetLength);

            return reply;
        }

        //Выполняет функцию GET запроса
        public List<SnmpPacketResponse> Get(string request,
            Oid[] oids)
        {
            isError = false;

            List<SnmpPacketResponse> responses = new List<SnmpPacketResponse>();

            List<string> resString = new List<string>();

            // OIDs are sent in packets of Base.MaxOidInPacket: with 10 per packet, 25 OIDs go as
            // 10, 10 and 5. An empty array sends nothing and returns an empty list.
            for (int i = 0; i < oids.Length; i++)
            {
                var oid = oids[i];
                // The encoded OID is Value followed by the suffix queued with it.
                resString.Add(oid.Value + oid.Param);

                // && binds tighter than ||, so a packet goes out when it is full, or at the last
                // OID when it is partly filled.
                if (i == oids.Length - 1
                    && resString.Count < Base.MaxOidInPacket ||
                    resString.Count == Base.MaxOidInPacket)
                {
                    // Each packet is one blocking round trip; a timeout throws out of Get and
                    // discards the replies already collected.
                    responses.Add(new SnmpPacketResponse(GetResponse(request, resString)));
                    // Each OID of the packet is reported with the time the packet took, and the
                    // slowest packet so far is kept by its first OID.
                    TimeFinish = DateTime.Now;
                    if (ReceiveTime > ReceiveTimeMax)
                    {
                        ReceiveTimeMax = ReceiveTime;
                        ReceiveTimeMaxOid = resString[0];
                    }
                    // j covers exactly the OIDs of the packet just sent: at i 24 with 5 strings it
                    // runs from 20 to 24. Each Status is passed as the event sender.
                    for (int j = i + 1 - resString.Count; j <= i; j++)
                        OnReceiveData?.Invoke(new Status(oids[j], ReceiveTime), null);
                    // Cleared so the next packet starts empty.
                    resString.Clear();
                }
            }

            TimeFinish = DateTime.Now;
            return responses;
        }

        /// <summary>
        /// Catches only SocketException, reports it through OnError and returns null; other
        /// exceptions reach the caller.
        /// </summary>
        public List<SnmpResponse> SNMPRequest(Oid[] oids, string request = "get")
        {
            try
            {
                return Decode(Get(request, oids));
            }
            catch (SocketException se)
            {
                OnError(se, null);
            }

            return null;
        }

        /// <summary>
        /// Decodes the varbind values of the given reply packets, in order.
        /// </summary>
        public List<SnmpResponse> Decode(List<SnmpPacketResponse> packetBunch)
        {
            // Walks each reply field by field and returns one value per varbind across all
            // packets. At the first field that is missing or has an unexpected tag it returns the
            // values gathered so far, including those from earlier packets.
            List<SnmpResponse> snmpRespondList = new List<SnmpResponse>();

            LastMibString = "Is packet";

            for (int k = 0; k < packetBunch.Count; k++)
            {
                // The Parse methods read this field, so it must be set before any value is
                // decoded.
                response = packetBunch[k].ResponsePacket;

                // A missing or too short packet, or one that starts with 0xff, ends decoding.
                if (response == null || response.Length < 2 || response[0] == 0xff)
                    return snmpRespondList;

                OnGetData.Invoke(null, new EventArgs());

                int iteratorResponse = 1; //Счетчик индекса конкретного типа объекта
                                          //после инициализации, iteratorResponse будет указывать на первый элемент объекта SEQUENCE в Type Length Value
                GetLengthAndIndex(iteratorResponse, out iteratorResponse); //Получаем длину

                iteratorResponse++;                                             //Тип версии - 0x02
                if (!HasBytes(iteratorResponse, 1))
                    return snmpRespondList;
                byte versionLength = response[iteratorResponse++];              //Длина версии

                if (!HasBytes(iteratorResponse, versionLength))
                    return snmpRespondList;
                // Advances one byte past the version value, which matches a one-byte version.
                GetIntByByte(iteratorResponse++, versionLength);                //Версия, получаем значение и переходим к следующему элементу

                iteratorResponse++;                                             //Тип community - 0x04
                if (!HasBytes(iteratorResponse, 1))
                    return snmpRespondList;
                byte communityLength = response[iteratorResponse++];            //Длина community
                if (!HasBytes(iteratorResponse, communityLength))
                    return snmpRespondList;
                Encoding.UTF8.GetString(response, iteratorResponse, communityLength);
                iteratorResponse += communityLength;

                // The PDU tag is stepped over without being checked, and its length is used only
                // to move on.
                iteratorResponse++;                                             //Тип ответа (PDU)
                GetLengthAndIndex(iteratorResponse, out iteratorResponse);      //Длина PDU
                iteratorResponse++;                                             //Тип id запроса - 0x02
                if (!HasBytes(iteratorResponse, 1))
                    return snmpRespondList;
                byte requestIdLength = response[iteratorResponse++];            //Длина id запроса

                if (!HasBytes(iteratorResponse, requestIdLength))
                    return snmpRespondList;
                GetIntByByte(iteratorResponse, requestIdLength);                //Id запроса
                iteratorResponse += requestIdLength;

                // Assumes three bytes each, as one-byte INTEGERs.
                iteratorResponse += 6;                                          //Error status и error index - не обрабатываем

                if (!HasBytes(iteratorResponse, 1) || response[iteratorResponse++] != 0x30)//Проверка типа списка переменных, 0x30 - SEQUENCE
                {
                    return snmpRespondList;
                }
                else
                {
                    int varbindListLength = GetLengthAndIndex(iteratorResponse, out iteratorResponse); //Получаем оставшуюся длину объекта в пакете
                    // Each pass decodes the varbind at iteratorResponse and then jumps to the one
                    // after it; reaching the end of the reply stops the loop.
                    for (int i = iteratorResponse; i < iteratorResponse + varbindListLength; i++)
                    {
                        int tmpIndex = iteratorResponse;
                        if (response.Length == tmpIndex) break;
                        if (!HasBytes(tmpIndex, 1) || response[tmpIndex++] != 0x30) //Проверка типа объекта - 0x30 - SEQUENCE
                            return snmpRespondList;

                        int len = GetLengthAndIndex(tmpIndex, out tmpIndex);
                        // next comes from the varbind's own length, so the following varbind is
                        // found however far the value parser moved datastart.
                        int next = tmpIndex + len;          //начало след. объекта

                        if (!HasBytes(tmpIndex, 2) || response[tmpIndex++] != 0x06)   //Check MibType - 0x06 - объект
                            return snmpRespondList;

                        // The OID length is read as one short-form byte.
                        byte mibLength = response[tmpIndex++]; //Длина объекта
                        // Requires the OID bytes plus the value-type byte and the first length
                        // byte.
                        if (!HasBytes(tmpIndex, mibLength + 2))
                            return snmpRespondList;
                        byte[] mibBytes = new byte[mibLength]; //Массив для MIB объекта
                        Array.Copy(response, tmpIndex, mibBytes, 0, mibLength); //Заполняем массив mibBytes значениями MIB объекта
                        tmpIndex += mibLength;              //Смещаем индекс на блок после окончания MIB

                        //для определения типа объекта
                        byte valueType = response[tmpIndex++];              //Speficic bype - Тип значения

                        //Длина значения (short or long form), datastart - начало данных
                        datalength = GetLengthAndIndex(tmpIndex, out datastart);    //длина оставшихся данных
                        if (!HasBytes(datastart, datalength))
                            return snmpRespondList;
                        object readResult = GetSnmpValue(valueType);

                        iteratorResponse = next;            //переход к след. объекту

                        // Unhandled types add null, so they still keep their place in the list.
                        snmpRespondList.Add(new SnmpResponse(readResult));
                    }
                }
            }

            return snmpRespondList;
        }

        private object GetSnmpValue(byte snmpValueType)
        {
            // Maps the BER and SNMP application tags: 0x02 INTEGER, 0x05 NULL (read through the
            // integer reader), 0x04 OCTET STRING, 0x41 Counter32, 0x40 IpAddress and 0x43
            // TimeTicks. Other types, such as Gauge32 (0x42) or an OBJECT IDENTIFIER, give null.
            switch (snmpValueType)
            {
                case 0x02:
                case 0x05:
                    return ParseIntegerRequest();
                case 0x04:
                    return ParseStringRequest();
                case 0x41:
                    return ParseUnsigned32Request();
                case 0x40:
                    return ParseIpAddress(true);
                case 0x43:
                    return ParseDateTimeRequest();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the BER length at index and sets nextIndex past the length field. When bytes are
        /// missing it returns 0 with nextIndex at the end, which stops the caller's checks.
        /// </summary>
        private int GetLengthAndIndex(int index, out int nextIndex)
        {
            int length  =   0;
            nextIndex = index;

            if (!HasBytes(index, 1))
            {
                nextIndex = response.Length;
                return 0;
            }

            // A first byte above 0x80 is the long form, with that many length bytes following;
            // 0x80 itself takes the short branch and reads as 128.
            if (response[index] > 0x80)
            {
                if (!HasBytes(index + 1, response[index] - 0x80))
                {
                    nextIndex = response.Length;
                    return 0;
                }

                length = GetIntLengthByByte(index);
                // Steps past the prefix byte and the length bytes: 0x82 at index 10 sets nextIndex
                // to 13.
                nextIndex = nextIndex + ((response[index] - 0x80) + 1);
            }
            else
            {
                length = response[index];
                nextIndex += 1;
            }

            return length;
        }

        #endregion

        #region Events

        /// <summary>
        /// OnError gets the SocketException as sender, OnGetData fires once per reply in Decode,
        /// and OnReceiveData fires once per OID with a Status as sender.
        /// </summary>
        public event ViewModel.EventMethod OnError;
        public event ViewModel.EventMethod OnGetData;
        public event ViewModel.EventMethod OnReceiveData;
        public event ViewModel.EventMethod OnReceiveValidData;

        #endregion
    }
}
