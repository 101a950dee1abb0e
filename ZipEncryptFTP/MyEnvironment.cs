/*
 * Holds one static MyEventLog field, mel, shared program-wide through the type rather than through
 * instances.
 */
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Security.Principal;

namespace ZipEncryptFTP
{
public struct MyEnvironment
{
	public static MyEventLog mel;	
}

}
