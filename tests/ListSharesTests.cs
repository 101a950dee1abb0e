/*
 * Runs ListSharesSecurityWithWMI on a data file written for each call and passed through WMI_DATA,
 * and compares the console output. Machine "." covers a null DACL, allow and deny ACEs, an unknown
 * access mask and a name with a quote and backslash; "other" and "locked" serve the error paths.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class ListSharesTests
    {
        static string List(string arguments)
        {
            string data = Path.GetTempFileName();
            // Tab-separated records; each ace gives type, flags and access mask in hex, then the
            // trustee, and belongs to the share above it.
            File.WriteAllText(data, "machine\t.\nshare\tOpen\tnulldacl\nshare\tPublic\nace\t0\t3\t1200a9\tEveryone\nace\t1\t0\t1f01ff\tOFFICE\\Guest\n" +
                "share\tBob's \\data\nace\t0\t0\t1301bf\tOFFICE\\Bob\nace\t0\t0\t120089\tOFFICE\\Auditor\n" +
                "machine\tother\nshare\tElsewhere\nmachine\tlocked\trefuse\n");
            string output;
            Run.Program("ListSharesSecurityWithWMI.exe", arguments, out output, "WMI_DATA", data);
            File.Delete(data);
            // CR is removed so the expected strings hold with either line ending.
            return output.Replace("\r", "");
        }

        [Fact]
        public void ListsEverySharesAces()
        {
            Assert.Equal("Share = \\\\.\\Open\n" +
                " No DACL: Everyone has full access\n" +
                "Share = \\\\.\\Public\n" +
                " AceType = Allow, AceFlags = 3, AccessMask = Read, Trustee Name = Everyone\n" +
                " AceType = Deny, AceFlags = 0, AccessMask = Full Control, Trustee Name = OFFICE\\Guest\n" +
                "Share = \\\\.\\Bob's \\data\n" +
                " AceType = Allow, AceFlags = 0, AccessMask = Change, Trustee Name = OFFICE\\Bob\n" +
                " AceType = Allow, AceFlags = 0, AccessMask = Unexpected Access Mask: 0x120089, Trustee Name = OFFICE\\Auditor\n",
                List(""));
        }

        [Fact]
        public void ErrorPaths()
        {
            // Two arguments are more than the optional single machine name, so only the usage line
            // is printed.
            Assert.Equal("Usage: ListSharesSecurityWithWMI [machine]\n", List("a b"));
            // "nowhere" is absent from the data, so Connect fails; "locked" is listed with refuse.
            Assert.StartsWith("Error: Check if machine nowhere exists and replies to WMI requests.\nException: ", List("nowhere"));
            Assert.StartsWith("Error: you don't have access rights to WMI on machine locked.\nException: ", List("locked"));
        }
    }
}
