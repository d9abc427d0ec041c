/*
 * Creates shared Oid objects that pair a name with a dotted SNMP object identifier for the device
 * values this program works with. The name argument repeats the field name, the second argument is
 * the identifier, and the third is an empty string in each entry. Strings ending in ".0" are
 * complete scalar instances. Strings ending in a bare dot are table prefixes: arcs must be
 * appended to them before they address one value. Most identifiers sit under the
 * private-enterprise arc 1.3.6.1.4.1 with two different enterprise numbers, and a few come from
 * the standard MIB-II interfaces group.
 */
namespace SNMPDiagWPF
{
    /// <summary>
    /// The fields are public static but not readonly, so assigning a new Oid to one replaces it for
    /// every reader in the process. All of them are built by the type initializer, in declaration
    /// order, on the first access to any member. If an Oid constructor throws there, every later
    /// access to this class fails with TypeInitializationException.
    /// </summary>
    public static class OidENCS
    {
        /// <summary>
        /// This entry and the mobile block below use enterprise number 30140, while most later
        /// entries use 45031. The enterprise arc alone therefore does not tell which group a field
        /// belongs to.
        /// </summary>
        public static Oid oidCommonIMEI = new Oid("oidCommonIMEI", "1.3.6.1.4.1.30140.6.4.0", "");
        public static Oid oidESGsmFirmware3G = new Oid("oidESGsmFirmware3G", "1.3.6.1.4.1.45031.6.1.2.0", "");
        /// <summary>
        /// The mobile scalars fill arcs 1 to 16 and arc 27 under 1.3.6.1.4.1.30140.4. Their ".0"
        /// suffix is the SNMP instance suffix for a scalar, so each string can be requested as it
        /// stands.
        /// </summary>
        public static Oid oidESGsmMobilePLMN = new Oid("oidESGsmMobilePLMN", "1.3.6.1.4.1.30140.4.2.0", "");
        public static Oid oidESmobileUptime = new Oid("oidESmobileUptime", "1.3.6.1.4.1.30140.4.16.0", "");
        public static Oid oidESmobileCSQ = new Oid("oidESmobileCSQ", "1.3.6.1.4.1.30140.4.27.0", "");
        public static Oid oidESGsmMobileStatus = new Oid("oidESGsmMobileStatus", "1.3.6.1.4.1.30140.4.1.0", "");
        /// <summary>
        /// The serving and neighbour entries follow one pattern: for neighbour k (0 for the serving
        /// cell, 1 to 5 for N1 to N5) the channel is arc 2k+4 and the level is arc 2k+5. For N3
        /// that gives 2*3+4 = 10 and 11, which matches oidESGsmMobileChannelN3 and
        /// oidESGsmMobileLevelN3.
        /// </summary>
        public static Oid oidESGsmMobileChannel = new Oid("oidESGsmMobileChannel", "1.3.6.1.4.1.30140.4.4.0", "");
        public static Oid oidESGsmMobileLevel = new Oid("oidESGsmMobileLevel", "1.3.6.1.4.1.30140.4.5.0", "");
        public static Oid oidESGsmMobileChannelN1 = new Oid("oidESGsmMobileChannelN1", "1.3.6.1.4.1.30140.4.6.0", "");
        public static Oid oidESGsmMobileLevelN1 = new Oid("oidESGsmMobileLevelN1", "1.3.6.1.4.1.30140.4.7.0", "");

        public static Oid oidESGsmMobileChannelN2 = new Oid("oidESGsmMobileChannelN2", "1.3.6.1.4.1.30140.4.8.0", "");
        public static Oid oidESGsmMobileLevelN2 = new Oid("oidESGsmMobileLevelN2", "1.3.6.1.4.1.30140.4.9.0", "");

        public static Oid oidESGsmMobileChannelN3 = new Oid("oidESGsmMobileChannelN3", "1.3.6.1.4.1.30140.4.10.0", "");
        public static Oid oidESGsmMobileLevelN3 = new Oid("oidESGsmMobileLevelN3", "1.3.6.1.4.1.30140.4.11.0", "");

