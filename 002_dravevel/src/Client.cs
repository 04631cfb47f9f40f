/*
 * Acts as the application's single shared hub. Main installs exception handlers, makes sure the
 * per-user data folder exists, offers to close other running copies, starts a background backup,
 * loads the settings and then runs LoadForm. The one Client instance, reached through GetInstance,
 * holds the typed datasets read from XML files in DataFolder. Callers read those datasets through
 * properties, change them in place and write them back with the matching Save method. Dialog forms
 * are created on first use, kept in fields for reuse and shown modally, and several edit dialogs
 * save their dataset when they return OK.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Xsl; 
using System.Drawing;
using System.Runtime.InteropServices; 
using System.Diagnostics; 
using System.Data; 
using Xceed.Zip; 
using Xceed.FileSystem; 
using Seldanor.Whipper.Reports;
using System.Threading; 

namespace dravevel
{
	/// <summary>
	/// Only one instance exists, built by the private constructor through GetInstance; every field
	/// below except _client belongs to that instance.
	/// </summary>
	public class Client
	{
		/// <summary>
		/// Dialog forms cached between uses: each is created the first time its Open, Select, Edit
		/// or Show method runs and is reused afterward, so a form keeps any state from its previous
		/// showing unless the method resets it; DisposeForms disposes them.
		/// </summary>
		private TermOfPaymentForm _termOfPaymentForm;
		private TermOfPaymentsForm _termOfPaymentsForm;
		private AboutForm _aboutForm; 
		private HelpForm _helpForm;
		private RequestToPayForm _requestToPayForm; 
		private PrintRequestToPayForm _printRequestToPayForm; 
		private CopyForm _copyForm;
		private UpgradeCheckForm _upgradeCheckForm;
		private FinvoiceAdvertForm _finvoiceAdvertForm; 

		/// <summary>
		/// Holds the lone instance, set on the first GetInstance call.
		/// </summary>
		private static Client _client; 

		/// <summary>
		/// EditCustomer and NewCustomer call RefreshAutoCompleteLists on this form, so OpenMainForm
		/// must have run before either of them is used.
		/// </summary>
		private MainForm _mainForm; 
		private SettingsForm _settingsForm; 
		private SalesOrdersForm _salesOrdersForm; 
		private CustomersForm _customersForm; 
		private CustomerForm _customerForm; 
		private ItemsForm _itemsForm; 
		private ItemForm _itemForm; 
		private SalesOrderRowForm _salesOrderRowForm; 
		private PrintForm _printForm; 
		private SendForm _sendForm; 

		/// <summary>
		/// Loaded by ReadSettings; every font property and CheckLicense read its first row,
		/// Settings[0].
		/// </summary>
		private DsSettings _settings; 

		/// <summary>
		/// Loaded by ReadCalrevioSettings and searched by GetCalrevioTemplate; the property setter
		/// replaces it outright.
		/// </summary>
		private dravevel.webservice.calrevio.DsCalrevioSettings _calrevioSettings; 

		/// <summary>
		/// Each dataset is replaced by a new instance on every read, even when its file is missing,
		/// so after ReadData these never hold null but may hold empty tables.
		/// </summary>
		private DsCustomer _customers; 
		private DsSalesOrder _salesOrders;
		private DsSalesOrderRow _salesOrderRows; 
		private DsItem _items;
		private DsTermOfPayment _termOfPayments;
		private DsRequestToPay _requestsToPay;

		/// <summary>
		/// Millisecond timestamp shared by the backup copy and removal threads; it stays empty
		/// until CreateTemporaryBackups runs, and RemoveTemporaryBackups relies on that to skip its
		/// work.
		/// </summary>
		string _temporaryBackupTimestamp = "";

		public string DataFolder
		{
			// Rebuilt on every access from the current user's local application data folder; every
			// dataset file except license.xml is read from and written here.
			get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DraveVel\\data"; }  
		}

		public string TempFolder
		{
			// Created by CreateUserDatabase, but CheckUserDatabaseCreation does not test that it
			// exists.
			get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DraveVel\\temp"; }
		}

		public dravevel.webservice.calrevio.DsCalrevioSettings CalrevioSettings
		{
			get
			{
				return _calrevioSettings; 
			}

			set
			{
				_calrevioSettings = value; 
			}
		}

		public DsSettings Settings
		{
			get { return _settings; }
			set { _settings = value; }
		}

		public Font TitleFont
		{
			get
			{
				// The two stored flags map onto a FontStyle: both set gives Bold | Italic, one
				// gives that style alone, neither gives Regular. Any exception, such as a missing
				// settings row or a null column, yields the Arial 6 fallback instead.
				try
				{
					string fontName = _settings.Settings[0].titleFontFace;
					if (_settings.Settings[0].titleFontIsBold && _settings.Settings[0].titleFontIsItalic)
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].titleFontSize), FontStyle.Bold | FontStyle.Italic);
					}
					else if (_settings.Settings[0].titleFontIsBold)
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].titleFontSize), FontStyle.Bold);
					}
					else if (_settings.Settings[0].titleFontIsItalic)
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].titleFontSize), FontStyle.Italic);
					}
					else
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].titleFontSize), FontStyle.Regular);
					}
				}
				catch (Exception )
				{
					return new Font("Arial", 6);    
				}

			}

			set
			{
				
				// A null value is stored as the same Arial 6 font the getter falls back to; the
				// setter catches nothing, so the first settings row must already exist.
				Font font = value;
				if (value == null)
				{
					font = new Font("Arial", 6);
				}
				
				_settings.Settings[0].titleFontFace = font.Name;
				_settings.Settings[0].titleFontIsBold = font.Bold;
				_settings.Settings[0].titleFontIsItalic = font.Italic;
				// Size is kept as a decimal in the dataset and turned back into a float by
				// Convert.ToSingle in the getter.
				_settings.Settings[0].titleFontSize = Convert.ToDecimal(font.Size);
			

			}
		}

		public Font RowFont
		{
			get
			{
				// Same style mapping as TitleFont; here the fallback is Arial 8 bold, and the
				// setter stores that same font for null.
				try
				{
					string fontName = _settings.Settings[0].rowFontFace;
					if (_settings.Settings[0].rowFontIsBold && _settings.Settings[0].rowFontIsItalic)
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].rowFontSize), FontStyle.Bold | FontStyle.Italic);
					}
					else if (_settings.Settings[0].rowFontIsBold)
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].rowFontSize), FontStyle.Bold);
					}
					else if (_settings.Settings[0].rowFontIsItalic)
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].rowFontSize), FontStyle.Italic);
					}
					else
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].rowFontSize), FontStyle.Regular);
					}
				}
				catch
				{
					return new Font("Arial", 8, FontStyle.Bold);
				}
			}

			set
			{
				
				Font font = value;
				if (value == null)
				{
					font = new Font("Arial", 8, FontStyle.Bold);
				}
				
				_settings.Settings[0].rowFontFace = font.Name;
				_settings.Settings[0].rowFontIsBold = font.Bold;
				_settings.Settings[0].rowFontIsItalic = font.Italic;
				_settings.Settings[0].rowFontSize = Convert.ToDecimal(font.Size);
				
			}
		}

		public Font FooterFont
		{
			get
			{
				// Same mapping again, with Arial 6 as both the error fallback and the value stored
				// for null.
				try
				{
					string fontName = _settings.Settings[0].footerFontFace;
					if (_settings.Settings[0].footerFontIsBold && _settings.Settings[0].footerFontIsItalic)
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].footerFontSize), FontStyle.Bold | FontStyle.Italic);
					}
					else if (_settings.Settings[0].footerFontIsBold)
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].footerFontSize), FontStyle.Bold);
					}
					else if (_settings.Settings[0].footerFontIsItalic)
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].footerFontSize), FontStyle.Italic);
					}
					else
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].footerFontSize), FontStyle.Regular);
					}
				}
				catch (Exception )
				{
					return new Font("Arial", 6);
				}
			}

			set
			{
				
				Font font = value;
				if (value == null)
				{
					font = new Font("Arial", 6);
				}

				_settings.Settings[0].footerFontFace = font.Name;
				_settings.Settings[0].footerFontIsBold = font.Bold;
				_settings.Settings[0].footerFontIsItalic = font.Italic;
				_settings.Settings[0].footerFontSize = Convert.ToDecimal(font.Size);
				
			}
		}

		public Font BasicFont
		{
			get
			{
				// Same mapping; Arial 10 bold is both the error fallback and the value stored for
				// null.
				try
				{
					string fontName = _settings.Settings[0].basicFontFace;
					if (_settings.Settings[0].basicFontIsBold && _settings.Settings[0].basicFontIsItalic)
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].basicFontSize), FontStyle.Bold | FontStyle.Italic);
					}
					else if (_settings.Settings[0].basicFontIsBold)
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].basicFontSize), FontStyle.Bold);
					}
					else if (_settings.Settings[0].basicFontIsItalic)
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].basicFontSize), FontStyle.Italic);
					}
					else
					{
						return new Font(fontName, Convert.ToSingle(_settings.Settings[0].basicFontSize), FontStyle.Regular);
					}			
				}
				catch
				{
					return new Font("Arial", 10, FontStyle.Bold);
				}
			}

			set
			{
				
				Font font = value;
				if (value == null)
				{
					font = new Font("Arial", 10, FontStyle.Bold);
				}

				_settings.Settings[0].basicFontFace = font.Name;
				_settings.Settings[0].basicFontIsBold = font.Bold;
				_settings.Settings[0].basicFontIsItalic = font.Italic;
				_settings.Settings[0].basicFontSize = Convert.ToDecimal(font.Size);
				
			}
		}


		/// <summary>
		/// Getters only: the Read methods replace these datasets, callers change them in place, and
		/// the matching Save method writes them back.
		/// </summary>
		public DsCustomer Customers
		{
			get { return _customers; }
		}

		public DsSalesOrder SalesOrders
		{
			get { return _salesOrders; }
		}

		public DsSalesOrderRow SalesOrderRows
		{
			get { return _salesOrderRows; }
		}

		public DsItem Items
		{
			get { return _items; }
		}

		public DsTermOfPayment TermOfPayments
		{
			get { return _termOfPayments; }
		}

		public DsRequestToPay RequestsToPay
		{
			get { return _requestsToPay; }
		}

		

		/// <summary>
		/// Private, so GetInstance is the only way to obtain a Client.
		/// </summary>
		private Client()
		{
		}



		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            // Handlers are attached before any other step so that exceptions thrown while checking
            // folders or reading settings are reported too; UI-thread exceptions go to
            // ThreadExceptionHandler, and the rest reach CurrentDomain_UnhandledException.
            ThreadExceptionHandler uiThreadExHandler = new ThreadExceptionHandler();
	        Application.ThreadException += new ThreadExceptionEventHandler(uiThreadExHandler.Application_ThreadException); 
	        AppDomain currentDomain = AppDomain.CurrentDomain; 
	        currentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException); 

	        // check user database directory
	        if (!CheckUserDatabaseCreation())
	        {
		        // Declining or failing to create the data folders ends startup here; no message
		        // loop is running yet, so the return is what leaves Main.
		        Application.Exit(); 
		        return; 
	        }

	        // Turns off the Windows Forms check that raises an exception when a control is used
	        // from a thread other than the one that created it.
	        Control.CheckForIllegalCrossThreadCalls = false;
	        Application.EnableVisualStyles();

	        // check other application instances
	        CloseAllOtherInstances(); 

	        // create backups
	        Client.GetInstance().CreateTemporaryBackups(); 

	        // read data
	        Client.GetInstance().ReadCalrevioSettings(); 
	        // The backup thread started just above runs alongside these reads. The result of
	        // ReadCalrevioSettings is ignored. A false from ReadSettings means settings were
	        // missing and the first-start dialog was not confirmed or not saved, and it ends the
	        // program before LoadForm is shown.
	        if (!Client.GetInstance().ReadSettings())
	        {
		        return; 
	        }
		
	        // start with load form
	        Application.Run(new LoadForm()); 
		}

        /// <summary>
        /// ExceptionObject is typed object and need not be an Exception, so both cases are handled;
        /// the application exits only when the normal report through ErrorHandler itself throws.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
	        try
	        {
                if (e.ExceptionObject is Exception)
                {
                    ErrorHandler.showError((Exception)e.ExceptionObject); 
                }
                else
                {
                    MessageBox.Show("UnhandledException: " + e.ExceptionObject); 
                }
	        }
	        catch
	        {
		        try
		        {
                    if (e.ExceptionObject is Exception)
                    {
                        MessageBox.Show(((Exception)e.ExceptionObject).Message + "\n" +
                                            ((Exception)e.ExceptionObject).StackTrace, "Fatal Error",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);                        
                    }
                    else
                    {
			            MessageBox.Show("Fatal Error: " + e.ExceptionObject); 
                    }
		        }
		        finally
		        {
			        Application.Exit(); 
		        }		
	        }
        }

        /// <summary>
        /// Other copies are found by equal process name and a different Id. CloseMainWindow only
        /// asks a window to close, so a copy may still be running afterward. Any exception while
        /// listing or reading processes is ignored so that startup goes on.
        /// </summary>
        private static void CloseAllOtherInstances()
        {

	        try
	        {
		        // find out other DraveVel processes
		        // ask to close them
		
		        Process[] processes = Process.GetProcesses(); 
		        Process me = Process.GetCurrentProcess(); 
		
		        bool didAsk = false; 
		        bool answeredNo = false; 
		        foreach (Process p in processes)
		        {
			        if (p.ProcessName == me.ProcessName && p.Id != me.Id)
			        {
				        // The question is asked once, at the first other copy found; didAsk and
				        // answeredNo carry that single answer to every later match, so No leaves
				        // every copy running.
				        if (!didAsk)
				        {
					        if (MessageBox.Show("DraveVel on havainnut, että siitä on jo käynnissä yksi tai useampia esiintymiä. On suositeltavaa, että käynnissä on vain yksi DraveVel kerrallaan. Suljetaanko toiset DraveVelt nyt?",
						        "DraveVel", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
					        {
						        answeredNo = true; 
					        }
					        didAsk = true;  
				        }
				
				        if (!answeredNo)
				        {
					        p.CloseMainWindow();
				        }
			        }
		        }

	        }
	        catch
	        {
	        }

        }

		/// <summary>
		/// Creates the instance lazily on the first call; every later call returns that same
		/// object.
		/// </summary>
		public static Client GetInstance()
		{
			if (_client == null)
			{
				_client = new Client(); 
			}
			return _client;
		}

		public void ShowUpgradeCheck()
		{
			// create form
			if (_upgradeCheckForm == null)
			{
				_upgradeCheckForm = new UpgradeCheckForm(); 
			}
			// ShowDialog blocks until the user closes the form, and the form object is kept for
			// the next call.
			_upgradeCheckForm.ShowDialog();
		}

		/// <summary>
		/// Returns the form's NewSalesOrder only when the dialog ends with OK; any other result
		/// gives null.
		/// </summary>
		public DsSalesOrder.SalesOrderRow OpenCopyForm(DsSalesOrder.SalesOrderRow salesOrder)
		{
			if (_copyForm == null)
			{
				_copyForm = new CopyForm();
			}
			_copyForm.SalesOrder = salesOrder; 
			if (_copyForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				return _copyForm.NewSalesOrder; 
			}
			return null; 
		}

		public void OpenMainForm()
		{
			if (_mainForm == null)
			{
				_mainForm = new MainForm(); 
			}
			// Uses Show rather than ShowDialog, so the call returns at once and the main form
			// stays open while later dialogs are shown.
			_mainForm.Show();
		}

		public void OpenAboutForm()
		{
			// create form
			if (_aboutForm == null)
			{
				_aboutForm = new AboutForm(); 
			}
			_aboutForm.ShowDialog();
		}

		public void OpenFinvoiceAdvertForm()
		{
			if (_finvoiceAdvertForm == null)
			{
				_finvoiceAdvertForm = new FinvoiceAdvertForm(); 
			}
			_finvoiceAdvertForm.ShowDialog(); 
		}

		public void OpenHelpForm()
		{
			// create form
			if (_helpForm == null)
			{
				_helpForm = new HelpForm(); 
			}
			_helpForm.ShowDialog();
		}

		public DialogResult OpenDeptCollectionForm(DsSalesOrder.SalesOrderRow salesOrder)
		{
			// Unlike the other dialogs, a new DeptCollectionForm is built on every call and not
			// stored, so DisposeForms does not reach it.
			DeptCollectionForm f = new DeptCollectionForm(); 
			f.SalesOrder = salesOrder; 
			return f.ShowDialog(); 
		}


		public void OpenPrintForm(DsSalesOrder.SalesOrderRow salesOrder)
		{
			// create form
			if (_printForm == null)
			{
				_printForm = new PrintForm(); 
			}
			_printForm.SalesOrder = salesOrder; 
			_printForm.ShowDialog();
		}

		public void OpenPrintRequestToPayForm(DsRequestToPay.RequestToPayRow requestToPay)
		{
			if (_printRequestToPayForm == null)
			{
				_printRequestToPayForm = new PrintRequestToPayForm(); 
			}
			_printRequestToPayForm.RequestToPay = requestToPay; 
			_printRequestToPayForm.ShowDialog();
		}

		public DialogResult SendEmail(DsSalesOrder.SalesOrderRow salesOrder)
		{
			// create form
			if (_sendForm == null)
			{
				_sendForm = new SendForm();
			}
			_sendForm.SalesOrder = salesOrder;
			// Shares _sendForm with SendRequestToPay; Mode decides which of the two uses the form
			// presents.
			_sendForm.Mode = dravevel.SendForm.ViewMode.Invoice; 
			return _sendForm.ShowDialog();
		}

		public DialogResult SendRequestToPay(DsRequestToPay.RequestToPayRow requestToPay)
		{
			// create form
			if (_sendForm == null)
			{
				_sendForm = new SendForm();
			}
			_sendForm.RequestToPay = requestToPay;


			// Finds the sales order whose orderNo equals the request's OrderNo and passes it to
			// the form too, and the first match wins. If none matches, the form's SalesOrder is
			// not set here and keeps whatever an earlier call gave it.
			DsSalesOrder dss = Client.GetInstance().SalesOrders;
			for (int i = 0; i < dss.SalesOrder.Count; i++)
			{
				DsSalesOrder.SalesOrderRow salesOrder = dss.SalesOrder[i];
				if (salesOrder.orderNo == requestToPay.OrderNo)
				{
					_sendForm.SalesOrder = salesOrder;
					break;
				}
			}




			_sendForm.Mode = dravevel.SendForm.ViewMode.RequestToPay;


			return _sendForm.ShowDialog();
		}

		// open settings form
		public DialogResult OpenSettingsForm()
		{
			return OpenSettingsForm(false);
		}

		public DialogResult OpenSettingsForm(bool firstStartUp)
		{
			// create form
			if (_settingsForm == null)
			{
				_settingsForm = new SettingsForm();
				// FirstStartUp is set only when the form is created by this call; if the form
				// already exists, the flag passed in has no effect on it.
				if (firstStartUp)
				{
					_settingsForm.FirstStartUp = true;
				}
			}
			return _settingsForm.ShowDialog();
		}

		public DsSalesOrder.SalesOrderRow SelectSalesOrder()
		{
			// create form
			if (_salesOrdersForm == null)
			{
				_salesOrdersForm = new SalesOrdersForm();
			}
			// The row is returned only when the dialog ends with OK; cancelling or closing gives
			// null. The select methods below follow the same pattern.
			if (_salesOrdersForm.ShowDialog() == DialogResult.OK)
			{
				return _salesOrdersForm.Selection;
			}
			return null;
		}

		public DsCustomer.CustomerRow SelectCustomer()
		{
			// create form
			if (_customersForm == null)
			{
				_customersForm = new CustomersForm();
			}
			if (_customersForm.ShowDialog() == DialogResult.OK)
			{
				return _customersForm.Selection;
			}
			return null;
		}

		public void EditCustomer(DsCustomer.CustomerRow row)
		{
			if (_customerForm == null)
			{
				_customerForm = new CustomerForm();
			}
			_customerForm.Customer = row;
			// On OK the whole customer dataset is written to customers.xml and the main form's
			// auto-complete lists are refreshed.
			if (_customerForm.ShowDialog() == DialogResult.OK)
			{
				SaveCustomers();
				_mainForm.RefreshAutoCompleteLists(); 
			}
		}

		public void NewCustomer()
		{
			if (_customerForm == null)
			{
				_customerForm = new CustomerForm();
			}
			// A null customer makes the form add a new row instead of editing one.
			_customerForm.Customer = null;
			if (_customerForm.ShowDialog() == DialogResult.OK)
			{
				SaveCustomers();
				_mainForm.RefreshAutoCompleteLists();
			}
		}

		public DsItem._ItemRow SelectItem()
		{
			// create form
			if (_itemsForm == null)
			{
				_itemsForm = new ItemsForm();
			}
			if (_itemsForm.ShowDialog() == DialogResult.OK)
			{
				return _itemsForm.Selection;
			}
			return null;
		}


		public void EditItem(DsItem._ItemRow row)
		{
			if (_itemForm == null)
			{
				_itemForm = new ItemForm();
			}
			_itemForm.Item = row;
			// On OK only items.xml is written; unlike the customer methods, nothing on the main
			// form is refreshed.
			if (_itemForm.ShowDialog() == DialogResult.OK)
			{
				SaveItems();
			}
		}

		public void NewItem()
		{
			if (_itemForm == null)
			{
				_itemForm = new ItemForm();
			}
			_itemForm.Item = null;
			if (_itemForm.ShowDialog() == DialogResult.OK)
			{
				SaveItems();
			}
		}

		// edit sales order row
		public DialogResult EditSalesOrderRow(DsRows.RowRow salesOrderRow)
		{
			if (_salesOrderRowForm == null)
			{
				_salesOrderRowForm = new SalesOrderRowForm();
			}
			// Takes a DsRows row, not a DsSalesOrderRow row, and saves nothing itself, so the
			// caller must act on the returned result.
			_salesOrderRowForm.SalesOrderRow = salesOrderRow;
			return _salesOrderRowForm.ShowDialog();
		}

		public DialogResult NewTermOfPayment()
		{
			if (_termOfPaymentForm == null)
			{
				_termOfPaymentForm = new TermOfPaymentForm();
			}
			_termOfPaymentForm.TermOfPayment = null;
			// The dialog result is collapsed to two values: OK after saving termofpayments.xml,
			// and Cancel for every other result.
			if (_termOfPaymentForm.ShowDialog() == DialogResult.OK)
			{
				SaveTermOfPayments();
				return DialogResult.OK; 
			}
			return DialogResult.Cancel; 
		}

		public DialogResult EditTermOfPayment(DsTermOfPayment.TermOfPaymentRow row)
		{
			if (_termOfPaymentForm == null)
			{
				_termOfPaymentForm = new TermOfPaymentForm();
			}
			_termOfPaymentForm.TermOfPayment = row;
			if (_termOfPaymentForm.ShowDialog() == DialogResult.OK)
			{
				SaveTermOfPayments();
				return DialogResult.OK; 
			}
			return DialogResult.Cancel; 	
		}

		public DialogResult ShowRequestToPay(DsRequestToPay.RequestToPayRow r)
		{
			if (_requestToPayForm == null)
			{
				_requestToPayForm = new RequestToPayForm(); 
			}
			_requestToPayForm.RequestToPay = r; 
			return _requestToPayForm.ShowDialog(); 
		}

		public DsTermOfPayment.TermOfPaymentRow SelectTermOfPayment()
		{
			// create form
			if (_termOfPaymentsForm == null)
			{
				_termOfPaymentsForm = new TermOfPaymentsForm();
			}
			if (_termOfPaymentsForm.ShowDialog() == DialogResult.OK)
			{
				return _termOfPaymentsForm.Selection;
			}
			return null;
		}


		/// <summary>
		/// Reads the six datasets in a fixed order and stops at the first false. Each reader treats
		/// a missing file as success with an empty dataset and lets other exceptions, such as
		/// malformed XML, propagate. Main reads the settings and Calrevio settings separately.
		/// </summary>
		public bool ReadData()
		{
			// read
			if (!ReadCustomers())
			{
				return false;
			}
			if (!ReadSalesOrders())
			{
				return false;
			}
			if (!ReadSalesOrderRows())
			{
				return false;
			}
			if (!ReadItems())
			{
				return false;
			}
			if (!ReadTermOfPayments())
			{
				return false;
			}
			if (!ReadRequestsToPay())
			{
				return false;
			}
			return true;
		}

		public bool ReadSettings()
		{
            try
            {
                _settings = new DsSettings();
                _settings.ReadXml(DataFolder + "\\settings.xml");

                // A file with no version, or a version below 2, gets lastNote set to today and
                // version set to 12, and is written back at once.
                if (_settings.Settings[0].IsversionNull() || _settings.Settings[0].version < 2)
                {
                    _settings.Settings[0].lastNote = DateTime.Today;
                    _settings.Settings[0].version = 12;
                    SaveSettings();
                }
                return true;
            }
            catch (FileNotFoundException)
            {
                // Without settings.xml, the first-start settings form is shown against the new,
                // empty dataset; reading counts as success only if it returns OK and the save
                // succeeds. Exceptions other than a missing file propagate.
                if (OpenSettingsForm(true) == DialogResult.OK)
                {     
                    _settings.Settings[0].lastNote = DateTime.Now;
                    if (SaveSettings())
                    {
                        return true;
                    }
                }
            }

            return false;
		}

		bool ReadCalrevioSettings()
		{
			// On any read failure, a missing calrevio.xml is copied from the application's install
			// folder and read once more. A file that exists but cannot be read gives false without
			// any copy, and a failing File.Copy throws out of the catch block.
			try
			{
				_calrevioSettings = new webservice.calrevio.DsCalrevioSettings(); 
				_calrevioSettings.ReadXml(DataFolder + "\\calrevio.xml"); 
				return true; 
			}
			catch
			{
				// no settings file, copy it here
				if (!File.Exists(DataFolder + "\\calrevio.xml"))
				{
					File.Copy(Application.StartupPath + "\\calrevio.xml", DataFolder + "\\calrevio.xml"); 

					// try to read again
					try
					{
						_calrevioSettings = new webservice.calrevio.DsCalrevioSettings(); 
						_calrevioSettings.ReadXml(DataFolder + "\\calrevio.xml"); 
					}
					catch
					{
						return false;  
					}

					return true; 
				}
			}
			return false; 
		}

		bool ReadCustomers()
		{
			try
			{
				_customers = new DsCustomer(); 
				_customers.ReadXml(DataFolder + "\\customers.xml"); 
				return true; 
			}
			catch (FileNotFoundException)
			{
				// A missing file returns true and leaves the fresh, empty dataset in place; the
				// five readers below follow the same pattern.
				return true; 
			}
		}

		bool ReadSalesOrders()
		{
			try
			{
				_salesOrders = new DsSalesOrder(); 
				_salesOrders.ReadXml(DataFolder + "\\salesorders.xml"); 
				return true; 
			}
			catch (FileNotFoundException)
			{
				return true; 
			}
		}

		bool ReadSalesOrderRows()
		{
			try
			{
				_salesOrderRows = new DsSalesOrderRow(); 
				_salesOrderRows.ReadXml(DataFolder + "\\salesorderrows.xml"); 
				return true; 
			}
#pragma warning disable 168
			catch (FileNotFoundException ex)
			{
				return true; 
			}
#pragma warning restore 168
		}

		bool ReadItems()
		{
			try
			{
				_items = new DsItem();
				_items.ReadXml(DataFolder + "\\items.xml");
				return true;
			}
#pragma warning disable 168
			catch (FileNotFoundException ex)
			{
				return true;
			}
#pragma warning restore 168
		}

		bool ReadTermOfPayments()
		{
			try
			{
				_termOfPayments = new DsTermOfPayment();
				_termOfPayments.ReadXml(DataFolder + "\\termofpayments.xml");
				return true;
			}
#pragma warning disable 168
			catch (FileNotFoundException ex)
			{
				return true;
			}
#pragma warning restore 168
		}

		bool ReadRequestsToPay()
		{
			try
			{
				_requestsToPay = new DsRequestToPay();
				_requestsToPay.ReadXml(DataFolder + "\\requesttopay.xml");
				return true;
			}
#pragma warning disable 168
			catch (FileNotFoundException ex)
			{
				return true;
			}
#pragma warning restore 168
		}


		/// <summary>
		/// Fix for earlier versions, where pricewithvat and totalAmount were not correct 
		/// </summary>
		public void UpdateSalesOrderRowsFromPreviousVersions()
		{
			// Recomputes rows that have a price but lack any of the four derived values; rows
			// without a price are skipped, which also keeps CalculateRow from reading a null
			// price.
			foreach (DsSalesOrderRow.SalesOrderRowRow sor in SalesOrderRows.SalesOrderRow)
			{
				// if no price, nothing to fix
				if (!sor.IspriceNull())
				{
					if (
						sor.IspriceWithVatNull() || sor.IsamountNull() || sor.IsvatAmountNull() || sor.IstotalAmountNull()
						)
					{
						CalculateRow(sor);
					}
				}
			}
		}

		/// <summary>
		/// A priced row's priceWithVat, amount, totalAmount and vatAmount; MainForm's rows too.
		/// </summary>
		internal static void CalculateRow(DataRow sor)
		{
			// Null quantity, VAT or discount count as zero, but price is cast directly and must
			// not be null. VAT and discount are percentages. Example: quantity 2, price 10, VAT 24
			// and discount 10 give priceWithVat 12.4, amount round(2 × 10 × 0.9) = 18.00,
			// totalAmount round(2 × 12.4 × 0.9) = 22.32 and vatAmount 4.32.
			decimal quantity = sor.IsNull("quantity") ? 0 : (decimal)sor["quantity"];
			decimal vat = sor.IsNull("vat") ? 0 : (decimal)sor["vat"];
			decimal discount = sor.IsNull("discount") ? 0 : (decimal)sor["discount"];
			decimal price = (decimal)sor["price"];
			decimal priceWithVat = price * (1 + (vat / 100));

			decimal amount = decimal.Round(((quantity * price) * (1 - (discount / 100))), 2);
			decimal totalAmount = decimal.Round(((quantity * priceWithVat) * (1 - (discount / 100))), 2);
			sor["priceWithVat"] = priceWithVat;
			sor["amount"] = amount;
			sor["totalAmount"] = totalAmount;
			// priceWithVat stays unrounded, while vatAmount is the difference of the two rounded
			// sums, so amount plus vatAmount always equals totalAmount.
			sor["vatAmount"] = totalAmount - amount;
		}

		// save data
		public bool SaveData()
		{
			// Tries every save even after one fails and returns false if any failed. Requests to
			// pay and Calrevio settings are not written here; SaveRequestsToPay and
			// SaveCalrevioSettings must be called for them.
			bool ret = true;
			if (!SaveSettings())
			{
				ret = false;
			}
			if (!SaveCustomers())
			{
				ret = false; 
			}
			if (!SaveSalesOrders())
			{
				ret = false; 
			}
			if (!SaveSalesOrderRows())
			{
				ret = false; 
			}
			if (!SaveItems())
			{
				ret = false;
			}
			if (!SaveTermOfPayments())
			{
				ret = false;
			}
			return ret; 
        }

		/// <summary>
		/// Saves Calrevio specific xml settings dataset
		/// </summary>
		public bool SaveCalrevioSettings()
		{
			try
			{
				// Any write error is swallowed and reported only through the false result; the
				// other plain Save methods work the same way.
				_calrevioSettings.WriteXml(DataFolder + "\\calrevio.xml");
				return true;
			}
			catch (Exception)
			{
                return false; 
			}			
		}

		public bool SaveSettings()
		{
			try
			{
				_settings.WriteXml(DataFolder + "\\settings.xml");
				return true;
			}
			catch (Exception)
			{
                return false;
			}

		}

		public bool SaveCustomers()
		{
			try
			{
				_customers.WriteXml(DataFolder + "\\customers.xml"); 
				return true; 
			}
			catch (Exception)
			{
				return false; 
			}
		}

		public bool SaveSalesOrders()
		{
			try
			{
				_salesOrders.WriteXml(DataFolder + "\\salesorders.xml");
				return true;
			}
			catch (Exception)
			{
				// A write error brings up a Yes/No box. Yes calls this method again, so every
				// further failure asks again, and No returns false.
				if (MessageBox.Show("Laskutietojen tallennus epäonnistui! Yritetäänkö uudestaan?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					return SaveSalesOrders(); 
				}
				return false; 
			}
		}

		public bool SaveSalesOrderRows()
		{
			try
			{
				_salesOrderRows.WriteXml(DataFolder + "\\salesorderrows.xml");
				return true;
			}
			catch (Exception)
			{
				// Same retry loop as SaveSalesOrders, for salesorderrows.xml.
				if (MessageBox.Show("Laskurivitietojen tallennus epäonnistui! Yritetäänkö uudestaan?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					return SaveSalesOrderRows(); 
				}
				return false; 
			}
		}

		public bool SaveItems()
		{
			try
			{
				_items.WriteXml(DataFolder + "\\items.xml");
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool SaveTermOfPayments()
		{
			try
			{
				_termOfPayments.WriteXml(DataFolder + "\\termofpayments.xml");
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool SaveRequestsToPay()
		{
			try
			{
				_requestsToPay.WriteXml(DataFolder + "\\requesttopay.xml");
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		// save new customer
		public int SaveNewCustomer(string company, string person, string address, string postcode, string city, string businessid, string email)
		{
			int newCustNo = GetNewCustomerNo(); 
			DsCustomer.CustomerRow row = _customers.Customer.NewCustomerRow(); 
			row.custNo = newCustNo; 
			row.company = company; 
			row.person = person; 
			row.address = address; 
			row.postcode = postcode; 
			row.city = city; 
			// Optional text columns are set to empty strings, so later reads through the typed
			// properties find strings rather than nulls.
			row.phone = "";
			row.telefax = "";
			row.businessID = businessid;
			row.email = email;
			row.termOfPayment = "";
			row.penalInterest = "";
			row.delivery = "";
			row.remarkTime = "";
			row.remark = "";
			row.contactPerson = "";
			row.contactPersonEmail = "";
			row.contactPersonPhone = "";
			_customers.Customer.AddCustomerRow(row); 
			// The row is saved at once; the result of SaveCustomers is not checked, and the new
			// number is returned either way.
			SaveCustomers();
			return newCustNo; 
		}

		public int GetNewCustomerNo()
		{
			// Takes the highest custNo among rows not marked deleted, which are skipped because a
			// deleted row's values cannot be read through the typed properties. With no usable
			// rows the base is 100, so the first number is 101; with a highest of 150 the result
			// is 151.
			int maxCustNo = 0; 
			for (int i = 0; i < _customers.Customer.Rows.Count; i++)
			{
				DsCustomer.CustomerRow row = _customers.Customer[i];
				if (row.RowState != DataRowState.Deleted)
				{
					int custNo = row.custNo;
					if (custNo > maxCustNo)
					{
						maxCustNo = custNo; 
					}
				}
			}
			if (maxCustNo == 0)
			{
				maxCustNo = 100;
			}
			return ++maxCustNo; 
		}

		public int GetNewOrderNo()
		{
			// Same scheme over sales orders: the first order number is 101, and otherwise the
			// result is the highest live number plus one.
			int maxOrderNo = 0;
			for (int i = 0; i < _salesOrders.SalesOrder.Rows.Count; i++)
			{
				DsSalesOrder.SalesOrderRow row = _salesOrders.SalesOrder[i];
				if (row.RowState != DataRowState.Deleted)
				{
					int orderNo = row.orderNo;
					if (orderNo > maxOrderNo)
					{
						maxOrderNo = orderNo;
					}
				}
			}
			if (maxOrderNo == 0)
			{
				maxOrderNo = 100;
			}
			return ++maxOrderNo;
		}

		public int GetNewRowNo(int orderNo)
		{
			// Counts only the given order's rows and has no base of 100, so an order's first row
			// gets 1, and after rows 1, 2 and 5 the next is 6. A deleted row's number can be given
			// out again when it was the highest.
			int maxRowNo = 0;
			for (int i = 0; i < _salesOrderRows.SalesOrderRow.Count; i++)
			{
				DsSalesOrderRow.SalesOrderRowRow row = _salesOrderRows.SalesOrderRow[i];
				if (row.RowState != DataRowState.Deleted)
				{
					int ono = row.orderNo;
					int rno = row.rowNo;
					if (ono == orderNo && rno > maxRowNo)
					{
						maxRowNo = rno;
					}
				}
			}
			return ++maxRowNo;
		}

		// get sales order row
		public DsSalesOrderRow.SalesOrderRowRow GetSalesOrderRow(int orderNo, int rowNo)
		{
			// Linear search that returns the first non-deleted row matching both numbers, or null.
			for (int i = 0; i < _salesOrderRows.SalesOrderRow.Count; i++)
			{
				DsSalesOrderRow.SalesOrderRowRow row =
					_salesOrderRows.SalesOrderRow[i];
				if (row.RowState != DataRowState.Deleted)
				{
					int ono = row.orderNo;
					int rno = row.rowNo;
					if (orderNo == ono && rowNo == rno)
					{
						return _salesOrderRows.SalesOrderRow[i];
					}
				}
			}
			return null;
		}

		// get customer
		public DsCustomer.CustomerRow GetCustomer(int custNo)
		{
			DsCustomer dc = Customers; 
			// Returns null when no live row has that number.
			for (int i = 0; i < dc.Customer.Count; i++)
			{
				if (dc.Customer[i].RowState != DataRowState.Deleted)
				{
					int cno = dc.Customer[i].custNo;
					if (custNo == cno)
					{
						return dc.Customer[i];
					}
				}
			}
			return null;
		}

		// the Calrevio template whose TemplateID is templateID
		public webservice.calrevio.DsCalrevioSettings.TemplateRow GetCalrevioTemplate(int templateID)
		{
			// CalrevioSettings must already be loaded; the first matching template is returned.
			foreach (webservice.calrevio.DsCalrevioSettings.TemplateRow t in CalrevioSettings.Template)
			{
				if (t.TemplateID == templateID)
				{
					return t;
				}
			}
			return null;
		}

		// remove sales order row
		public void RemoveSalesOrderRow(int orderNo, int rowNo)
		{
			DsSalesOrderRow.SalesOrderRowRow row = GetSalesOrderRow(orderNo, rowNo);
			// Does nothing when no such row exists.
			if (row != null)
			{
				row.Delete();
			}
		}

		// remove sales order
		public void RemoveSalesOrder(DsSalesOrder.SalesOrderRow row)
		{
			// The order's rows are marked deleted before the order itself. Nothing is written to
			// disk here, so a Save call must follow.
			RemoveSalesOrderRows(row.orderNo); 
			row.Delete();
		}

		// remove sales order rows in orderNo
		private void RemoveSalesOrderRows(int orderNo)
		{
			// Walks from the end because deleting a row added since the last AcceptChanges removes
			// it from the collection at once, which would shift the indexes a forward loop had yet
			// to visit.
			for (int i = SalesOrderRows.SalesOrderRow.Count - 1; i >= 0; i--)
			{
				DsSalesOrderRow.SalesOrderRowRow row = SalesOrderRows.SalesOrderRow[i];
				if (row.RowState != DataRowState.Deleted && row.orderNo == orderNo)
				{
					row.Delete();
				}
			}
		}

		public string FormatIban(string txt)
		{
			// Strips every space, puts a space before each fourth character starting at the first,
			// drops the leading space and upper-cases the result: 'ab12cdef34' becomes 'AB12 CDEF
			// 34'. A null argument throws.
			string t = txt.Replace(" ", "").Trim();
			string formatted = "";

			for (int x = 0; x < t.Length; x++) 
			{
				if(x % 4 == 0) 
				{
					formatted += " ";
				}
				formatted += t.Substring(x, 1);
			}

			return formatted.Trim().ToUpper();
		}

		public bool GetLicenseFromFile(ref string licenseNo, ref string licenseKey)
		{
			try
			{
				DsLicense licenseData = new DsLicense();
				// Reads license.xml from the DraveVel folder rather than DataFolder and copies the
				// first row's number and key into the ref arguments. It returns false and leaves
				// them unchanged when the file is missing or unreadable or has no rows.
				licenseData.ReadXml(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DraveVel\\license.xml");
				if (licenseData.License.Count > 0)
				{
					licenseNo = licenseData.License[0].LicenseNo;
					licenseKey = licenseData.License[0].LicenseKey;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				// no license file
				return false;
			}
			return true;
		}

		public bool CheckLicense()
		{
            // Null stored values become empty strings, which fail the three-part check in the
            // overload below.
            string licenseNumber = (Settings.Settings[0].IslicenseNumberNull()) ? "" : Settings.Settings[0].licenseNumber;
			string licenseKey = (Settings.Settings[0].IslicenseKeyNull()) ? "" : Settings.Settings[0].licenseKey;

			return CheckLicense(licenseNumber, licenseKey); 
		}

		public bool CheckLicense(string licenseNumber, string licenseKey)
		{
			
			// The number must split on '-' into exactly three parts of 2, 5 and 6 characters, the
			// shape of 12-abcde-123456. The first part must parse to at least 4, the middle must
			// equal one of the two accepted codes ignoring case, and the last must parse to at
			// least 1234; a parse failure returns false.
			string[] lParts = licenseNumber.Split("-".ToCharArray());
			if (lParts.Length != 3)
				return false;
			if (lParts[0].Length != 2)
				return false;

			if (lParts[1].Length != 5)
				return false;
			if (lParts[2].Length != 6)
				return false;
			int val1;
			int val3; 

			try
			{
                val1 = Convert.ToInt32(lParts[0]);
                if (val1 < 4)
                    return false; 

				if (!lParts[1].ToLower().Equals("hl12x") && !lParts[1].ToLower().Equals("hl13x"))
					return false; 

                val3 = Convert.ToInt32(lParts[2]);
                if (val3 < 1234)
                    return false; 
			}
			catch
			{
				return false;
			}

			// calculate key
			string keyPart = "hl&"; 
			keyPart += licenseNumber.ToLower(); 
			string calcKey = MD5.Crypt(keyPart).ToLower(); 

			if (licenseKey.Replace("-", "").ToLower().Equals(calcKey)) 
				return true; 
			else
				return false; 
		}


		// windows version
		public struct OSVERSIONINFO 
		{
			/// <summary>
			/// Field order and the 128-character inline string follow the Win32 OSVERSIONINFO
			/// layout that GetVersionEx fills in.
			/// </summary>
			public int dwOSVersionInfoSize; 
			public int dwMajorVersion; 
			public int dwMinorVersion; 
			public int dwBuildNumber; 
			public int dwPlatformId;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] 
			public string szCSDVersion; 
		} 

		[DllImport("kernel32.Dll")] 
		public static extern short GetVersionEx(ref OSVERSIONINFO o); 

		// check if Service Pack applied 
		public static string GetServicePack() 
		{ 
			//Set the structure size 
			OSVERSIONINFO osVersionInfo = new OSVERSIONINFO(); 
			// The API reads this size to tell which structure version it was given, so it must be
			// set before the call.
			osVersionInfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFO)); 
			GetVersionEx(ref osVersionInfo);    
			// The return value of GetVersionEx is not checked; an empty service pack string yields
			// the fixed text instead.
			if (osVersionInfo.szCSDVersion == "")             
				return "No Service Pack Installed"; 
			else
				return osVersionInfo.szCSDVersion; 
		}
		
		// create temporary backups
		public void CreateTemporaryBackups()
		{
			// The yyyyMMddHHmmssfff format gives 17 digits down to milliseconds. The stamp is set
			// on the calling thread before the worker starts, so the worker and a later
			// RemoveTemporaryBackups build the same file names.
			_temporaryBackupTimestamp = DateTime.Now.ToString("yyyyMMddHHmmssfff"); 

			// The copying runs on a new foreground thread, so startup does not wait for it, and
			// Main reads settings while it runs.
			Thread bakThread = new Thread(new ThreadStart(CreateTemporaryBackupsThread)); 
			bakThread.Start(); 				
		}

		void CreateTemporaryBackupsThread()
		{
			// Copies salesorders.xml, salesorderrows.xml and customers.xml to so_, sor_ and cu_
			// files named with the stamp. File.Copy does not overwrite, and the first exception,
			// such as a missing source file on a first run, skips the remaining copies with no
			// report.
			try
			{
				// so
				string backupFile = DataFolder;
				backupFile += "\\salesorders.xml";

				string newBackupFile = DataFolder;
				newBackupFile += "\\so_";
				newBackupFile += _temporaryBackupTimestamp;
				newBackupFile += ".bak";

				File.Copy(backupFile, newBackupFile);

				// sor
				backupFile = DataFolder;
				backupFile += "\\salesorderrows.xml";

				newBackupFile = DataFolder;
				newBackupFile += "\\sor_";
				newBackupFile += _temporaryBackupTimestamp;
				newBackupFile += ".bak";

				File.Copy(backupFile, newBackupFile);

				// cu
				backupFile = DataFolder;
				backupFile += "\\customers.xml";

				newBackupFile = DataFolder;
				newBackupFile += "\\cu_";
				newBackupFile += _temporaryBackupTimestamp;
				newBackupFile += ".bak";

				File.Copy(backupFile, newBackupFile);

			}
			catch (Exception )
			{
				
			}
		}
		
		// remove temporary backups
		public void RemoveTemporaryBackups()
		{
			// There is nothing to remove when CreateTemporaryBackups has not set a stamp.
			if (_temporaryBackupTimestamp == null || _temporaryBackupTimestamp.Equals(""))
				return;

			Thread bakThread = new Thread(new ThreadStart(RemoveTemporaryBackupsThread));
			bakThread.Start();
		}

		void RemoveTemporaryBackupsThread()
		{
			// Deletes the three stamped files. File.Delete does not throw for a missing file, and
			// any other error ends the work silently.
			try
			{
				// so
				string backupFile = DataFolder;
				backupFile += "\\so_";
				backupFile += _temporaryBackupTimestamp;
				backupFile += ".bak";

				File.Delete(backupFile);

				// sor
				backupFile = DataFolder;
				backupFile += "\\sor_";
				backupFile += _temporaryBackupTimestamp;
				backupFile += ".bak";

				File.Delete(backupFile);

				// cu
				backupFile = DataFolder;
				backupFile += "\\cu_";
				backupFile += _temporaryBackupTimestamp;
				backupFile += ".bak";

				File.Delete(backupFile);
			}
			catch (Exception )
			{

			}
		}

		// dispose the forms kept for reuse, so that none is left to the finalizer
		public void DisposeForms()
		{
			// The fields are not cleared, so after this call the Open, Select and Edit methods
			// would find the disposed forms rather than create new ones.
			foreach (Form form in new Form[] { _termOfPaymentForm, _termOfPaymentsForm, _aboutForm, _helpForm, _requestToPayForm,
				_printRequestToPayForm, _copyForm, _upgradeCheckForm, _finvoiceAdvertForm, _settingsForm, _salesOrdersForm,
				_customersForm, _customerForm, _itemsForm, _itemForm, _salesOrderRowForm, _printForm, _sendForm })
			{
				if (form != null)
				{
					form.Dispose();
				}
			}
		}

		/// <summary>
		/// Both the DraveVel folder and its data subfolder must exist. If either is missing, a
		/// Yes/No box decides whether to create them; No, or a failure while creating, returns
		/// false, and Main then exits.
		/// </summary>
		static bool CheckUserDatabaseCreation()
		{
			// check directories
			if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DraveVel") || 
				!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DraveVel\\data"))
			{
				string message = "Kyseiselle Windows-käyttäjälle ei ole luotu DraveVel tietokantaa. Haluatko luoda sellaisen?"; 
				if (MessageBox.Show(message, "DraveVel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					try
					{
						CreateUserDatabase(); 
					}
#pragma warning disable 168
					catch (Exception ex)
					{
						MessageBox.Show("Tietokannan luominen epäonnistui! Ohjelma suljetaan."); 
						return false; 
					}
#pragma warning restore 168
				}
				else
				{
					return false; 
				}
			}
			return true; 
		}

		static void CreateUserDatabase()
		{
			// CreateDirectory does nothing for folders that already exist. Only the
			// term-of-payment list is seeded from the install folder, and File.Copy throws if the
			// source is missing or the target already exists, which the caller turns into false.
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DraveVel");
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DraveVel\\data"); 
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DraveVel\\temp"); 
			File.Copy(Application.StartupPath + "\\termofpayments.xml", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DraveVel\\data\\termofpayments.xml"); 
		}


        /// <summary>
        /// Receives exceptions left unhandled on the Windows Forms UI thread; Main wires it to
        /// Application.ThreadException.
        /// </summary>
        internal class ThreadExceptionHandler
        {
            public void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
            {
                try
                {
                    // An IndexOutOfRangeException whose stack trace names the PDF font's CharWidth
                    // method gets its own warning, and the program keeps running.
                    if (e.Exception != null && e.Exception is IndexOutOfRangeException &&
                        e.Exception.StackTrace != null &&
                        e.Exception.StackTrace.IndexOf("dbAutoTrack.PDFWriter.PDFFont.CharWidth") > 0)
                    {
                        // this is known error 
                        MessageBox.Show(
                            "PDF dokumenttia ei pystytty muodostamaan. Laskussa on käytetty erikoismerkkejä tai kyrillisiä kirjaimia. DraveVeln käyttämä PDF-komponentti ei pysty käsittelemään tiettyjä  erikoismerkkejä. Joissakin tilanteissa tämä merkki on ollut esimerkiksi hämäävästi väliviivan näköinen viiva, tai tekijänoikeusmerkki. Kun erikoismerkki poistetaan tai korvataan, ongelma poistuu.",
                            "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                        // check for XmlException
                    else if (e.Exception != null && e.Exception is XmlException)
                    {
                        // An XmlException gets its own warning, after which the application exits.
                        MessageBox.Show(
                            "Jokin DraveVeln laskujen tallentamiseen käyttämistä tiedostoista on vahingoittunut. Yksi mahdollinen vahingoittumisen syy on se, että tietokone on sammunut tai käynnistetty uudelleen DraveVeln ollessa käynnissä. Tällöin ohjelma ei ole pystynyt sulkemaan tiedostojaan.\n\nLaskutiedostot on tarkistettava. Ohjeita tarkistukseen on saatavilla DraveVeln tukisivuilta: http://www.invoicingsupport.example/ohjeet",
                            "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Application.Exit();
                    }
                    else
                    {
                        // Every other exception goes to ErrorHandler, and the program continues.
                        ErrorHandler.showError(e.Exception);
                    }

                }
                catch
                {
                    // If showing any of the messages above throws, a plain box with the message
                    // and stack trace is tried, and the application exits whether or not that
                    // succeeds.
                    try
                    {
                        MessageBox.Show(e.Exception.Message + "\n" + e.Exception.StackTrace, "Fatal Error",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        Application.Exit();
                    }
                }
            }
        }
	}
}
