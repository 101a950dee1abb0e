/*
 * Implements a command-line tool with three modes, chosen by argument count and a leading flag. It
 * can store a password protected with DPAPI for the current user, decrypt a file this tool
 * encrypted, or zip a directory, encrypt the zip with an AES key derived from a passphrase and
 * upload it over FTP. Each mode is a chain of Step calls, and a later step runs only while the
 * result is still Normal. Fail prints its message and writes it to the event log held in
 * MyEnvironment.mel, so Main sets that log before any step runs. Encrypt writes a header of salt,
 * check value and IV ahead of the ciphertext, and Decrypt must read it back in the same order.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace ZipEncryptFTP
{
class ZipEncryptFTP
{
	static int Main(string[] args)
	{
		// Must come first, because Fail writes through this log, and every failing step and the
		// usage path call Fail.
		MyEnvironment.mel = new MyEventLog();
		ExitCodes result;
		string done;
		// The flags are matched together with exact counts, -p with three arguments and -d with
		// four, and any five arguments mean upload, so a five-argument line starting with -p still
		// uploads, with "-p" as the directory.
		if (args.Length == 3 && args[0] == "-p")
		{
			// The password is UTF-8 encoded and protected in CurrentUser scope with no extra
			// entropy, and only the protected bytes are written, so ZipEncryptUpload must run as
			// the same user to unprotect them.
			result = Step(ExitCodes.DPAPIError, "protect the password into " + args[2], () =>
				File.WriteAllBytes(args[2], ProtectedData.Protect(Encoding.UTF8.GetBytes(args[1]), null, DataProtectionScope.CurrentUser)));
			done = "Password protected into " + args[2];
		}
		else if (args.Length == 4 && args[0] == "-d")
		{
			result = DecryptFile(args[1], args[2], args[3]);
			done = "Decrypted " + args[1] + " into " + args[3];
		}
		else if (args.Length == 5)
		{
			result = ZipEncryptUpload(args[0], args[1], args[2], args[3], args[4]);
			done = "Uploaded " + args[0] + " to " + args[2];
		}
		else
		{
			Console.WriteLine("Usage: ZipEncryptFTP <directory> <keyfile> <ftp-url> <user> <passwordfile>");
			Console.WriteLine("       ZipEncryptFTP -p <password> <passwordfile>");
			Console.WriteLine("       ZipEncryptFTP -d <infile> <keyfile> <outfile>");
			return (int)Fail(ExitCodes.ArgError, "Wrong arguments");
		}
		// Only success is reported here, because each failure was already printed and logged by
		// Fail inside Step.
		if (result == ExitCodes.Normal)
		{
			Console.WriteLine(done);
			MyEnvironment.mel.Information(done);
		}
		return (int)result;
	}

	/// <summary>
	/// Shows and logs the error; returns its exit code.
	/// </summary>
	static ExitCodes Fail(ExitCodes code, string message)
	{
		Console.WriteLine(message);
		MyEnvironment.mel.Error(message);
		return code;
	}

	/// <summary>
	/// Runs one step; an exception in it fails with the step's exit code.
	/// </summary>
	static ExitCodes Step(ExitCodes failure, string what, Action action)
	{
		// Any exception becomes the given exit code, and only its message is kept, e.g. "Cannot
		// read key.txt: " followed by the message of the exception that File.ReadAllText threw.
		try
		{
			action();
			return ExitCodes.Normal;
		}
		catch (Exception ex)
		{
			return Fail(failure, string.Format("Cannot {0}: {1}", what, ex.Message));
		}
	}

	static ExitCodes ZipEncryptUpload(string directory, string keyFile, string url, string user, string passwordFile)
	{
		// Checked before any step, so a missing directory gets DirectoryNotFound rather than
		// ZipFailed.
		if (!Directory.Exists(directory))
			return Fail(ExitCodes.DirectoryNotFound, "Directory not found: " + directory);
		// Random names under the temp folder that don't exist yet, which CreateFromDirectory
		// needs, because it refuses an existing destination; File.Create makes the second one.
		string zip = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		string encrypted = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		// Filled inside step lambdas, and each is read only by a later step, which runs only after
		// the step that fills it succeeded.
		string passphrase = null, password = null;
		byte[] protectedPassword = null;
		try
		{
			// The order is zip, read passphrase, encrypt, read password file, unprotect, upload,
			// so a bad password file is found only after a full zip and encryption.
			ExitCodes result = Step(ExitCodes.ZipFailed, "zip " + directory, () => ZipFile.CreateFromDirectory(directory, zip));
			if (result == ExitCodes.Normal)
				result = Step(ExitCodes.InfileError, "read " + keyFile, () => passphrase = ReadPassphrase(keyFile));
			if (result == ExitCodes.Normal)
				result = Step(ExitCodes.EncryptFailed, "encrypt " + zip, () => Encrypt(zip, encrypted, passphrase));
			if (result == ExitCodes.Normal)
				result = Step(ExitCodes.InfileError, "read " + passwordFile, () => protectedPassword = File.ReadAllBytes(passwordFile));
			if (result == ExitCodes.Normal)
				result = Step(ExitCodes.DPAPIError, "unprotect the password in " + passwordFile, () =>
					password = Encoding.UTF8.GetString(ProtectedData.Unprotect(protectedPassword, null, DataProtectionScope.CurrentUser)));
			if (result == ExitCodes.Normal)
				result = Step(ExitCodes.FTPFailed, "upload to " + url, () => Upload(encrypted, url, user, password));
			return result;
		}
		finally
		{
			// Runs on every return path, so neither the plain zip nor the encrypted copy stays in
			// the temp folder; deleting a file that was never created does not throw.
			File.Delete(zip);
			File.Delete(encrypted);
		}
	}

	static ExitCodes DecryptFile(string inFile, string keyFile, string outFile)
	{
		string passphrase = null;
		FileStream input = null;
		ExitCodes result = Step(ExitCodes.InfileError, "read " + keyFile, () => passphrase = ReadPassphrase(keyFile));
		if (result == ExitCodes.Normal)
			result = Step(ExitCodes.InfileError, "read " + inFile, () => input = File.OpenRead(inFile));
		if (result == ExitCodes.Normal)
			result = Step(ExitCodes.DecryptFailed, "decrypt " + inFile, () => Decrypt(input, outFile, passphrase));
		// Null when opening failed; otherwise the stream is disposed here whatever Decrypt did.
		if (input != null) input.Dispose();
		return result;
	}

	static string ReadPassphrase(string keyFile)
	{
		// Only trailing CR and LF are cut, so "a long passphrase\n" and "a long passphrase" give
		// the same key, while spaces stay part of it.
		return File.ReadAllText(keyFile).TrimEnd('\r', '\n');
	}

	/// <summary>
	/// AES-256 key from the passphrase, and a check value that tells a wrong passphrase.
	/// </summary>
	static byte[] DeriveKey(string passphrase, byte[] salt, out byte[] check)
	{
		// PBKDF2 with 10000 iterations. The two GetBytes calls continue one output, so the check
		// value is output bytes 33 to 48, distinct from the key, and both Encrypt and Decrypt
		// depend on this call order.
		using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(passphrase, salt, 10000))
		{
			byte[] key = kdf.GetBytes(32);
			check = kdf.GetBytes(16);
			return key;
		}
	}

	/// <summary>
	/// Writes the random salt, the key's check value and the random IV, then the AES-256 (CBC)
	/// encryption of inFile.
	/// </summary>
	static void Encrypt(string inFile, string outFile, string passphrase)
	{
		// A fresh random 16-byte salt per file gives a different key and check value each time,
		// even for the same passphrase.
		byte[] salt = new byte[16], check;
		using (RandomNumberGenerator random = RandomNumberGenerator.Create())
			random.GetBytes(salt);
		// Aes.Create supplies a random IV, which is written unencrypted; mode and padding stay at
		// their defaults, CBC and PKCS7.
		using (Aes aes = Aes.Create())
		using (FileStream output = File.Create(outFile))
		{
			aes.Key = DeriveKey(passphrase, salt, out check);
			output.Write(salt, 0, salt.Length);
			output.Write(check, 0, check.Length);
			output.Write(aes.IV, 0, aes.IV.Length);
			// Disposing the CryptoStream writes the last padded block into output after the copy
			// ends.
			using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
			using (FileStream plain = File.OpenRead(inFile))
				plain.CopyTo(crypto);
		}
	}

	static void Decrypt(Stream input, string outFile, string passphrase)
	{
		byte[] check;
		using (Aes aes = Aes.Create())
		{
			// Reads the header in the order Encrypt wrote it (salt, check, IV), and the check
			// comparison rejects a wrong passphrase before outFile is created.
			aes.Key = DeriveKey(passphrase, ReadBytes(input, 16), out check);
			if (!check.SequenceEqual(ReadBytes(input, 16)))
				throw new CryptographicException("wrong passphrase");
			aes.IV = ReadBytes(input, 16);
			using (CryptoStream crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
			using (FileStream output = File.Create(outFile))
				crypto.CopyTo(output);
		}
	}

	/// <summary>
	/// Any short read throws, e.g. a 40-byte file gives the salt and check value but only 8 of the
	/// 16 IV bytes; Step turns the exception into DecryptFailed.
	/// </summary>
	static byte[] ReadBytes(Stream input, int count)
	{
		byte[] bytes = new byte[count];
		if (input.Read(bytes, 0, count) != count)
			throw new EndOfStreamException("the file is too short");
		return bytes;
	}

	/// <summary>
	/// Stores the file at url, the full target path on the FTP server.
	/// </summary>
	static void Upload(string file, string url, string user, string password)
	{
		FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
		request.Method = WebRequestMethods.Ftp.UploadFile;
		request.Credentials = new NetworkCredential(user, password);
		using (FileStream input = File.OpenRead(file))
		using (Stream ftp = request.GetRequestStream())
			input.CopyTo(ftp);
		request.GetResponse().Close();
	}
}

}