        public static Oid oidESGsmMobileChannelN4 = new Oid("oidESGsmMobileChannelN4", "1.3.6.1.4.1.30140.4.12.0", "");
        public static Oid oidESGsmMobileLevelN4 = new Oid("oidESGsmMobileLevelN4", "1.3.6.1.4.1.30140.4.13.0", "");

        public static Oid oidESGsmMobileChannelN5 = new Oid("oidESGsmMobileChannelN5", "1.3.6.1.4.1.30140.4.14.0", "");
        public static Oid oidESGsmMobileLevelN5 = new Oid("oidESGsmMobileLevelN5", "1.3.6.1.4.1.30140.4.15.0", "");
        /// <summary>
        /// The GPS scalars use consecutive arcs 1 to 13 under 1.3.6.1.4.1.45031.4.2. Arc 14 is
        /// already taken by the satellite table declared below.
        /// </summary>
        public static Oid oidESgpsStatusLatitude = new Oid("oidESgpsStatusLatitude", "1.3.6.1.4.1.45031.4.2.1.0", "");
        public static Oid oidESgpsStatusLongitude = new Oid("oidESgpsStatusLongitude", "1.3.6.1.4.1.45031.4.2.2.0", "");
        public static Oid oidESgpsStatusAltitude = new Oid("oidESgpsStatusAltitude", "1.3.6.1.4.1.45031.4.2.3.0", "");
        public static Oid oidESgpsStatusPDOP = new Oid("oidESgpsStatusPDOP", "1.3.6.1.4.1.45031.4.2.4.0", "");
        public static Oid oidESgpsStatusHDOP = new Oid("oidESgpsStatusHDOP", "1.3.6.1.4.1.45031.4.2.5.0", "");
        public static Oid oidESgpsStatusVDOP = new Oid("oidESgpsStatusVDOP", "1.3.6.1.4.1.45031.4.2.6.0", "");
        public static Oid oidESgpsStatusTDOP = new Oid("oidESgpsStatusTDOP", "1.3.6.1.4.1.45031.4.2.7.0", "");
        public static Oid oidESgpsStatusTemperature = new Oid("oidESgpsStatusTemperature", "1.3.6.1.4.1.45031.4.2.8.0", "");
        public static Oid oidESgpsDecodingStatus = new Oid("oidESgpsDecodingStatus", "1.3.6.1.4.1.45031.4.2.9.0", "");
        public static Oid oidESgpsGetTime = new Oid("oidESgpsGetTime", "1.3.6.1.4.1.45031.4.2.10.0", "");
        public static Oid oidESgpsGetUTCinfo = new Oid("oidESgpsGetUTCinfo", "1.3.6.1.4.1.45031.4.2.11.0", "");
        public static Oid oidESgpsStatusNumSVsolution = new Oid("oidESgpsStatusNumSVsolution", "1.3.6.1.4.1.45031.4.2.12.0", "");
        public static Oid oidESgpsStatusNumTrackSV = new Oid("oidESgpsStatusNumTrackSV", "1.3.6.1.4.1.45031.4.2.13.0", "");
        /// <summary>
        /// This carries the same identifier string as oidESgpsGetTime (arc 10), so the two fields
        /// address one object and differ only in their name argument.
        /// </summary>
        public static Oid oidESgpsGetTimeFromSV = new Oid("oidESgpsGetTimeFromSV", "1.3.6.1.4.1.45031.4.2.10.0", "");
        /// <summary>
        /// This sits under arc 4.1, not under the 4.2 GPS subtree used by its neighbours.
        /// </summary>
        public static Oid oidESgpsBkvSyncStatus = new Oid("oidESgpsBkvSyncStatus", "1.3.6.1.4.1.45031.4.1.15.0", "");
        
