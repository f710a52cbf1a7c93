/*
 * Checks the JalroRex helpers: file copy, size and time, padding, program paths, word packing,
 * zero-terminated byte strings, the bell, the clock guard, and the XMLINI settings file, including
 * each one's fallback on bad input. Parallel runs are turned off for the whole assembly, because
 * both test classes share Settings.xml and the Imager's static one-holder slot.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using JalroRex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScanDemo.Tests
{
	public class JalroRexTests
	{
		[Fact]
		public void FileCopyCreatesThenAppends()
		{
			string source = Path.GetTempFileName(), dest = source + ".copy";
			File.WriteAllText(source, "abc");
			Assert.True(API.File_Copy(source, dest, false));
			// A true append flag adds to the existing file, so the size becomes 6; the false flag
			// below replaces it, bringing it back to 3.
			Assert.True(API.File_Copy(source, dest, true));
			Assert.Equal("abcabc", File.ReadAllText(dest));
			Assert.Equal(6, API.File_Size(dest));
			Assert.True(API.FileTime.Set(dest, DateTime.Now));
			Assert.True(new API.FileTime(source).Set(dest));
			Assert.True(API.File_Copy(source, dest, false));
			Assert.Equal(3, API.File_Size(dest));
		}

		[Fact]
		public void FillerAndFilloutPad()
		{
			Assert.Equal("*****", API.Filler(5, '*'));
			Assert.Equal("******1234", API.Fillout("1234", 10, '*'));
		}

		[Fact]
		public void LoadPathIsTheProgramFolder()
		{
			string folder = Path.GetDirectoryName(typeof(API).Assembly.Location);
			Assert.Equal(folder, API.GetLoadPath());
			Assert.Equal(folder + "\\", API.GetLoadPathWithSlash());
			Assert.Equal("c:\\dir\\", API.CheckBackSlash("c:\\dir\\"));
		}

		[Fact]
		public void WordsSplitAndJoin()
		{
			Assert.Equal(0x1234, API.HiWord(0x12345678));
			Assert.Equal(0x5678, API.LoWord(0x12345678));
			// -1 is taken as low word 0xFFFF and 1 as high word, giving 0x1FFFF = 131071.
			Assert.Equal(131071, API.MakeLong(-1, 1));
			Assert.Equal((IntPtr)0x00020003, API.MakeLParam(3, 2));
		}

		[Fact]
		public void NewFileExtChangesTheExtension()
		{
			Assert.Equal("a\\b.dat", API.NewFileExt("a\\b.txt", "dat"));
			Assert.Equal("a\\b.dat", API.NewFileExt("a\\b.txt", ".dat"));
		}

		[Fact]
		public unsafe void ZeroTerminatedStringsRoundTrip()
		{
			byte[] z = API.UniToZChar("ABCDE");
			Assert.Equal(new byte[] { 65, 66, 67, 68, 69, 0 }, z);
			Assert.Equal("ABCDE", API.ZCharToUni(z));
			fixed(byte* p = z)
			{
				// A length of 0 reads up to the terminator; a length of 3 stops after three bytes.
				Assert.Equal("ABCDE", API.ZCharToUni(p, 0));
			}
			Assert.Equal("AB\0", API.ZeroTerminated("AB"));
		}

		[DllImport("libc")]
		static extern int dup(int fd);
		[DllImport("libc")]
		static extern int dup2(int fd, int fd2);

		[Fact]
		public void BeepWritesBellThroughUser32()
		{
			string file = Path.GetTempFileName();
			// Standard output is saved with dup and pointed at the temp file with dup2, so the
			// bell Beep writes lands there; it is then restored.
			int saved = dup(1);
			using(FileStream output = File.OpenWrite(file))
			{
				dup2((int)output.SafeFileHandle.DangerousGetHandle(), 1);
				API.Beep();
				dup2(saved, 1);
			}
			Assert.Equal("\a", File.ReadAllText(file));
		}

		[Fact]
		public void SetDateAndTimeLeavesThePcClock()
		{
			Assert.True(API.RunningPC());
			// On a PC this call must leave the system clock alone.
			API.SystemTime.SetDateAndTime(2001, 2, 3, 4, 5, 6);
			Assert.NotEqual(2001, DateTime.Now.Year);
		}

		[Fact]
		public void XmlIniKeepsEachType()
		{
			XMLINI.WriteInteger("Number", 42);
			// A second write replaces the element rather than adding one, so 43 is read back.
			XMLINI.WriteInteger("Number", 43);
			XMLINI.WriteBOOL("Flag", true);
			XMLINI.WriteString("Text", "Scan Demo");
			Assert.Equal(43, XMLINI.ReadInteger("Number", 0));
			Assert.True(XMLINI.ReadBOOL("Flag", false));
			Assert.Equal("Scan Demo", XMLINI.ReadString("Text", ""));
		}

		[Fact]
		public void ErrorPathsGiveTheirDefaults()
		{
			string missing = Path.Combine(Path.GetTempPath(), "missing.file");
			Assert.False(API.File_Copy(missing, missing + ".copy", false));
			Assert.Equal(0, API.File_Size(missing));
			// High word 0x8001 taken as a signed 16-bit value is -32767.
			Assert.Equal(-32767, API.HiWord(unchecked((int)0x80010000)));
			Assert.Equal("a\\b", API.NewFileExt("a\\b.txt", ""));
			Assert.Equal("", API.CheckBackSlash(""));
			unsafe
			{
				fixed(byte* p = API.UniToZChar("ABCDE"))
				{
					Assert.Equal("ABC", API.ZCharToUni(p, 3));
				}
			}
			XMLINI.WriteInteger("Number", 1);
			Assert.Equal(7, XMLINI.ReadInteger("NoSuchKey", 7));
			// Once the file is gone, every read falls back to its default.
			File.Delete(Path.Combine(API.GetLoadPath(), "Settings.xml"));
			Assert.Equal("none", XMLINI.ReadString("Text", "none"));
			Assert.False(XMLINI.ReadBOOL("Flag", false));
		}
	}
}
