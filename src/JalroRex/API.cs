using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace JalroRex
{

	public class API
	{
		const uint GENERIC_READ			= 0x80000000;
		const uint GENERIC_WRITE		= 0x40000000;
		const uint CREATE_NEW			= 0x00000001;
		const uint CREATE_ALWAYS		= 0x00000002;
		const uint OPEN_EXISTING		= 0x00000003;
		const uint OPEN_ALWAYS			= 0x00000004;
		const uint TRUNCATE_EXISTING	= 0x00000005;
		const uint FILE_SHARE_READ			= 0x00000001;
		const uint FILE_SHARE_WRITE			= 0x00000002;
		const int INVALID_HANDLE_VALUE = -1;

		[System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint="CreateFileW", SetLastError=true )]
		static extern int CreateFile(
			string lpFileName,
			uint dwDesiredAccess,
			// share mode
			uint dwShareMode,
			// Null
			uint lpSecurityAttributes,
			// how to create
			uint dwCreationDisposition,
			// file attributes
			uint dwFlagsAndAttributes,
			// handle to template file
			uint hTemplateFile
			);

		[System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint="CloseHandle", SetLastError=true )]
		static extern bool CloseHandle(
			int Handle);

		[System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint="SetFileTime", SetLastError=true )]
		static extern bool SetFileTime(
			int hFile, ref long lpCreation, ref long lpLastAccess, ref long lpLastWrite);

		[System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint="GetFileTime", SetLastError=true )]
		static extern bool GetFileTime(
			int hFile, ref long lpCreation, ref long lpLastAccess, ref long lpLastWrite);

		public class FileTime
		{
			long f1;
			long f2;
			long f3;

			bool loadedok;
			public FileTime(string SourceFilename)
			{
				loadedok = false;
				// On a PC nothing is read, so the instance Set returns true without changing the
				// file.
				if(RunningPC())
					return;
				// Share mode 0 opens exclusively, so this fails if another handle has the file
				// open, and the copy then carries no timestamps.
				int handle = API.CreateFile(SourceFilename, GENERIC_READ, 0, 0, OPEN_EXISTING, 0, 0);
				if(handle != INVALID_HANDLE_VALUE)
				{
					if(API.GetFileTime(handle, ref f1, ref f2, ref f3))
					{
						loadedok = true;
					}
				}
				CloseHandle(handle);
			}
			// Set in the destination a new datetime in all three
			public static bool Set(string DestFilename, DateTime dt)
			{
				if(RunningPC())
					return true;
				long l1, l2, l3;
				int handle = API.CreateFile(DestFilename, GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);
				if(handle != INVALID_HANDLE_VALUE)
				{
					// ToFileTime treats dt as local time and returns UTC file time; creation,
					// access and write times all get this value.
					l1 = dt.ToFileTime();
					l2 = l1;
					l3 = l1;
					API.SetFileTime(handle, ref l1, ref l2, ref l3);
				}
				CloseHandle(handle);

				return (handle != INVALID_HANDLE_VALUE);
			}
				
			// Set in the destination the datetime from the source
			public bool Set(string DestFilename)
			{
				if(RunningPC())
					return true;
				if(!loadedok)
					return false;
				int handle = API.CreateFile(DestFilename, GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);
				if(handle != INVALID_HANDLE_VALUE)
				{
					API.SetFileTime(handle, ref f1, ref f2, ref f3);
				}
				CloseHandle(handle);

				return (handle != INVALID_HANDLE_VALUE);
			}
		}

		// File Copy
		public static bool File_Copy(string source, string dest, bool Append)
		{
			int count;
			FileMode FM;
			// The source times are read before the source stream opens, so the exclusive open here
			// does not collide with it.
			FileTime FT = new FileTime(source);
			byte[] data = new byte[65000];
			try
			{
				// Perform the file copy
				using(System.IO.BinaryReader src = new System.IO.BinaryReader(System.IO.File.OpenRead(source)))
				{
					// Append creates the file if it is missing; Create truncates an existing one.
					FM = FileMode.Append;
					if(!Append)
						FM = FileMode.Create;
					using(System.IO.BinaryWriter dst = new System.IO.BinaryWriter(System.IO.File.Open(dest, FM)))
					{
						while((count=src.Read(data, 0, 65000)) > 0)
						{
							dst.Write(data, 0, count);
						}
						dst.Close();

						// Timestamps are applied only after the writer has closed, because the
						// handle is opened with share mode 0 and further writes would change the
						// last-write time. A failed timestamp does not make the copy return false.
						FT.Set(dest);
					}
					src.Close();

					return true;
				}
			}
			catch
			{
				return false;
			}
		}

		// Get File Size
		public static long File_Size(string source)
		{
			try
			{
				FileInfo FI = new FileInfo(source);

				return FI.Length;
			}
			catch
			{
				// A missing file and an empty file both give 0.
				return 0;
			}
		}

		/// <summary>
		/// Return a string filled with a character. i.e. Filler(5, '*')="*****"
		/// </summary>
		/// <param name="len">Length of the string</param>
		/// <param name="fchar">Character to fill string with</param>
		/// <returns>string filled with the character</returns>
		public static string Filler(int len, char fchar)
		{
			// A negative len throws ArgumentOutOfRangeException.
			return "".PadLeft(len, fchar);
		}
		/// <summary>
		/// Fill a string with a character. Fillout("1234", 10, '*') will return
		/// "******1234"
		/// </summary>
		/// <param name="str">String to fill all the way to the left</param>
		/// <param name="len">Length of string to return</param>
		/// <param name="fchar">Character to fill string with</param>
		/// <returns>Right-Adjusted string</returns>
		public static string Fillout(string str, int len, char fchar)
		{
			return str.PadLeft(len, fchar);
		}

		/// <summary>
		/// Directory where executable loaded from
		/// </summary>
		/// <returns>string containg load path</returns>
		public static string GetLoadPath()
		{
			Module[] modules;
			// The first module belongs to the assembly holding this code, so the path is that
			// assembly's folder.
			modules = Assembly.GetExecutingAssembly().GetModules();
			string name = modules[0].FullyQualifiedName;

			return Path.GetDirectoryName(name);
		}

		/// <summary>
		/// Directory where executable loaded from - with slash
		/// </summary>
		/// <returns>string containg load path with ending slash</returns>
		public static string GetLoadPathWithSlash()
		{
			Module[] modules;
			modules = Assembly.GetExecutingAssembly().GetModules();
			string name = modules[0].FullyQualifiedName;
			
			return CheckBackSlash(Path.GetDirectoryName(name));
		}
		/// <summary>
		/// Beeper
		/// </summary>
		public static void Beep()
		{
			MessageBeep(0);
		}
		public static int HiWord(int number)
		{
			// With the high bit set, the arithmetic shift keeps the sign: 0x80010000 gives -32767,
			// while 0x00010000 gives 1.
			if((number & 0x80000000) != 0x80000000)      // if the hi bit is off
				return (number>>16) & 0xFFFF;
			return (number >> 16);
		}
		public static int LoWord(int number)
		{
			return (number & 0xFFFF);
		}
		public static int MakeLong(int LoWord,int HiWord)
		{
			// Only the low word is masked: LoWord -1 with HiWord 1 gives 0x0001FFFF = 131071.
			return (HiWord<<16) | (LoWord & 0xffff);
		}
		public static IntPtr MakeLParam(int LoWord,int HiWord)
		{		
			return (IntPtr)((HiWord<<16) | (LoWord & 0xffff));
		}
		/// <summary>
		/// Different MessageBeep functions for CE and PC
		/// </summary>
		public static void MessageBeep(uint nBeep)
		{
			// Failures are swallowed so that a missing beep never stops the caller.
			try
			{
				if(RunningPC())
				{
					WinMessageBeep(nBeep);
				}
				else
				{
					CEMessageBeep(nBeep);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		///  This function guarantees that there is exactly 
		///  one backslash character at the end of the path
		/// </summary>
		/// <param name="FPath">Input path / or c:\\ or c:\\mydir\\</param>
		/// <returns>Returns path ending with backslash</returns>
		public static string CheckBackSlash(string FPath)
		{
			// An empty path is returned unchanged, with no backslash added.
			if (FPath.Length > 0)
			{
				if(FPath[FPath.Length - 1] != '\\')
				{
					FPath += "\\";
				}
			}
			return FPath;
		}

		// Change extension of file or directory
		public static string NewFileExt(string FPath, string Ext)
		{
			if(Ext == "")
			{
				FPath = Path.ChangeExtension(FPath, null);
				return FPath;
			}

			// NewFileExt("a\\b.txt", "dat") gives "a\\b.dat"; an empty Ext removes the extension.
			if(Ext[0] != '.')
				Ext = "." + Ext;

			FPath = Path.ChangeExtension(FPath, Ext);
			
			return FPath;
		}
		/// <summary>
		/// Native UNICODE to ZEROTERMINATED characters
		/// </summary>
		public static byte[] UniToZChar(string str)
		{
			// Encoding.Default is the ANSI code page, so characters outside it do not survive the
			// round trip.
			byte[] bytes = Encoding.Default.GetBytes(str);
			byte[] result = new byte[bytes.Length + 1];
			int k;
			for(k=0; k<bytes.Length; k++)
				result[k] = bytes[k];
			result[bytes.Length] = 0;
			return result;
		}
		/// <summary>
		/// Translate zero terminated to Unicode
		/// </summary>
		public static string ZCharToUni(byte[] zstr)
		{
			// The last byte is always dropped as the terminator, so the array must hold at least
			// one byte.
			char[] u = Encoding.Default.GetChars(zstr, 0, zstr.Length-1);
			return new String(u);
		}
		/// <summary>
		/// A MaxLen of zero or less means no limit; the buffer grows to fit longer text. For
		/// example, MaxLen 3 on "ABCDE" gives "ABC".
		/// </summary>
		public static unsafe string ZCharToUni(byte* bzstr, int MaxLen)
		{
			byte[] c = new byte[1024];
			int k = 0;
			bool DoMaxLen = (MaxLen > 0);
			while(*bzstr != 0)
			{
				if(k == c.Length - 1)
					Array.Resize(ref c, c.Length * 2);
				c[k] = *bzstr;
				k++;
				bzstr++;
				if(DoMaxLen)
				{
					MaxLen--;
					if(MaxLen == 0)
						break;
				}
			}
			c[k] = 0;
			char[] u = Encoding.Default.GetChars(c, 0, k);
			return new String(u);
		}
		/// <summary>
		/// Zero terminated - native UNICODE
		/// </summary>
		public static string ZeroTerminated(string str)
		{
			return str + ((char)0).ToString();
		}
		/// <summary>
		/// Running the PC, rather than the CE device.
		/// </summary>
		/// <returns>True if running a PC</returns>
		public static bool RunningPC()
		{
			// Any platform other than CE counts as a PC.
			return (Environment.OSVersion.Platform != PlatformID.WinCE);
		}

		public class SystemTime
		{
			[System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint="SetSystemTime")]
			static extern uint SetSystemTime(ref SYSTEMTIME lpSystemTime);
			[System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint="SetLocalTime")]
			static extern uint SetLocalTime(ref SYSTEMTIME lpSystemTime);

			[System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint="GetSystemTime")]
			static extern void GetSystemTime(ref SYSTEMTIME lpSystemTime);
			[System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint="GetLocalTime")]
			static extern void GetLocalTime(ref SYSTEMTIME lpSystemTime);
	
			public SystemTime()
			{
			}
			public static void SetDateAndTime(int Year, int Month, int Day, int Hour, int Min, int Sec)
			{
				if(RunningPC())
					return;
				SYSTEMTIME t = new SYSTEMTIME();
				t.wYear = (ushort)Year;
				t.wMonth = (ushort)Month;
				t.wDay = (ushort)Day;
				t.wHour = (ushort)Hour;
				t.wMinute = (ushort)Min;
				t.wSecond = (ushort)Sec;
				t.wMilliseconds = 0;
				// Both calls take the same values, and SetLocalTime runs last, so the local clock
				// ends up at the given time. The casts to ushort do not check range.
				SetSystemTime(ref t);
				SetLocalTime(ref t);
			}

			/// <summary>
			/// Field order and the eight 16-bit fields must match the native SYSTEMTIME layout.
			/// </summary>
			private struct SYSTEMTIME
			{
				public ushort wYear;
				public ushort wMonth;
				public ushort wDayOfWeek;
				public ushort wDay;
				public ushort wHour;
				public ushort wMinute;
				public ushort wSecond;
				public ushort wMilliseconds;
			}
		}


		// CE API Imports
		[DllImport("coredll.dll", EntryPoint="MessageBeep")]
		private static extern int CEMessageBeep(uint nBeep);
		// Desktop API Imports
		[DllImport("user32.dll", EntryPoint="MessageBeep")]
		private static extern int WinMessageBeep(uint nBeep);

	}
}
