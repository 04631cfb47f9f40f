/*
 * Uploads a freshly created backup to a web service and restores the latest backup from it. Each
 * operation runs on a background thread while a modal progress form blocks the calling thread; the
 * worker's finally block closes that form, which lets ShowDialog return. Both workers build a
 * timestamped temporary file and read credentials and URL from the first settings row. They report
 * connection failures and other errors by message box and delete the temporary file afterwards.
 * The static fields at the end carry the form and the exit flag from the entry points to the
 * workers.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Threading;

namespace dravevel.webservice.backup
{
    public abstract class BackupBroker
    {       
        public BackupBroker()
        {

        }

        /// <summary>
        /// No confirmation prompt, and the application keeps running afterwards.
        /// </summary>
        public static void UploadBackup()
        {
            BackupBroker.UploadBackup(false, false);
        }

        public static void UploadBackup(bool confirm, bool closeApplication)
        {
            // Every call overwrites the static flag, so its initial true only matters if it is
            // read before any call.
            _closeApplication = closeApplication;
            // Declining the prompt skips the upload but still exits when closeApplication was
            // requested.
            if (confirm && 
                MessageBox.Show("Lähetetäänkö varmuuskopiot?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != 
                DialogResult.Yes)
            {
                if (_closeApplication)
                    Application.Exit();
                return;
            }

            // The transfer runs on a background thread while the modal progress dialog blocks the
            // caller. The thread is started once the form field is assigned, so Upload's finally
            // block always finds the form to close.
            Thread worker = new Thread(new ThreadStart(Upload));
            // A background thread does not keep the process alive on its own.
            worker.IsBackground = true;

            _backupTransferForm = new BackupTransferForm();
            _backupTransferForm.Text = "Varmuuskopionti etäpalvelimelle";
            _backupTransferForm.Note = "Siirretään varmuuskopioita etäpalvelimelle. Tämä saattaa kestää useita minuutteja...";
            _backupTransferForm.CurrentThread = worker;
            worker.Start();
            _backupTransferForm.ShowDialog();
            // Exit happens last, after cleanup, so that a shutdown-time backup still removes
            // its temporary file; on this thread, as Mono hangs when the worker calls it.
            if (_closeApplication)
            {
                worker.Join();
                Application.Exit();
            }
        }

        private static void Upload()
        {
            // The file goes to TempFolder\backup\<yyyyMMddHHmmssfff>.bak; the millisecond
            // timestamp separates successive runs.
            string tempFolder = Client.GetInstance().TempFolder + "\\backup";
            FileStream fs = null;
            long length;
            byte[] content;
            string message;
            try
            {
                if (!Directory.Exists(tempFolder))
                    Directory.CreateDirectory(tempFolder);
                // From here on tempFolder holds the file path, which is what the finally block
                // deletes. If an earlier step fails, the delete targets the folder path instead,
                // and its error is swallowed.
                tempFolder += "\\"; 
                tempFolder += DateTime.Now.ToString("yyyyMMddHHmmssfff");
                tempFolder += ".bak";

                Backup.CreateBackup(tempFolder, "BillGo");

                Broker broker = new Broker();
                // Null settings columns become empty strings rather than being read.
                string username = Client.GetInstance().Settings.Settings[0].IsbackupWebServiceUsernameNull()?"":Client.GetInstance().Settings.Settings[0].backupWebServiceUsername;
                string password = Client.GetInstance().Settings.Settings[0].IsbackupWebServicePasswordNull()?"":Client.GetInstance().Settings.Settings[0].backupWebServicePassword;
                string url = Client.GetInstance().Settings.Settings[0].IsbackupWebServiceUrlNull()?"":Client.GetInstance().Settings.Settings[0].backupWebServiceUrl;
                // An empty configured URL falls back to the built-in default _url.
                if (url.Equals(""))
                    broker.Url = _url;
                else
                    broker.Url = url;

                fs = File.Open(tempFolder, FileMode.Open, FileAccess.Read);
                length = fs.Length;
                content = new byte[length];
                fs.Read(content, 0, (int) length);
                message = broker.UploadBackup(username, password, content);
                // Any reply other than the exact string OK is shown to the user as an error text.
                if (!message.Equals("OK"))
                    MessageBox.Show(message, "DraveVel varmuuskopiointi...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (WebException)
            {
                // Network failures get a fixed connection message; every other exception goes to
                // ErrorHandler.
                MessageBox.Show("Yhteyden muodostus etäpalvelimeen epäonnistui!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ErrorHandler.showError(ex);
            }

            finally
            {
                if (fs != null)
                    fs.Close();
                // Closing the form releases ShowDialog in the caller, and nulling the field stops
                // a second close.
                if (_backupTransferForm != null)
                {
                    _backupTransferForm.CloseDialog();
                    _backupTransferForm = null;
                }

                try
                {
                    File.Delete(tempFolder);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same thread-and-dialog pattern as UploadBackup, but there is no confirmation and the
        /// application never exits.
        /// </summary>
        public static void GetLatestBackup()
        {
            Thread worker = new Thread(new ThreadStart(Restore));
            worker.IsBackground = true;

            _backupTransferForm = new BackupTransferForm();
            _backupTransferForm.Text = "Palautus etäpalvelimelta";
            _backupTransferForm.Note = "Siirretään varmuuskopioita etäpalvelimelta. Tämä saattaa kestää useita minuutteja...";
            _backupTransferForm.CurrentThread = worker;
            worker.Start();
            _backupTransferForm.ShowDialog();
        }
        public static void Restore()
        {
            string tempFolder = Client.GetInstance().TempFolder + "\\restore";
            FileStream fs = null;
            try
            {
                if (!Directory.Exists(tempFolder))
                    Directory.CreateDirectory(tempFolder);
                tempFolder += "\\"; 
                tempFolder += DateTime.Now.ToString("yyyyMMddHHmmssfff");
                tempFolder += ".bak";

                Broker broker = new Broker();
                string username = Client.GetInstance().Settings.Settings[0].IsbackupWebServiceUsernameNull() ? "" : Client.GetInstance().Settings.Settings[0].backupWebServiceUsername;
                string password = Client.GetInstance().Settings.Settings[0].IsbackupWebServicePasswordNull() ? "" : Client.GetInstance().Settings.Settings[0].backupWebServicePassword;
                string url = Client.GetInstance().Settings.Settings[0].IsbackupWebServiceUrlNull() ? "" : Client.GetInstance().Settings.Settings[0].backupWebServiceUrl;
                if (url.Equals(""))
                    broker.Url = _url;
                else
                    broker.Url = url;

                byte[] content = broker.GetLatestBackup(username, password);
                // A null reply shows an error and returns; the finally block still runs and closes
                // the progress form.
                if (content == null)
                {
                    MessageBox.Show("Varmuuskopion nouto etäpalvelimelta epäonnistui!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                fs = File.Open(tempFolder, FileMode.Create, FileAccess.Write);
                fs.Write(content, 0, content.Length);
                fs.Flush();
                // The stream is closed before RestoreBackup opens the file; the second Close in
                // finally is harmless on a closed FileStream.
                fs.Close();

                Backup.RestoreBackup(tempFolder, "BillGo");
            }
            catch (WebException)
            {
                MessageBox.Show("Yhteyden muodostus etäpalvelimeen epäonnistui!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ErrorHandler.showError(ex);
            }

            finally
            {
                if (fs != null)
                    fs.Close();
                if (_backupTransferForm != null)
                {
                    _backupTransferForm.CloseDialog();
                    _backupTransferForm = null;
                }

                try
                {
                    File.Delete(tempFolder);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Default endpoint, used when the settings hold no URL.
        /// </summary>
        private static string _url = "https://backup.example/BackupWebService/Broker.asmx";
        /// <summary>
        /// Shared between an entry point and its worker thread, set before the worker starts and
        /// cleared by the worker when it finishes.
        /// </summary>
        private static BackupTransferForm _backupTransferForm = null;
        private static bool _closeApplication = true;
    }
}
