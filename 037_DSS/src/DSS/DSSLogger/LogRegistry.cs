using System;
using System.IO;
using RegistryUtils;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
using Minoza.Audio.WCSLogger;

namespace DSS.DSSLogger
{
    /// <summary>
    /// Manages user-visible registry settings for the logging system.
    /// These settings include enabling or disabling logging, the minimum
    /// level of messages logged, and the output path of the log file.
    /// </summary>
    internal class LogRegistry : ILogRegistry
    {

        /// <summary>
        /// Initializes the logging settings registry.
        /// </summary>
        /// <param name="component">The enumeration of the calling logging component.</param>
        /// <param name="monitor">An existing instance of RegistryMonitor class, to
        /// measure and take notice of registry changes.</param>
        internal LogRegistry(ComponentType component, RegistryUtils.RegistryMonitor monitor)
        {
            // Settings are loaded before the monitor starts, so the properties hold values even
            // when no monitor is given and no change event ever fires.
            this.component = component;
            this.monitor = monitor;
            LoadSettings();
            StartRegistryMonitor();
        }

        /// <summary>
        /// Releases resources used by the LogRegistry instance.
        /// </summary>
        ~LogRegistry()
        {
            // The finalizer calls the same Dispose, so the handler is detached even if Dispose was
            // never called; calling Dispose twice is harmless because StopRegistryMonitor returns
            // early once monitor is null.
            Dispose();
        }

        /// <summary>Releases all resources used by this object.</summary>
        public void Dispose()
        {
            StopRegistryMonitor();
            monitor = null;
            regChange = null;
        }

        #region Public Properties

        /// <summary>
        /// Gets whether logging is currently enabled or not.
        /// </summary>
        public bool LoggingEnabled { get { return loggingEnabled; } }

        /// <summary>
        /// Gets the path of the output log file.
        /// </summary>
        public string OutputFileName { get { return outputFile; } }

        /// <summary>
        /// Gets the current minimum level of messages which will be logged.
        /// </summary>
        public LevelType LoggingLevel { get { return level; } }

        /// <summary>
        /// Gets the current driver locking model used in control operations.
        /// </summary>
        internal LockingModelType LockingModel { get { return lockingModel; } }

        /// <summary>
        /// Gets whether trace logging is currently enabled or not.
        /// </summary>
        internal bool TraceEnabled { get { return traceEnabled; } }

        #endregion

        #region Private Registry Methods

        /// <summary>
        /// Loads all user-visible settings from the registry.
        /// </summary>
        private void LoadSettings()
        {
            // The output file is resolved first; it reads the base key, while the other four
            // settings read the per-component subkey from GetTargetRegistryName.
            outputFile = GetOutputFileName();
            loggingEnabled = GetEnabledSetting();
            level = GetLevelSetting();
            lockingModel = GetLockingModelSetting();
            traceEnabled = GetTraceSetting();
        }

