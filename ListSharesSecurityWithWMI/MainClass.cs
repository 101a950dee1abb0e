using System;
using System.Management;

namespace ListSharesSecurityWithWMI
{
	class MainClass
	{
		
		[STAThread]
		static void Main(string[] args)
		{
			// "." names the local machine, so with no argument the scope becomes \\.\root\cimv2.
			string machinename = ".";
			switch (args.Length)
			{
				case 0:
					break;
				case 1:
					machinename = args[0];
					break;
				// Two or more arguments are rejected rather than silently using the first.
				default:
					Console.WriteLine("Usage: ListSharesSecurityWithWMI [machine]");
					return;
			}

			//Connect to the remote machine. 
			ConnectionOptions options = new ConnectionOptions();
			// Impersonate lets the remote WMI service act with the caller's own credentials, and
			// EnablePrivileges turns on any privileges the caller holds; reading share security
			// can fail without them.
			options.Impersonation = System.Management.ImpersonationLevel.Impersonate;
			options.EnablePrivileges = true;
			ManagementScope mgmtScope = new ManagementScope(@"\\" + machinename + @"\root\cimv2", options);
			try {
				mgmtScope.Connect();					
			} catch (System.Runtime.InteropServices.COMException ex) {
				Console.WriteLine("Error: Check if machine {0} exists and replies to WMI requests.", machinename);
				Console.WriteLine("Exception: {0}", ex.Message);
				return;
			} catch (System.UnauthorizedAccessException ex) {
				Console.WriteLine("Error: you don't have access rights to WMI on machine {0}.", machinename);
				Console.WriteLine("Exception: {0}", ex.Message);
				return;
			} catch (Exception ex) {
				Console.WriteLine(ex.Message);
				return;
			}
				
			
			//Create Object Query. 
			ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_Share");
			
			//Create Object Searcher
			ManagementObjectSearcher MOS = new ManagementObjectSearcher(mgmtScope,objQuery);
			
			//Get the Object Collection
			ManagementObjectCollection MOC = MOS.Get();

			// for each share found
			foreach (ManagementObject mo in MOC) {
				// display share name
				Console.WriteLine ("Share = \\\\" + machinename + "\\" + mo["Name"]);

				// escape the share name for use inside a WQL string literal
				string escapedName = Convert.ToString(mo["Name"]).Replace("\\", "\\\\").Replace("'", "\\'");

				//Create Object Query based on the share name. 
				ObjectQuery securityquery = new ObjectQuery("SELECT * FROM Win32_LogicalShareSecuritySetting where Name = '" + escapedName + "'");
			
				//Create Object Searcher
				ManagementObjectSearcher securitysearcher = new ManagementObjectSearcher(mgmtScope, securityquery);
			
				//Get the Object Collection
				ManagementObjectCollection securityMOC = securitysearcher.Get();
				
				// for each security settings found
				foreach (ManagementObject usecuritysettings in securityMOC) {
					// Call GetSecurityDescriptor method
					ManagementBaseObject mbo = usecuritysettings.InvokeMethod("GetSecurityDescriptor", null, null);
					// check if ReturnValue ok
					if (int.Parse(mbo["ReturnValue"].ToString()) == 0) {
						// extract Descriptor object
						ManagementBaseObject descriptor = (ManagementBaseObject)mbo["Descriptor"];
						// extract DACL
						ManagementBaseObject[] dacl = (ManagementBaseObject[])descriptor["DACL"];
						// a null DACL grants everyone full access
						if (dacl == null)
							Console.WriteLine (" No DACL: Everyone has full access");
						// for each ACE
						else foreach (ManagementBaseObject ace in dacl) {
							// extract Trustee
							ManagementBaseObject trustee = (ManagementBaseObject)ace["Trustee"];
							// display results
							Console.WriteLine (" AceType = {0}, AceFlags = {1}, AccessMask = {2}, Trustee Name = {3}", 
							                   ACEConvert.ACETypeToString((uint)ace["AceType"]),
						                       ace["AceFlags"],
							                   ACEConvert.AccessMaskToString((uint)ace["AccessMask"]),
							                   trustee["Name"]);						
						}						
						
					}					
				}				
			}			
		}
	}

	class ACEConvert
	{
		/// <summary>
		/// Returns a label for the standard share permission levels; for example, 0x1200a9 maps to
		/// "Read".
		/// </summary>
		public static string AccessMaskToString(uint access)
		{
			switch (access)
			{
				// Only these three exact masks get a label; any mask with one extra or one missing
				// bit falls to the default and is shown in hex.
				case 0x1200a9: 
					return "Read";
				case 0x1301bf: 
					return "Change";
				case 0x1f01ff: 
					return "Full Control";
				default: 
					return String.Format("Unexpected Access Mask: 0x{0:X}",access);
			}
		}
		
		public static string ACETypeToString(uint acetype) {
			switch(acetype) {
				// A DACL ACE type of 0 means access allowed and 1 means access denied; audit and
				// object-specific types land in the default.
				case 0:
					return "Allow";
				case 1:
					return "Deny";
				default:
					return String.Format("Unexpected ACE Type: 0x{0:X}",acetype);
			}
		}
	}
}