        /// <summary>
        /// The synchronisation flags use arcs 3, 6 and 7 of the 45031.3.1 diagnostics subtree. Arcs
        /// 4 and 5 between them belong to the channel count and channel table declared further
        /// down.
        /// </summary>
        public static Oid oidESdiag103Synch = new Oid("oidESdiag103Synch", "1.3.6.1.4.1.45031.3.1.6.0", "");
        public static Oid oidESdiagNTPSynch = new Oid("oidESdiagNTPSynch", "1.3.6.1.4.1.45031.3.1.7.0", "");
        public static Oid oidESdiagGPSSynch = new Oid("oidESdiagGPSSynch", "1.3.6.1.4.1.45031.3.1.3.0", "");
        public static Oid oidESSatteliteidSat = new Oid("oidESSatteliteidSat", "1.3.6.1.4.1.45031.4.2.14.1.1.", "");
        public static Oid oidESSatteliteSvPRN = new Oid("oidESSatteliteSvPRN", "1.3.6.1.4.1.45031.4.2.14.1.2.", "");
        public static Oid oidESSatteliteSvChanel = new Oid("oidESSatteliteSvChanel", "1.3.6.1.4.1.45031.4.2.14.1.3.", "");
        public static Oid oidESSatteliteSvSignalLevel = new Oid("oidESSatteliteSvSignalLevel", "1.3.6.1.4.1.45031.4.2.14.1.4.", "");
        public static Oid oidESSatteliteSvAzimuthAngle = new Oid("oidESSatteliteSvAzimuthAngle", "1.3.6.1.4.1.45031.4.2.14.1.5.", "");
        public static Oid oidESSatteliteSvElevationAngle = new Oid("oidESSatteliteSvElevationAngle", "1.3.6.1.4.1.45031.4.2.14.1.6.", "");
        public static Oid oidESSatteliteSvType = new Oid("oidESSatteliteSvType", "1.3.6.1.4.1.45031.4.2.14.1.7.", "");
        public static Oid oidESSatteliteSvUsed = new Oid("oidESSatteliteSvUsed", "1.3.6.1.4.1.45031.4.2.14.1.8.", "");
        public static Oid oidESSatteliteSvTimeFix = new Oid("oidESSatteliteSvTimeFix", "1.3.6.1.4.1.45031.4.2.14.1.9.", "");
        public static Oid oidESSatteliteSvPosFix = new Oid("oidESSatteliteSvPosFix", "1.3.6.1.4.1.45031.4.2.14.1.10.", "");
        /// <summary>
        /// The socket count is a scalar at arc 8, separate from the table at arc 9. Each column
        /// prefix below, columns 1 to 12, needs a row index appended in the same way as the
        /// satellite table.
        /// </summary>
        public static Oid oidES_TCPSocketTable_TCPsocketsNumber = new Oid("oidES_TCPSocketTable_TCPsocketsNumber", "1.3.6.1.4.1.45031.3.1.8.0", "");
        public static Oid oidES_TCPSocketTable_TCPsocketsIndex = new Oid("oidES_TCPSocketTable_TCPsocketsIndex", "1.3.6.1.4.1.45031.3.1.9.1.1.", "");
        public static Oid oidES_TCPSocketTable_TCPsocketsString = new Oid("oidES_TCPSocketTable_TCPsocketsString", "1.3.6.1.4.1.45031.3.1.9.1.2.", "");
        public static Oid oidES_TCPSocketTable_InOctetsInSession = new Oid("oidES_TCPSocketTable_InOctetsInSession", "1.3.6.1.4.1.45031.3.1.9.1.3.", "");
        public static Oid oidES_TCPSocketTable_OutOctetsInSession = new Oid("oidES_TCPSocketTable_OutOctetsInSession", "1.3.6.1.4.1.45031.3.1.9.1.4.", "");
        public static Oid oidES_TCPSocketTable_LocalIP = new Oid("oidES_TCPSocketTable_LocalIP", "1.3.6.1.4.1.45031.3.1.9.1.5.", "");
        public static Oid oidES_TCPSocketTable_LocalPort = new Oid("oidES_TCPSocketTable_LocalPort", "1.3.6.1.4.1.45031.3.1.9.1.6.", "");
        public static Oid oidES_TCPSocketTable_RemoteIP = new Oid("oidES_TCPSocketTable_RemoteIP", "1.3.6.1.4.1.45031.3.1.9.1.7.", "");
        public static Oid oidES_TCPSocketTable_RemotePort = new Oid("oidES_TCPSocketTable_RemotePort", "1.3.6.1.4.1.45031.3.1.9.1.8.", "");
        public static Oid oidES_TCPSocketTable_TCPsocketsState = new Oid("oidES_TCPSocketTable_TCPsocketsState", "1.3.6.1.4.1.45031.3.1.9.1.9.", "");
        public static Oid oidES_TCPSocketTable_ReOpenCount = new Oid("oidES_TCPSocketTable_ReOpenCount", "1.3.6.1.4.1.45031.3.1.9.1.10.", "");
        public static Oid oidES_TCPSocketTable_InOctets = new Oid("oidES_TCPSocketTable_InOctets", "1.3.6.1.4.1.45031.3.1.9.1.11.", "");
        public static Oid oidES_TCPSocketTable_OutOctets = new Oid("oidES_TCPSocketTable_OutOctets", "1.3.6.1.4.1.45031.3.1.9.1.12.", "");

