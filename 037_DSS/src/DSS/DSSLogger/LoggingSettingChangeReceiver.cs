/// <summary>
/// Told whether logging is enabled each time the logging settings change.
/// </summary>
public delegate void LoggingSettingChangeReceiver(bool enables);
