/*
 * Lays out a fixed-size prompt dialog with a label, a text box, a red error label and two buttons
 * whose DialogResult closes the form as OK or Cancel when it runs under ShowDialog.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Railway
{
    /// <summary>
    /// Entry of the registration code. OK is the AcceptButton; Cancel ends the registration.
    /// </summary>
    public class frmInputBox : Form
    {
        private IContainer components;
        public Label lblEingabe;
        public TextBox txtName;
        public Label lblFehlermeldung;
        public Button btnOK;
        public Button btnAbbruch;

        public frmInputBox()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            // Frees the container only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblEingabe = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblFehlermeldung = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAbbruch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblEingabe
            // 
            this.lblEingabe.Location = new System.Drawing.Point(20, 15);
            this.lblEingabe.Name = "lblEingabe";
            this.lblEingabe.Size = new System.Drawing.Size(440, 20);
            this.lblEingabe.TabIndex = 0;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(20, 40);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(440, 22);
            this.txtName.TabIndex = 1;
            // 
            // lblFehlermeldung
            // 
            this.lblFehlermeldung.ForeColor = System.Drawing.Color.Red;
            this.lblFehlermeldung.Location = new System.Drawing.Point(20, 70);
            this.lblFehlermeldung.Name = "lblFehlermeldung";
            this.lblFehlermeldung.Size = new System.Drawing.Size(440, 20);
            this.lblFehlermeldung.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(250, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            // 
            // btnAbbruch
            // 
            this.btnAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbruch.Location = new System.Drawing.Point(360, 100);
            this.btnAbbruch.Name = "btnAbbruch";
            this.btnAbbruch.Size = new System.Drawing.Size(100, 30);
            this.btnAbbruch.TabIndex = 4;
            this.btnAbbruch.Text = "Cancel";
            // 
            // frmInputBox
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAbbruch;
            this.ClientSize = new System.Drawing.Size(480, 145);
            this.Controls.Add(this.btnAbbruch);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblFehlermeldung);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblEingabe);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInputBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
