namespace SOLLATRA.SOLLATRALogger
{
    /// <summary>
    /// The logging components of the SOLLATRA parts. They log through DSS.DSSLogger, under the
    /// member of the same name there.
    /// </summary>
    public enum ComponentType
    {
        IF = DSS.DSSLogger.ComponentType.IF,
        DSSMAIL = DSS.DSSLogger.ComponentType.DSSMAIL,
        DSSOUTLOOK = DSS.DSSLogger.ComponentType.DSSOUTLOOK,
        FTP = DSS.DSSLogger.ComponentType.FTP,
        VelviVikSystem = DSS.DSSLogger.ComponentType.VelviVikSystem,
        SYSMON = DSS.DSSLogger.ComponentType.SYSMON,
        Others = DSS.DSSLogger.ComponentType.Others,
    }
}