        /// <summary>
        /// The memory, main-cycle and time-string scalars continue the 45031.3.1 subtree at arcs 10
        /// to 15, then 20 and 22. No field here uses arcs 16 to 19 or 21.
        /// </summary>
        public static Oid oidESENKMdiagFreeFastMem = new Oid("oidESENKMdiagFreeFastMem", "1.3.6.1.4.1.45031.3.1.10.0", "");
        public static Oid oidESENKMdiagFastMemoryInUse = new Oid("oidESENKMdiagFastMemoryInUse", "1.3.6.1.4.1.45031.3.1.11.0", "");
        public static Oid oidESENKMdiagFreeSlowMem = new Oid("oidESENKMdiagFreeSlowMem", "1.3.6.1.4.1.45031.3.1.12.0", "");
        public static Oid oidESENKMdiagSlowMemoryInUse = new Oid("oidESENKMdiagSlowMemoryInUse", "1.3.6.1.4.1.45031.3.1.13.0", "");

        public static Oid diagAverageMainCycle = new Oid("diagAverageMainCycle", "1.3.6.1.4.1.45031.3.1.14.0", "");
        public static Oid diagMaxMainCycle = new Oid("diagMaxMainCycle", "1.3.6.1.4.1.45031.3.1.15.0", "");

        public static Oid oidGetTimeDiagUTCtimeString = new Oid("oidGetTimeDiagUTCtimeString", "1.3.6.1.4.1.45031.3.1.20.0", "");
        public static Oid oidGetTimeDiagLOCALtimeString = new Oid("oidGetTimeDiagLOCALtimeString", "1.3.6.1.4.1.45031.3.1.22.0", "");

