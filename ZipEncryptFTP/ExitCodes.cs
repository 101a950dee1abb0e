/*
 * Defines integer process exit codes: zero means normal completion, and each nonzero value names a
 * kind of failure.
 */
namespace ZipEncryptFTP
{
	internal enum ExitCodes : int
    {
        Normal = 0,
        ArgError = 1,
        DirectoryNotFound = 2,
        ZipFailed = 3,
        EncryptFailed = 4,
        FTPFailed = 5,
        DecryptFailed = 6,
        InfileError = 7,
        DPAPIError = 8
    }
}