        /// <summary>
        /// Gets the name of the output log file used to log
        /// messages sent from this logging component. It is composed
        /// of the complete path and filename portions, combined.
        /// </summary>
        /// <returns>The complete output log filename for the logging component.</returns>
        private string GetOutputFileName()
        {
            string outputFile = "";
            // Attempt to get the output path from the registry.
            // If not defined properly, default to the base output path.
            try
            {
                string outputPath = "";
                // This reads the base key, not the component subkey, so all components share one
                // output folder and differ only by file name.
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(RegistrySubName);
                if (rk != null)
                {
                    outputPath = (string)rk.GetValue(OutputPahtValueName);
                    rk.Close();
                }
                // Create the subkey if non-existent.
                if (String.IsNullOrEmpty(outputPath))
                {
                    // An empty or missing OutputPath falls back to the Personal folder plus the
                    // default relative path, and the base key is created so later opens find it.
                    Registry.CurrentUser.CreateSubKey(RegistrySubName).Close();
                    outputPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                                 , GetDefaultOutputPath());
                }
                // Create path if it doesn't exist.
                if (!Directory.Exists(outputPath))
                {
                    DirectoryInfo di = Directory.CreateDirectory(outputPath);
                }
                // Construct the output filename.
                outputFile = Path.Combine(outputPath, GenerateLogFileName());
            }
            catch
            {
                // In case of a failure, default to the base output path.
                // No fail-safe mechanism is required, since we're already
                // in the scenario of failure. Continue on.
                string outputPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                                    , GetDefaultOutputPath());
                // This fallback is outside any try, so a failure to create the default folder
                // propagates out of the constructor or out of the change handler.
                Directory.CreateDirectory(outputPath);
                outputFile = Path.Combine(outputPath, GenerateLogFileName());
            }
            return outputFile;
        }

        /// <summary>
        /// Gets the Level setting currently set in the registry.
        /// If illegal settings are found, they are fixed.
        /// </summary>
        /// <returns>The value of the current Level setting.</returns>
        private LevelType GetLevelSetting()
        {
            LevelType level = LevelType.LevelInfo;
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(GetTargetRegistryName());
                if (rk != null)
                {
                    try
                    {
                        // The cast throws when the value is stored as a non-integer type; the
                        // inner catch then keeps the Info default. A missing value defaults to 4,
                        // which is also Info.
                        int levelValue = (int)rk.GetValue(LevleValueName, 4);
                        if (levelValue == 1)
                        {
                            level = LevelType.LevelFatal;
                        }
                        else if (levelValue == 2)
                        {
                            level = LevelType.LevelError;
                        }
                        else if (levelValue == 3)
                        {
                            level = LevelType.LevelWarn;
                        }
                        else if (levelValue == 4)
                        {
                            level = LevelType.LevelInfo;
                        }
                        else if (levelValue == 5)
                        {
                            level = LevelType.LevelDebug;
                        }
                        else if (levelValue == 0)
                        {
                            level = LevelType.LevelOff;
                        }
                        else if (levelValue > 5)
                        {
                            level = LevelType.LevelAll;
                        }
                    }
                    catch
                    {
                        // set to default
                        level = LevelType.LevelInfo;
                    }
                    finally
                    {
                        rk.Close();
                    }
                }
            }
            catch
            {
                // set to default
                level = LevelType.LevelInfo;
            }
            return level;
        }

        /// <summary>
        /// Gets the enabled logging state setting currently set in the registry.
        /// If illegal settings are found, they are fixed.
        /// </summary>
        /// <returns>The value of the enabled logging setting.</returns>
        private bool GetEnabledSetting()
        {
            bool loggingEnabled = false;
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(GetTargetRegistryName());
                if (rk != null)
                {
                    try
                    {
                        // Only exactly 1 enables logging; 0, other numbers, a missing value and a
                        // non-integer value all leave it disabled.
                        if ((int)rk.GetValue(EnableLoggingValueName, 0) == 1)
                        {
                            loggingEnabled = true;
                        }
                        else
                        {
                            loggingEnabled = false;
                        }
                    }
                    catch
                    {
                        // set to default
                        loggingEnabled = false;
                    }
                    finally
                    {
                        rk.Close();
                    }
                }
                else
                {
                    // set to default
                    loggingEnabled = false;
                }
            }
            catch
            {
                // set to default
                loggingEnabled = false;
            }
            return loggingEnabled;
        }

        /// <summary>
        /// Gets the locking model setting currently set in the registry.
        /// If illegal settings are found, they are fixed.
        /// </summary>
        /// <returns>The value of the current locking model setting.</returns>
        private LockingModelType GetLockingModelSetting()
        {
            LockingModelType lockingMode = LockingModelType.LockingMinimal;
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(GetTargetRegistryName());
                if (rk != null)
                {
                    try
                    {
                        // Only exactly 1 selects always-locking; any other value, including a
                        // missing or mistyped one, gives the minimal model.
                        if ((int)rk.GetValue(LockingModelValueName, 0) == 1)
                        {
                            lockingMode = LockingModelType.LockingAlways;
                        }
                        else
                        {
                            lockingMode = LockingModelType.LockingMinimal;
                        }
                    }
                    catch
                    {
                        // set to default
                        lockingMode = LockingModelType.LockingMinimal;
                    }
                    finally
                    {
                        rk.Close();
                    }
                }
            }
            catch
            {
                // set to default
                lockingMode = LockingModelType.LockingMinimal;
            }
            return lockingMode;
        }

        /// <summary>
        /// Gets the enabled trace state setting currently set in the registry.
        /// If illegal settings are found, they are fixed.
        /// </summary>
        /// <returns>The value of the enabled trace setting.</returns>
        private bool GetTraceSetting()
        {
            bool traceEnabled = false;
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(GetTargetRegistryName());
                if (rk != null)
                {
                    try
                    {
                        // Only exactly 1 enables trace; any other value leaves trace off.
                        if ((int)rk.GetValue(EnableTraceValueName, 0) == 1)
                        {
                            traceEnabled = true;
                        }
                        else
                        {
                            traceEnabled = false;
                        }
                    }
                    catch
                    {
                        // set to default
                        traceEnabled = false;
                    }
                    finally
                    {
                        rk.Close();
                    }
                }
            }
            catch
            {
                // set to default
                traceEnabled = false;
            }
            return traceEnabled;
        }

        /// <summary>
        /// Gets the name of the logging component corresponding to
        /// the ComponentType instance passed to the LogRegistry constructor.
        /// </summary>
        /// <returns>The name of the logging component as a string.</returns>
        private string GetComponentName()
        {
            return component.ToString();
        }

        /// <summary>
        /// Creates a log file name based on the name of the
        /// logging component instance.
        /// </summary>
        /// <returns>The log file name, as a string.</returns>
        private string GenerateLogFileName()
        {
            return GetComponentName() + ".log";
        }

        #endregion

        #region Logging Settings Change Monitoring

        /// <summary>
        /// Occurs whenever the monitored logging settings are changed.
        /// </summary>
        internal event RegistryChange regChange;

        /// <summary>
        /// This runs on whatever thread the monitor raises RegChanged on, so the fields may be
        /// replaced while another thread reads the properties.
        /// </summary>
        private void OnRegChanged( object sender, EventArgs e )
        {
            LoadSettings();
            if ( regChange != null )
            {
                regChange();
            }
        }

        private void StartRegistryMonitor()
        {
            if ( monitor == null )
            {
                return;
            }
            // OnRegChanged reloads every setting and then raises regChange, so subscribers of
            // regChange always read the freshly loaded values.
            monitor.RegChanged += new EventHandler( OnRegChanged );
            monitor.Start();
        }

        private void StopRegistryMonitor()
        {
            if ( monitor == null )
            {
                return;
            }
            // Removing a new delegate built from the same method on this instance detaches the
            // handler added in StartRegistryMonitor; the monitor itself is not stopped here, since
            // it was passed in by the caller.
            monitor.RegChanged -= new EventHandler( OnRegChanged );
        }
        #endregion

        #region Private Members

        private string RegistrySubName
        {
            get
            {
                // When a monitor exists, its subkey name wins over the built-in base key, so reads
                // follow the same key that is being watched.
                if ( monitor != null )
                {
                    return monitor.GetRegistrySubName();
                }
                return LogRegistry.BaseRegistryKey;
            }
        }

        private string GetTargetRegistryName()
        {
            // ProfileConverter has no subkey of its own and reads the SCPClient settings, so both
            // components share one set of logging settings.
            if ( component == ComponentType.ProfileConverter )
            {
                return RegistrySubName + "\\" + ComponentType.SCPClient.ToString();
            }
            return RegistrySubName + "\\" + GetComponentName();
        }

        private string GetDefaultOutputPath()
        {
            return "DORVETRO\\Log";
        }
        #endregion

        #region Private Members

        // If on any registry access the returned sub key is null or the fetching value
        // invalid, fall back into the banal but usable default specified by these members.
        private ComponentType component;
        /// <summary>
        /// Defaults before the first load: empty path, logging off, Info level, minimal locking,
        /// trace off.
        /// </summary>
        private string outputFile = "";
        private bool loggingEnabled;
        private LevelType level = LevelType.LevelInfo;
        private LockingModelType lockingModel;
        private bool traceEnabled;
        private RegistryMonitor monitor;

        internal const string BaseRegistryKey = @"Software\Minoza\DSSPlayerPro\Logging";
        private const string OutputPahtValueName = "OutputPath";
        private const string EnableLoggingValueName = "EnableLogging";
        private const string LevleValueName = "Level";
        private const string EnableTraceValueName = "EnableTrace";
        private const string LockingModelValueName = "LockingModel";
        
        #endregion
    }

}
