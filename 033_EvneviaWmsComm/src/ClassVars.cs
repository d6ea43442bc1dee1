namespace Evnevia.WmsComm
{
    /// <summary>
    /// This object is for keeping general variables throughout the class.
    /// </summary>
    public class ClassVars
    {
        /// <summary>
        /// {0} takes the time text the caller formats, as StartProcessHandler does with yyyy-MM-dd
        /// HH:mm:ss ffff.
        /// </summary>
        public const string WmsCommStartMsg = "WmsComm service starts at {0}";
        public const string WmsCommStopMsg = "WmsComm service is stopped at {0}";

        public const string WmsCommGetConfigExceptionMsg = "Cannot initialize application configuration setting.";
        public const string WmsCommRemotingConfigFileNotExistException = "WmsComm remoting configuration setting file not found.";

        /// <summary>
        /// Appended to the assembly name with no separator, e.g. Foo gives FooLog4NetConfig.xml.
        /// </summary>
        public const string Log4NetConfigFileSuffix = "Log4NetConfig.xml";
        public const string RemotingConfigFileName = "host.exe.config";

        // To avoid accidental instantiation.
        private ClassVars() { }
    }
}
