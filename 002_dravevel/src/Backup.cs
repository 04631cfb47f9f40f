/*
 * Creates and restores zip backups of the client's data folder through the Xceed zip library,
 * showing a progress form while bytes are copied. Each operation also has a parameterless overload
 * that asks for a file in a dialog and passes no password. The static progress form is shared with
 * the byte-progress handler, so it is created before the copy and disposed and cleared in a
 * finally block whether or not the copy succeeds.
 */
using System;
using System.Windows.Forms;

using Xceed.Compression;
using Xceed.FileSystem;
using Xceed.Zip;

namespace dravevel
{
	internal class Backup
	{
		private const string XceedLicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";

		/// <summary>
		/// Non-null only while a backup or restore runs; OnByteProgression writes to it during the
		/// copy.
		/// </summary>
		private static ProgressForm progressForm;
		
		/// <summary>
		/// The private constructor means the class is used only through its static methods.
		/// </summary>
		private Backup(){
		}
		
		public static void CreateBackup(String filename, String password){
				
			progressForm = new ProgressForm();
			progressForm.Text = "Luodaan varmuuskopiota...";
			progressForm.Show();			
			progressForm.ProgressBar.Maximum = 100;
						
			try{
				Licenser.LicenseKey = XceedLicenseKey;

				DiskFile archiveFile = new DiskFile(filename);
				// A missing target file is created before it is wrapped as an archive.
				if (!archiveFile.Exists){
					archiveFile.Create();
				}
			
				ZipArchive zipArchive = new ZipArchive(archiveFile);
				zipArchive.DefaultCompressionMethod = CompressionMethod.Deflated64; 
				zipArchive.AllowSpanning = true;
				// A null or empty password sets no archive password; otherwise the same password
				// is set for both encryption and decryption.
				if (password != null && !password.Equals("")){
					zipArchive.DefaultEncryptionPassword = password;
					zipArchive.DefaultDecryptionPassword = password;
				}
			
				DiskFolder folderToZip = new DiskFolder(Client.GetInstance().DataFolder + "/");
			
				ZipEvents zipevents = new ZipEvents();
				zipevents.ByteProgression += new ByteProgressionEventHandler( OnByteProgression );

				folderToZip.CopyFilesTo(zipevents, "Zipping",zipArchive, false, true, "*");
			}
			finally{
				progressForm.Dispose();
				progressForm = null;
			}
			
		}
		
		public static void CreateBackup(){
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.DefaultExt = "bak";
			dlg.Filter = "(*.bak)|*.bak|(*.*)|*";
			dlg.FilterIndex = 0;
			if (dlg.ShowDialog() == DialogResult.OK){
				// The dialog route always passes null, so backups made this way carry no password.
				CreateBackup(dlg.FileName,null);
			}
		}
				
		public static void RestoreBackup(String filename, String password){
		
			progressForm = new ProgressForm();
			progressForm.Text = "Palautetaan varmuuskopiota...";
			progressForm.ProgressBar.Maximum = 100;
			progressForm.Show();			
			
			try{
				Licenser.LicenseKey = XceedLicenseKey;

				DiskFile archiveFile = new DiskFile(filename);
			
				ZipArchive zipArchive = new ZipArchive(archiveFile);
				if (password != null && !password.Equals("")){
					zipArchive.DefaultEncryptionPassword = password;
					zipArchive.DefaultDecryptionPassword = password;
				}

				DiskFolder dataFolder = new DiskFolder(Client.GetInstance().DataFolder + "/");
			
				FileSystemEvents extractevents = new FileSystemEvents();
				extractevents.ByteProgression += new ByteProgressionEventHandler( OnByteProgression );

				// Every file matching "*" in the archive is written into the live data folder.
				zipArchive.CopyFilesTo(extractevents, "Extracting",dataFolder, false, true, "*");
			}
			finally{
				progressForm.Dispose();
				progressForm = null;
			}
			
		}

		public static void RestoreBackup(){
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.DefaultExt = "csv";
			dlg.Filter = "(*.bak)|*.bak|(*.*)|*";
			dlg.FilterIndex = 0;
			if (dlg.ShowDialog() == DialogResult.OK){
				RestoreBackup(dlg.FileName,null);
			}
		}
		private static void OnByteProgression( Object sender, ByteProgressionEventArgs e ){
			// The percent runs from 0 to the bar Maximum of 100.
			progressForm.ProgressBar.Value = e.AllFilesBytes.Percent;
		}
		
	}
}
