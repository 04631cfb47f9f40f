/*
 * Lets the user pick a document template for one document type and stores the choice as that
 * type's default. Assigning DocumentType copies the matching templates from the client's settings
 * into the combo box and a parallel list of IDs, then preselects the stored default if present.
 * The combo's change event tracks the chosen index, OK writes the matching ID back and saves the
 * settings, and RequestTemplateID shows the dialog and returns that ID or -1.
 */
using dravevel;
using dravevel.webservice.calrevio;
using System;
using System.Windows.Forms;
namespace dravevel {
    public class CalrevioTemplateSelectForm : BaseForm
    {
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.cbTemplates = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(178, 97);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(128, 32);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Peruuta";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(42, 97);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(128, 32);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cbTemplates
            // 
            this.cbTemplates.DisplayMember = "Description";
            this.cbTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTemplates.FormattingEnabled = true;
            this.cbTemplates.Location = new System.Drawing.Point(42, 43);
            this.cbTemplates.Name = "cbTemplates";
            this.cbTemplates.Size = new System.Drawing.Size(264, 21);
            this.cbTemplates.TabIndex = 4;
            this.cbTemplates.ValueMember = "Template.TemplateID";
            this.cbTemplates.SelectedIndexChanged += new System.EventHandler(this.cbTemplates_SelectedIndexChanged);
            // 
            // CalrevioTemplateSelectForm
            // 
            this.ClientSize = new System.Drawing.Size(349, 141);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cbTemplates);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalrevioTemplateSelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Valitse dokumenttipohja";
            this.ResumeLayout(false);
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ComboBox cbTemplates;
        #endregion
        /// <summary>
        /// Setting this rebuilds the list at once, so it must be assigned before the dialog is
        /// shown; assigning it again discards the earlier list and selection.
        /// </summary>
        public string DocumentType
        {
            get { return _docType; }
            set
            {
                _docType = value;
                PopulateForm();
            }
        }
        /// <summary>
        /// Index into both cbTemplates.Items and _IDs, or -1 when no usable template is chosen.
        /// </summary>
        private int _selectedTemplateIndex = -1;
        private string _docType;
        /// <summary>
        /// Template IDs in the same order as the combo box items, so position i here belongs to
        /// item i there.
        /// </summary>
        private System.Collections.Generic.List<int> _IDs = new System.Collections.Generic.List<int>();
        public CalrevioTemplateSelectForm()
        {
            InitializeComponent();
        }
        private void PopulateForm() {
            cbTemplates.Items.Clear();
            _IDs.Clear();
            // Each template whose DocumentType equals _docType is added to _IDs and to the combo
            // together, which keeps the two lists aligned.
            for (int i = 0; i < Client.GetInstance().CalrevioSettings.Template.Count; i++)
            {
                if (Client.GetInstance().CalrevioSettings.Template[i].DocumentType == _docType)
                {
                    _IDs.Add(Client.GetInstance().CalrevioSettings.Template[i].TemplateID);
                    cbTemplates.Items.Add(Client.GetInstance().CalrevioSettings.Template[i]);
                }
            }
            if (_IDs.Count > 0)
            {
                // Falls back to the first template when this type has no stored default or the
                // stored ID is not among the listed templates.
                int selectedIndex = 0;
                if (DocumentType == "iPostInvoice" && !Client.GetInstance().Settings.Settings[0].IsiPostInvoiceDefaultTemplateNull())
                {
                    for (int i = 0; i < cbTemplates.Items.Count; i++)
                    {
                        if (((DsCalrevioSettings.TemplateRow)cbTemplates.Items[i]).TemplateID == Client.GetInstance().Settings.Settings[0].iPostInvoiceDefaultTemplate)
                        {
                            selectedIndex = i;
                            break;
                        }
                    }
                }
                if (DocumentType == "iPostRequestToPay" && !Client.GetInstance().Settings.Settings[0].IsiPostRequestToPayDefaultTemplateNull())
                {
                    for (int i = 0; i < cbTemplates.Items.Count; i++)
                    {
                        if (((DsCalrevioSettings.TemplateRow)cbTemplates.Items[i]).TemplateID == Client.GetInstance().Settings.Settings[0].iPostRequestToPayDefaultTemplate)
                        {
                            selectedIndex = i;
                            break;
                        }
                    }
                }
                if (DocumentType == "FinvoiceInvoice" && !Client.GetInstance().Settings.Settings[0].IsFinvoiceInvoiceDefaultTemplateNull())
                {
                    for (int i = 0; i < cbTemplates.Items.Count; i++)
                    {
                        if (((DsCalrevioSettings.TemplateRow)cbTemplates.Items[i]).TemplateID == Client.GetInstance().Settings.Settings[0].FinvoiceInvoiceDefaultTemplate)
                        {
                            selectedIndex = i;
                            break;
                        }
                    }
                }
                // Setting SelectedIndex raises SelectedIndexChanged, which stores it in
                // _selectedTemplateIndex.
                cbTemplates.SelectedIndex = selectedIndex;
            }
        }
        /// <summary>
        /// Runs before the button's DialogResult closes the form. It stores the chosen template's
        /// ID as the default for the current type, so the next PopulateForm preselects it. For any
        /// other type nothing is stored, but the settings are still saved.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            switch (_docType)
            {
                case "iPostInvoice":
                    // _selectedTemplateIndex is a combo index into _IDs, not a template ID.
                    Client.GetInstance().Settings.Settings[0].iPostInvoiceDefaultTemplate = _IDs[_selectedTemplateIndex];
                    break;
                case "iPostRequestToPay":
                    Client.GetInstance().Settings.Settings[0].iPostRequestToPayDefaultTemplate = _IDs[_selectedTemplateIndex];
                    break;
                case "FinvoiceInvoice":
                    Client.GetInstance().Settings.Settings[0].FinvoiceInvoiceDefaultTemplate = _IDs[_selectedTemplateIndex];
                    break;
            }
            Client.GetInstance().SaveSettings();
        }
        public int RequestTemplateID()
        {
            // A cancelled dialog or an empty template list both yield -1; otherwise the combo
            // index is mapped to its template ID through _IDs.
            if (ShowDialog() != DialogResult.OK || _selectedTemplateIndex == -1)
            {
                return -1;
            }
            else
            {
                return _IDs[_selectedTemplateIndex];
            }
        }
        /// <summary>
        /// With an empty list no window opens: a message is shown, the index is forced to -1 and OK
        /// is returned, so RequestTemplateID still returns -1.
        /// </summary>
        public DialogResult ShowDialog()
        {
            if (cbTemplates.Items.Count == 0)
            {
                MessageBox.Show("Yhtään sopivaa tulostepohjaa ei ole saatavilla.");
                _selectedTemplateIndex = -1;
                return DialogResult.OK;
            }
            return base.ShowDialog();
        }
        private void cbTemplates_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _selectedTemplateIndex = cbTemplates.SelectedIndex;
        }
        /// <summary>
        /// Clears the selection so that a cancelled dialog reports no template even if one was
        /// highlighted.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e) {
            _selectedTemplateIndex = -1;
        }
    }
}
