using System.Diagnostics;

namespace ZipEncryptFTP
{
/// <summary>
/// Writes information and error entries to the Application event log under the source
/// ZipEncryptFTP, creating the source when it is missing.
/// </summary>
public class MyEventLog
{
	const string source = "ZipEncryptFTP";

	public MyEventLog()
	{
		if (!EventLog.SourceExists(source))
			EventLog.CreateEventSource(source, "Application");
	}

	public void Information(string message)
	{
		EventLog.WriteEntry(source, message, EventLogEntryType.Information);
	}

	public void Error(string message)
	{
		EventLog.WriteEntry(source, message, EventLogEntryType.Error);
	}
}

}