        /// <summary>
        /// The GSM connection scalars fill arcs 3 to 23 of 45031.6.1 in declaration order. Arc 2 of
        /// that subtree is oidESGsmFirmware3G, declared at the top of the class.
        /// </summary>
        public static Oid oidESGsmConnectionStatus = new Oid("oidESGsmConnectionStatus", "1.3.6.1.4.1.45031.6.1.3.0", "");
        public static Oid oidESGsmConnectionLastSendCommand = new Oid("oidESGsmConnectionLastSendCommand", "1.3.6.1.4.1.45031.6.1.4.0", "");
        public static Oid oidESGsmConnectionCountRepeatCommand = new Oid("oidESGsmConnectionCountRepeatCommand", "1.3.6.1.4.1.45031.6.1.5.0", "");
        public static Oid oidESGsmLastTimeInPPPstate = new Oid("oidESGsmLastTimeInPPPstate", "1.3.6.1.4.1.45031.6.1.6.0", "");
        public static Oid oidESGsmLastTimeInRINGstate = new Oid("oidESGsmLastTimeInRINGstate", "1.3.6.1.4.1.45031.6.1.7.0", "");
        public static Oid oidESGsmStartTimeOfRINGstate = new Oid("oidESGsmStartTimeOfRINGstate", "1.3.6.1.4.1.45031.6.1.8.0", "");
        public static Oid oidESGsmTimeSinceModemReset = new Oid("oidESGsmTimeSinceModemReset", "1.3.6.1.4.1.45031.6.1.9.0", "");
        public static Oid oidESGsmModemState = new Oid("oidESGsmModemState", "1.3.6.1.4.1.45031.6.1.10.0", "");
        public static Oid oidESGsmMyIP = new Oid("oidESGsmMyIP", "1.3.6.1.4.1.45031.6.1.11.0", "");
        public static Oid oidESGsmModemStateASC0 = new Oid("oidESGsmModemStateASC0", "1.3.6.1.4.1.45031.6.1.12.0", "");
        public static Oid oidESGsmstateTimerASC0 = new Oid("oidESGsmstateTimerASC0", "1.3.6.1.4.1.45031.6.1.13.0", "");
        public static Oid oidESGsmStateUSB = new Oid("oidESGsmStateUSB", "1.3.6.1.4.1.45031.6.1.14.0", "");
        public static Oid oidESGsmPingStateTimer = new Oid("oidESGsmPingStateTimer", "1.3.6.1.4.1.45031.6.1.15.0", "");
        public static Oid oidESGsmCountUnrequitedPing = new Oid("oidESGsmCountUnrequitedPing", "1.3.6.1.4.1.45031.6.1.16.0", "");
        public static Oid oidESGsmSuccessfulPing = new Oid("oidESGsmSuccessfulPing", "1.3.6.1.4.1.45031.6.1.17.0", "");
        public static Oid oidESGsmUnsuccessfulPing = new Oid("oidESGsmUnsuccessfulPing", "1.3.6.1.4.1.45031.6.1.18.0", "");
        public static Oid oidESGsmPingClosePPP = new Oid("oidESGsmPingClosePPP", "1.3.6.1.4.1.45031.6.1.19.0", "");
        /// <summary>
        /// Although it is listed among the 45031.6.1 entries, this one belongs to the 30140.4
        /// mobile group, at arc 3 between PLMN and channel.
        /// </summary>
        public static Oid oidESGsmMobileCell = new Oid("oidESGsmMobileCell", "1.3.6.1.4.1.30140.4.3.0", "");
        public static Oid oidESGsmModemRegStatus = new Oid("oidESGsmModemRegStatus", "1.3.6.1.4.1.45031.6.1.20.0", "");
        public static Oid oidESGsmSimSelect = new Oid("oidESGsmSimSelect", "1.3.6.1.4.1.45031.6.1.21.0", "");
        public static Oid oidESGsmSimChangeCount = new Oid("oidESGsmSimChangeCount", "1.3.6.1.4.1.45031.6.1.22.0", "");
        public static Oid oidESGsmPPPSuccessReg = new Oid("oidESGsmPPPSuccessReg", "1.3.6.1.4.1.45031.6.1.23.0", "");
        public static Oid oidESchanneldiagChannelNumber = new Oid("oidESchanneldiagChannelNumber", "1.3.6.1.4.1.45031.3.1.4.0", "");
        public static Oid oidESchanneldiagChannelIndex = new Oid("oidESchanneldiagChannelIndex", "1.3.6.1.4.1.45031.3.1.5.1.", "");
        public static Oid oidESchanneldiagChannelArray = new Oid("oidESchanneldiagChannelArray", "1.3.6.1.4.1.45031.3.1.5.1.", "");
        public static Oid oidESchanneliagChannelInOctets = new Oid("oidESchanneliagChannelInOctets", "1.3.6.1.4.1.45031.3.1.5.1.", "");
        public static Oid oidESchanneldiagChannelOutOctets = new Oid("oidESchanneldiagChannelOutOctets", "1.3.6.1.4.1.45031.3.1.5.1.", "");
        public static Oid oidESchanneldiagChannelLocalIP = new Oid("oidESchanneldiagChannelLocalIP", "1.3.6.1.4.1.45031.3.1.5.1.", "");
        public static Oid oidESchanneldiagChannelLocalPort = new Oid("oidESchanneldiagChannelLocalPort", "1.3.6.1.4.1.45031.3.1.5.1.", "");
        public static Oid oidESchanneldiagChannelRemoteIP = new Oid("oidESchanneldiagChannelRemoteIP", "1.3.6.1.4.1.45031.3.1.5.1.", "");
        public static Oid oidESchanneldiagChannelRemotePort = new Oid("oidESchanneldiagChannelRemotePort", "1.3.6.1.4.1.45031.3.1.5.1.", "");
        public static Oid oidESchanneldiagChannelState = new Oid("oidESchanneldiagChannelState", "1.3.6.1.4.1.45031.3.1.5.1.", "");
        /// <summary>
        /// This is the standard MIB-II ifNumber scalar, the interface count for the table below.
        /// </summary>
        public static Oid oidifNumber = new Oid("oidifNumber", "1.3.6.1.2.1.2.1.0", "");
        /// <summary>
        /// "1.3.6.1.2.1.2.2.1." is the ifTable entry. oidifIndex, oidifDescr and oidifPhysAddress
        /// stop there and need both a column and an interface index. oidifInOctets and
        /// oidifOutOctets already include columns 10 and 16 and need only the index: "…2.2.1.10."
        /// plus "1" gives "…2.2.1.10.1".
        /// </summary>
        public static Oid oidifIndex = new Oid("oidifIndex", "1.3.6.1.2.1.2.2.1.", "");
        public static Oid oidifDescr = new Oid("oidifDescr", "1.3.6.1.2.1.2.2.1.", "");
        public static Oid oidifPhysAddress = new Oid("oidifPhysAddress", "1.3.6.1.2.1.2.2.1.", "");
        public static Oid oidifInOctets = new Oid("oidifInOctets", "1.3.6.1.2.1.2.2.1.10.", "");
        public static Oid oidifOutOctets = new Oid("oidifOutOctets", "1.3.6.1.2.1.2.2.1.16.", "");
        /// <summary>
        /// The debug scalars take consecutive arcs 1 to 16 under 45031.4.3, one per field in
        /// declaration order.
        /// </summary>
        public static Oid oid_ENCS2_DebugEnableSynhInternalSekunds = new Oid("oid_ENCS2_DebugEnableSynhInternalSekunds", "1.3.6.1.4.1.45031.4.3.1.0", "");
        public static Oid oid_ENCS2_DebugSnmpDeltaT = new Oid("oid_ENCS2_DebugSnmpDeltaT", "1.3.6.1.4.1.45031.4.3.2.0", "");
        public static Oid oid_ENCS2_DebugCountOfBadPPS = new Oid("oid_ENCS2_DebugCountOfBadPPS", "1.3.6.1.4.1.45031.4.3.3.0", "");
        public static Oid oid_ENCS2_DebugEnableSynhEnks = new Oid("oid_ENCS2_DebugEnableSynhEnks", "1.3.6.1.4.1.45031.4.3.4.0", "");
        public static Oid oid_ENCS2_DebugEnableTransmitTimeToEnks = new Oid("oid_ENCS2_DebugEnableTransmitTimeToEnks", "1.3.6.1.4.1.45031.4.3.5.0", "");
        public static Oid oid_ENCS2_DebugSnmpMsAtPPS = new Oid("oid_ENCS2_DebugSnmpMsAtPPS", "1.3.6.1.4.1.45031.4.3.6.0", "");
        public static Oid oid_ENCS2_DebugSnmpMillisecond = new Oid("oid_ENCS2_DebugSnmpMillisecond", "1.3.6.1.4.1.45031.4.3.7.0", "");
        public static Oid oid_ENCS2_DebugSnmpMytimeMsCapture8FAB = new Oid("oid_ENCS2_DebugSnmpMytimeMsCapture8FAB", "1.3.6.1.4.1.45031.4.3.8.0", "");
        public static Oid oid_ENCS2_DebugSnmpMytimeMsCapture8FAC = new Oid("oid_ENCS2_DebugSnmpMytimeMsCapture8FAC", "1.3.6.1.4.1.45031.4.3.9.0", "");
        public static Oid oid_ENCS2_DebugSnmpIgnoreGPSsecond = new Oid("oid_ENCS2_DebugSnmpIgnoreGPSsecond", "1.3.6.1.4.1.45031.4.3.10.0", "");
        public static Oid oid_ENCS2_DebugSnmpSecondUTCsec = new Oid("oid_ENCS2_DebugSnmpSecondUTCsec", "1.3.6.1.4.1.45031.4.3.11.0", "");
        public static Oid oid_ENCS2_DebugSnmpLocalSecond = new Oid("oid_ENCS2_DebugSnmpLocalSecond", "1.3.6.1.4.1.45031.4.3.12.0", "");
        public static Oid oid_ENCS2_DebugSnmpTSIPstatisticSecTSIPkadr = new Oid("oid_ENCS2_DebugSnmpTSIPstatisticSecTSIPkadr", "1.3.6.1.4.1.45031.4.3.13.0", "");
        public static Oid oid_ENCS2_DebugSnmpMytimeTFnoUTCinfo = new Oid("oid_ENCS2_DebugSnmpMytimeTFnoUTCinfo", "1.3.6.1.4.1.45031.4.3.14.0", "");
        public static Oid oid_ENCS2_DebugSnmpDeltaTbad = new Oid("oid_ENCS2_DebugSnmpDeltaTbad", "1.3.6.1.4.1.45031.4.3.15.0", "");
        public static Oid oid_ENCS2_DebugSnmpPredDeltaBad = new Oid("oid_ENCS2_DebugSnmpPredDeltaBad", "1.3.6.1.4.1.45031.4.3.16.0", "");

