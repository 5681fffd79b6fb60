using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace Railway
{
    partial class Optionen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public SplitContainer spcOptions;
        public CheckedListBox clbGalerie;
        private Label lblGalerie;
        public Button btnGalerie;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.spcOptions = new System.Windows.Forms.SplitContainer();
            this.btnGalerie = new System.Windows.Forms.Button();
            this.clbGalerie = new System.Windows.Forms.CheckedListBox();
            this.lblGalerie = new System.Windows.Forms.Label();
            this.spcOptions.Panel2.SuspendLayout();
            this.spcOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcOptions
            // 
            this.spcOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcOptions.IsSplitterFixed = true;
            this.spcOptions.Location = new System.Drawing.Point(0, 0);
            this.spcOptions.Name = "spcOptions";
            this.spcOptions.Panel2.Controls.Add(this.btnGalerie);
            this.spcOptions.Panel2.Controls.Add(this.clbGalerie);
            this.spcOptions.Panel2.Controls.Add(this.lblGalerie);
            this.spcOptions.Size = new System.Drawing.Size(694, 625);
            this.spcOptions.SplitterDistance = 450;
            this.spcOptions.TabIndex = 0;
            // 
            // btnGalerie
            // 
            this.btnGalerie.BackColor = System.Drawing.Color.Lime;
            this.btnGalerie.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnGalerie.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGalerie.Location = new System.Drawing.Point(0, 585);
            this.btnGalerie.Name = "btnGalerie";
            this.btnGalerie.Size = new System.Drawing.Size(240, 40);
            this.btnGalerie.TabIndex = 2;
            this.btnGalerie.Text = "Galerie wechseln";
            this.btnGalerie.UseVisualStyleBackColor = false;
            this.btnGalerie.Click += new System.EventHandler(this.btnGalerie_Click);
            // 
            // clbGalerie
            // 
            this.clbGalerie.BackColor = System.Drawing.Color.Snow;
            this.clbGalerie.CheckOnClick = true;
            this.clbGalerie.FormattingEnabled = true;
            this.clbGalerie.Location = new System.Drawing.Point(0, 37);
            this.clbGalerie.Name = "clbGalerie";
            this.clbGalerie.Size = new System.Drawing.Size(240, 548);
            this.clbGalerie.TabIndex = 1;
            this.clbGalerie.SelectedIndexChanged += new System.EventHandler(this.clbGalerie_SelectedIndexChanged);
            // 
            // lblGalerie
            // 
            this.lblGalerie.BackColor = System.Drawing.Color.Wheat;
            this.lblGalerie.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGalerie.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGalerie.Location = new System.Drawing.Point(0, 0);
            this.lblGalerie.Name = "lblGalerie";
            this.lblGalerie.Size = new System.Drawing.Size(240, 36);
            this.lblGalerie.TabIndex = 0;
            this.lblGalerie.Text = "Galerie";
            this.lblGalerie.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Optionen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Snow;
            this.ClientSize = new System.Drawing.Size(694, 625);
            this.ControlBox = false;
            this.Controls.Add(this.spcOptions);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "Optionen";
            this.Text = "Optionen";
            this.spcOptions.Panel2.ResumeLayout(false);
            this.spcOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public int neueSprache;
        public PictureBox Station0;
        public PictureBox Station1;
        public PictureBox Station2;
    }
}
