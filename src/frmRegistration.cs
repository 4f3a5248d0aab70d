/*
 * Records a registration key. Register, or Enter as AcceptButton, inserts the typed text as a new
 * RegCode row and closes the dialog with OK. The database path comes from
 * frmMain.m_sDataSourcePath when the form is constructed. Close, or Escape as CancelButton, closes
 * with Cancel and writes nothing.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace SpiritualJournalPCCompanion {
    /// <summary>
    /// Shown on the first run and by Help > Register. Register stores the key typed into RegCode
    /// and closes; it judges no key, since frmMain.IsRegistered is the only check.
    /// </summary>
    public class frmRegistration : System.Windows.Forms.Form {
        private System.Windows.Forms.Label lblTrial;
        private System.Windows.Forms.Label lblRegKey;
        private System.Windows.Forms.TextBox txtRegKey;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Button btnClose;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The same database as frmMain's.
        /// </summary>
        private string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
        + frmMain.m_sDataSourcePath + ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;";

        public frmRegistration() {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.lblTrial = new System.Windows.Forms.Label();
            this.lblRegKey = new System.Windows.Forms.Label();
            this.txtRegKey = new System.Windows.Forms.TextBox();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTrial
            // 
            this.lblTrial.Location = new System.Drawing.Point(16, 16);
            this.lblTrial.Name = "lblTrial";
            this.lblTrial.Size = new System.Drawing.Size(360, 64);
            this.lblTrial.TabIndex = 0;
            this.lblTrial.Text = "This program runs as a 30 day trial. Please purchase and register this product online at http://www.oblador.example and enter your registration key below.";
            // 
            // lblRegKey
            // 
            this.lblRegKey.Location = new System.Drawing.Point(16, 91);
            this.lblRegKey.Name = "lblRegKey";
            this.lblRegKey.Size = new System.Drawing.Size(104, 23);
            this.lblRegKey.TabIndex = 1;
            this.lblRegKey.Text = "Registration Key:";
            // 
            // txtRegKey
            // 
            this.txtRegKey.Location = new System.Drawing.Point(120, 88);
            this.txtRegKey.Name = "txtRegKey";
            this.txtRegKey.Size = new System.Drawing.Size(256, 20);
            this.txtRegKey.TabIndex = 2;
            this.txtRegKey.Text = "";
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(220, 124);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(75, 23);
            this.btnRegister.TabIndex = 3;
            this.btnRegister.Text = "&Register";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(301, 124);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "&Close";
            // 
            // frmRegistration
            // 
            this.AcceptButton = this.btnRegister;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(392, 160);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btnClose,
                                                                          this.btnRegister,
                                                                          this.txtRegKey,
                                                                          this.lblRegKey,
                                                                          this.lblTrial});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegistration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registration";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// An empty box stores nothing.
        /// </summary>
        private void btnRegister_Click(object sender, System.EventArgs e) {

            // Only an exactly empty string is skipped, so a key of spaces is still stored; either
            // way the dialog ends with OK below.
            if (this.txtRegKey.Text != "") {
                using (OleDbConnection oCn = new OleDbConnection(connStr)) {

                    oCn.Open();

                    // The ? placeholder binds by position in OLE DB, and the key goes in as a
                    // parameter value rather than into the SQL text.
                    OleDbCommand oCmd = new OleDbCommand("INSERT INTO RegCode(RegKey) VALUES (?)", oCn);

                    oCmd.Parameters.Add(new OleDbParameter("RegKey", OleDbType.VarChar)).Value = this.txtRegKey.Text;

                    // Only the insert is inside try. Each provider error gets its own message box,
                    // and the dialog still closes with OK afterwards.
                    try {
                        oCmd.ExecuteNonQuery();
                    }
                    catch (OleDbException oleDbException) {
                        for (int i=0; i < oleDbException.Errors.Count; i++) {
                            MessageBox.Show("Error: " + oleDbException.Errors[i].ToString() + "\n");
                        }
                    }
                }
            }

            // Reached for empty text too, so OK here means only that Register was pressed.
            this.DialogResult = DialogResult.OK;
        }
    }
}