        /// <summary>
        /// The delta statistics use arcs 1 to 13 under 45031.4.4. Arcs 3 to 5 and 6 to 8 each run
        /// in the order max, min, average, first for the minute group and then for the hour group.
        /// </summary>
        public static Oid oid_ENCS2_IndexDeltaGPSPTP = new Oid("oid_ENCS2_IndexDeltaGPSPTP", "1.3.6.1.4.1.45031.4.4.1.0", "");
        public static Oid oid_ENCS2_CurrentDeltaGPSPTP = new Oid("oid_ENCS2_CurrentDeltaGPSPTP", "1.3.6.1.4.1.45031.4.4.2.0", "");
        public static Oid oid_ENCS2_MaxMinuteDeltaGPSPTP = new Oid("oid_ENCS2_MaxMinuteDeltaGPSPTP", "1.3.6.1.4.1.45031.4.4.3.0", "");
        public static Oid oid_ENCS2_MinMinuteDeltaGPSPTP = new Oid("oid_ENCS2_MinMinuteDeltaGPSPTP", "1.3.6.1.4.1.45031.4.4.4.0", "");
        public static Oid oid_ENCS2_AverageMinuteDeltaGPSPTP = new Oid("oid_ENCS2_AverageMinuteDeltaGPSPTP", "1.3.6.1.4.1.45031.4.4.5.0", "");
        public static Oid oid_ENCS2_MaxHourDeltaGPSPTP = new Oid("oid_ENCS2_MaxHourDeltaGPSPTP", "1.3.6.1.4.1.45031.4.4.6.0", "");
        public static Oid oid_ENCS2_MinHourDeltaGPSPTP = new Oid("oid_ENCS2_MinHourDeltaGPSPTP", "1.3.6.1.4.1.45031.4.4.7.0", "");
        public static Oid oid_ENCS2_AverageHourDeltaGPSPTP = new Oid("oid_ENCS2_AverageHourDeltaGPSPTP", "1.3.6.1.4.1.45031.4.4.8.0", "");
        public static Oid oid_ENCS2_AverageLengthSecond = new Oid("oid_ENCS2_AverageLengthSecond", "1.3.6.1.4.1.45031.4.4.9.0", "");
        public static Oid oid_ENCS2_AverageLengthSecondMax = new Oid("oid_ENCS2_AverageLengthSecondMax", "1.3.6.1.4.1.45031.4.4.10.0", "");
        public static Oid oid_ENCS2_AverageLengthSecondMin = new Oid("oid_ENCS2_AverageLengthSecondMin", "1.3.6.1.4.1.45031.4.4.11.0", "");
        public static Oid oid_ENCS2_SelectedFilterOrSecond = new Oid("oid_ENCS2_SelectedFilterOrSecond", "1.3.6.1.4.1.45031.4.4.12.0", "");
        public static Oid oid_ENCS2_ReadyToGPSAntennaFailure = new Oid("oid_ENCS2_ReadyToGPSAntennaFailure", "1.3.6.1.4.1.45031.4.4.13.0", "");
        /// <summary>
        /// This returns to the 45031.3.1 diagnostics subtree at arc 23, after the time strings at
        /// 20 and 22.
        /// </summary>
        public static Oid oid_ENCS3mEX_DiagStateEnks = new Oid("oid_ENCS3mEX_DiagStateEnks", "1.3.6.1.4.1.45031.3.1.23.0", "");
    }
}
