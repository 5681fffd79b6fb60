/*
 * A fixed dialog centred on the screen: a dark green panel holds a read-only, borderless multiline
 * text box and two centred labels, and two buttons below the panel close the window with OK or
 * Cancel.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Railway
{
    /// <summary>
    /// Welcome and goodbye window. Program sets every text and cuts the height: the buttons below
    /// panel1 only show in the demo.
    /// </summary>
    public class Splash : Form
    {
        private IContainer components;
        public Panel panel1;
        public TextBox txtWidmung;
        public Label lblVersion;
        public Label lblCopyright;
        public Button btnRegistrieren;
        public Button btnCancel;

        public Splash()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Program shows the splash, refreshes it and then sleeps. Under Mono a window shown just
        /// before is mapped only once its events are handled, so they are handled first;
        /// otherwise the sleep keeps the splash blank.
        /// </summary>
        public override void Refresh()
        {
            Application.DoEvents();
            base.Refresh();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter and Escape both act as btnCancel, so either key closes the window with Cancel;
        /// only a click on btnRegistrieren returns OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtWidmung = new System.Windows.Forms.TextBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.btnRegistrieren = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkGreen;
            this.panel1.Controls.Add(this.txtWidmung);
            this.panel1.Controls.Add(this.lblVersion);
            this.panel1.Controls.Add(this.lblCopyright);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 200);
            this.panel1.TabIndex = 0;
            // 
            // txtWidmung
            // 
            this.txtWidmung.BackColor = System.Drawing.Color.DarkGreen;
            this.txtWidmung.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWidmung.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWidmung.ForeColor = System.Drawing.Color.Yellow;
            this.txtWidmung.Location = new System.Drawing.Point(20, 20);
            this.txtWidmung.Multiline = true;
            this.txtWidmung.Name = "txtWidmung";
            this.txtWidmung.ReadOnly = true;
            this.txtWidmung.Size = new System.Drawing.Size(380, 110);
            this.txtWidmung.TabIndex = 0;
            this.txtWidmung.TabStop = false;
            this.txtWidmung.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblVersion
            // 
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(20, 140);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(380, 20);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCopyright
            // 
            this.lblCopyright.ForeColor = System.Drawing.Color.White;
            this.lblCopyright.Location = new System.Drawing.Point(20, 165);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(380, 20);
            this.lblCopyright.TabIndex = 2;
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRegistrieren
            // 
            this.btnRegistrieren.BackColor = System.Drawing.Color.Lime;
            this.btnRegistrieren.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnRegistrieren.Location = new System.Drawing.Point(40, 215);
            this.btnRegistrieren.Name = "btnRegistrieren";
            this.btnRegistrieren.Size = new System.Drawing.Size(150, 35);
            this.btnRegistrieren.TabIndex = 1;
            this.btnRegistrieren.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Lime;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(230, 215);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(150, 35);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // Splash
            // 
            this.AcceptButton = this.btnCancel;
            this.CancelButton = this.btnCancel;
            this.BackColor = System.Drawing.Color.Wheat;
            this.ClientSize = new System.Drawing.Size(420, 265);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRegistrieren);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Splash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
