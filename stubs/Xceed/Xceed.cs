// Stand-in for Xceed Zip for .NET, written from this program's callers (Backup.cs); SharpZipLib does the zip work (ZipCrypto passwords).
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Xceed.Compression
{
	public enum CompressionMethod { Deflated64 }
}

namespace Xceed.FileSystem
{
	public delegate void ByteProgressionEventHandler(object sender, ByteProgressionEventArgs e);

	public class ByteProgressionInformation
	{
		public int Percent { get; internal set; }
	}

	public class ByteProgressionEventArgs : EventArgs
	{
		public ByteProgressionInformation AllFilesBytes { get; internal set; }
	}

	public class FileSystemEvents
	{
		public event ByteProgressionEventHandler ByteProgression;

		internal long Copy(Stream from, Stream to, long done, long total)
		{
			byte[] buffer = new byte[65536];
			int n;
			while ((n = from.Read(buffer, 0, buffer.Length)) > 0)
			{
				to.Write(buffer, 0, n);
				done += n;
				if (ByteProgression != null)
					ByteProgression(this, new ByteProgressionEventArgs { AllFilesBytes = new ByteProgressionInformation { Percent = (int)(done * 100 / total) } });
			}
			return done;
		}
	}

	public abstract class AbstractFile
	{
		internal string FullName;

		public bool Exists
		{
			get { return File.Exists(FullName); }
		}

		public void Create()
		{
			File.Create(FullName).Close();
		}
	}

	public class DiskFile : AbstractFile
	{
		public DiskFile(string fullName)
		{
			FullName = fullName;
		}
	}

	// Only the two copies the callers make exist: a DiskFolder's files into a ZipArchive, and a ZipArchive into a DiskFolder.
	// Subfolders and filters are not handled (the callers copy "*", not recursively).
	public abstract class AbstractFolder
	{
		public void CopyFilesTo(FileSystemEvents events, object userData, AbstractFolder destinationFolder, bool recursive, bool replaceExistingFiles, params object[] filters)
		{
			CopyTo(events, destinationFolder, replaceExistingFiles);
		}

		internal abstract void CopyTo(FileSystemEvents events, AbstractFolder destination, bool replace);
	}

	public class DiskFolder : AbstractFolder
	{
		internal string FullName;

		// Mono's MONO_IOMAP maps backslashes for file opens only, not for Directory.GetFiles.
		public DiskFolder(string fullName)
		{
			FullName = fullName.Replace('\\', Path.DirectorySeparatorChar);
		}

		internal override void CopyTo(FileSystemEvents events, AbstractFolder destination, bool replace)
		{
			((Xceed.Zip.ZipArchive)destination).Write(events, Directory.GetFiles(FullName));
		}
	}
}

namespace Xceed.Zip
{
	using Xceed.Compression;
	using Xceed.FileSystem;

	public static class Licenser
	{
		/// <summary>
		/// Only stored: nothing in this stub reads the key, while Xceed Zip checks its licence key
		/// before archives can be used.
		/// </summary>
		public static string LicenseKey { get; set; }
	}

	public class ZipEvents : FileSystemEvents
	{
	}

	// The archive is written anew on each copy into it, with Deflate (SharpZipLib writes no Deflate64).
	public class ZipArchive : AbstractFolder
	{
		private AbstractFile _file;

		public ZipArchive(AbstractFile zipFile)
		{
			_file = zipFile;
		}

		public CompressionMethod DefaultCompressionMethod { get; set; }
		/// <summary>
		/// Kept but never read: Write makes one file and never spans the archive over parts, as
		/// Xceed Zip can when this is set.
		/// </summary>
		public bool AllowSpanning { get; set; }
		public string DefaultEncryptionPassword { get; set; }
		public string DefaultDecryptionPassword { get; set; }

		internal void Write(FileSystemEvents events, string[] files)
		{
			long total = 0, done = 0;
			foreach (string f in files)
				total += new FileInfo(f).Length;
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(_file.FullName)))
			{
				zip.Password = DefaultEncryptionPassword;
				foreach (string f in files)
				{
					zip.PutNextEntry(new ZipEntry(Path.GetFileName(f)) { DateTime = File.GetLastWriteTime(f), Size = new FileInfo(f).Length });
					using (FileStream input = File.OpenRead(f))
						done = events.Copy(input, zip, done, total);
				}
			}
		}

		internal override void CopyTo(FileSystemEvents events, AbstractFolder destination, bool replace)
		{
			string folder = ((DiskFolder)destination).FullName;
			using (ZipFile zip = new ZipFile(_file.FullName))
			{
				zip.Password = DefaultDecryptionPassword;
				long total = 0, done = 0;
				foreach (ZipEntry e in zip)
					total += e.Size;
				foreach (ZipEntry e in zip)
				{
					string target = Path.Combine(folder, e.Name);
					if (!e.IsFile || (!replace && File.Exists(target)))
						continue;
					using (Stream input = zip.GetInputStream(e), output = File.Create(target))
						done = events.Copy(input, output, done, total);
				}
			}
		}
	}
}
