namespace Railway
{
    partial class frmHilfe
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblArrow1 = new System.Windows.Forms.Label();
            this.lblStation1 = new System.Windows.Forms.Label();
            this.lblStation2 = new System.Windows.Forms.Label();
            this.lblArrow2 = new System.Windows.Forms.Label();
            this.lblStation3 = new System.Windows.Forms.Label();
            this.lblArrow3 = new System.Windows.Forms.Label();
            this.lblTrennlinie1 = new System.Windows.Forms.Label();
            this.tmrLok = new System.Windows.Forms.Timer(this.components);
            this.lblTrennlinie2 = new System.Windows.Forms.Label();
            this.lblOder = new System.Windows.Forms.Label();
            this.pbMaus1 = new System.Windows.Forms.PictureBox();
            this.pbF1Taste = new System.Windows.Forms.PictureBox();
            this.pbHand1 = new System.Windows.Forms.PictureBox();
            this.pbMaus0 = new System.Windows.Forms.PictureBox();
            this.pbStation2 = new System.Windows.Forms.PictureBox();
            this.pbStation1 = new System.Windows.Forms.PictureBox();
            this.pbStation0 = new System.Windows.Forms.PictureBox();
            this.lblSpitze1 = new System.Windows.Forms.Label();
            this.lblSpitze2 = new System.Windows.Forms.Label();
            this.lblSpitze3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pbLokFahrt = new System.Windows.Forms.PictureBox();
            this.pbSignal = new System.Windows.Forms.PictureBox();
            this.tmrSignal = new System.Windows.Forms.Timer(this.components);
            this.pbMaus2 = new System.Windows.Forms.PictureBox();
            this.pbHand2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbMaus1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbF1Taste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHand1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMaus0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStation2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStation1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStation0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLokFahrt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSignal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMaus2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHand2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.SpringGreen;
            this.btnExit.Location = new System.Drawing.Point(165, 487);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 40);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblArrow1
            // 
            this.lblArrow1.AutoSize = true;
            this.lblArrow1.Location = new System.Drawing.Point(76, 27);
            this.lblArrow1.Margin = new System.Windows.Forms.Padding(0);
            this.lblArrow1.Name = "lblArrow1";
            this.lblArrow1.Size = new System.Drawing.Size(40, 22);
            this.lblArrow1.TabIndex = 2;
            this.lblArrow1.Text = "-----";
            // 
            // lblStation1
            // 
            this.lblStation1.BackColor = System.Drawing.Color.Red;
            this.lblStation1.Location = new System.Drawing.Point(246, 17);
            this.lblStation1.Name = "lblStation1";
            this.lblStation1.Size = new System.Drawing.Size(67, 51);
            this.lblStation1.TabIndex = 4;
            // 
            // lblStation2
            // 
            this.lblStation2.BackColor = System.Drawing.Color.Blue;
            this.lblStation2.Location = new System.Drawing.Point(246, 81);
            this.lblStation2.Name = "lblStation2";
            this.lblStation2.Size = new System.Drawing.Size(67, 51);
            this.lblStation2.TabIndex = 8;
            // 
            // lblArrow2
            // 
            this.lblArrow2.AutoSize = true;
            this.lblArrow2.Location = new System.Drawing.Point(76, 92);
            this.lblArrow2.Margin = new System.Windows.Forms.Padding(0);
            this.lblArrow2.Name = "lblArrow2";
            this.lblArrow2.Size = new System.Drawing.Size(40, 22);
            this.lblArrow2.TabIndex = 6;
            this.lblArrow2.Text = "-----";
            // 
            // lblStation3
            // 
            this.lblStation3.BackColor = System.Drawing.Color.Brown;
            this.lblStation3.Location = new System.Drawing.Point(246, 146);
            this.lblStation3.Name = "lblStation3";
            this.lblStation3.Size = new System.Drawing.Size(67, 51);
            this.lblStation3.TabIndex = 12;
            // 
            // lblArrow3
            // 
            this.lblArrow3.AutoSize = true;
            this.lblArrow3.Location = new System.Drawing.Point(76, 157);
            this.lblArrow3.Margin = new System.Windows.Forms.Padding(0);
            this.lblArrow3.Name = "lblArrow3";
            this.lblArrow3.Size = new System.Drawing.Size(40, 22);
            this.lblArrow3.TabIndex = 10;
            this.lblArrow3.Text = "-----";
            // 
            // lblTrennlinie1
            // 
            this.lblTrennlinie1.BackColor = System.Drawing.Color.Black;
            this.lblTrennlinie1.Location = new System.Drawing.Point(10, 205);
            this.lblTrennlinie1.Name = "lblTrennlinie1";
            this.lblTrennlinie1.Size = new System.Drawing.Size(360, 4);
            this.lblTrennlinie1.TabIndex = 13;
            // 
            // tmrLok
            // 
            this.tmrLok.Interval = 200;
            this.tmrLok.Tick += new System.EventHandler(this.tmrTakt_Tick);
            // 
            // lblTrennlinie2
            // 
            this.lblTrennlinie2.BackColor = System.Drawing.Color.Black;
            this.lblTrennlinie2.Location = new System.Drawing.Point(12, 313);
            this.lblTrennlinie2.Name = "lblTrennlinie2";
            this.lblTrennlinie2.Size = new System.Drawing.Size(360, 4);
            this.lblTrennlinie2.TabIndex = 14;
            // 
            // lblOder
            // 
            this.lblOder.AutoSize = true;
            this.lblOder.Font = new System.Drawing.Font("Arial", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOder.Location = new System.Drawing.Point(68, 357);
            this.lblOder.Name = "lblOder";
            this.lblOder.Size = new System.Drawing.Size(48, 72);
            this.lblOder.TabIndex = 20;
            this.lblOder.Text = "/";
            // 
            // pbMaus1
            // 
            this.pbMaus1.BackColor = System.Drawing.Color.Transparent;
            this.pbMaus1.BackgroundImage = global::Railway.Properties.Resources.mouse_pointer;
            this.pbMaus1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbMaus1.Location = new System.Drawing.Point(135, 525);
            this.pbMaus1.Name = "pbMaus1";
            this.pbMaus1.Size = new System.Drawing.Size(20, 20);
            this.pbMaus1.TabIndex = 19;
            this.pbMaus1.TabStop = false;
            // 
            // pbF1Taste
            // 
            this.pbF1Taste.BackgroundImage = global::Railway.Properties.Resources.F1Taste;
            this.pbF1Taste.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbF1Taste.Location = new System.Drawing.Point(15, 365);
            this.pbF1Taste.Name = "pbF1Taste";
            this.pbF1Taste.Size = new System.Drawing.Size(50, 50);
            this.pbF1Taste.TabIndex = 18;
            this.pbF1Taste.TabStop = false;
            // 
            // pbHand1
            // 
            this.pbHand1.BackColor = System.Drawing.Color.Transparent;
            this.pbHand1.BackgroundImage = global::Railway.Properties.Resources.hand_cursor;
            this.pbHand1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbHand1.Location = new System.Drawing.Point(30, 525);
            this.pbHand1.Name = "pbHand1";
            this.pbHand1.Size = new System.Drawing.Size(20, 20);
            this.pbHand1.TabIndex = 17;
            this.pbHand1.TabStop = false;
            // 
            // pbMaus0
            // 
            this.pbMaus0.BackColor = System.Drawing.Color.Transparent;
            this.pbMaus0.BackgroundImage = global::Railway.Properties.Resources.mouse_pointer;
            this.pbMaus0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbMaus0.Location = new System.Drawing.Point(178, 279);
            this.pbMaus0.Name = "pbMaus0";
            this.pbMaus0.Size = new System.Drawing.Size(20, 20);
            this.pbMaus0.TabIndex = 16;
            this.pbMaus0.TabStop = false;
            // 
            // pbStation2
            // 
            this.pbStation2.BackgroundImage = global::Railway.Properties.Resources.Bahnhof_rechtsoben;
            this.pbStation2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbStation2.Location = new System.Drawing.Point(170, 148);
            this.pbStation2.Name = "pbStation2";
            this.pbStation2.Size = new System.Drawing.Size(63, 47);
            this.pbStation2.TabIndex = 11;
            this.pbStation2.TabStop = false;
            // 
            // pbStation1
            // 
            this.pbStation1.BackgroundImage = global::Railway.Properties.Resources.Bahnhof_rechtsunten;
            this.pbStation1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbStation1.Location = new System.Drawing.Point(170, 82);
            this.pbStation1.Name = "pbStation1";
            this.pbStation1.Size = new System.Drawing.Size(63, 47);
            this.pbStation1.TabIndex = 7;
            this.pbStation1.TabStop = false;
            // 
            // pbStation0
            // 
            this.pbStation0.BackgroundImage = global::Railway.Properties.Resources.Bahnhof_links;
            this.pbStation0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbStation0.Location = new System.Drawing.Point(172, 16);
            this.pbStation0.Name = "pbStation0";
            this.pbStation0.Size = new System.Drawing.Size(63, 47);
            this.pbStation0.TabIndex = 3;
            this.pbStation0.TabStop = false;
            // 
            // lblSpitze1
            // 
            this.lblSpitze1.AutoSize = true;
            this.lblSpitze1.Location = new System.Drawing.Point(116, 29);
            this.lblSpitze1.Margin = new System.Windows.Forms.Padding(0);
            this.lblSpitze1.Name = "lblSpitze1";
            this.lblSpitze1.Size = new System.Drawing.Size(21, 22);
            this.lblSpitze1.TabIndex = 21;
            this.lblSpitze1.Text = ">";
            // 
            // lblSpitze2
            // 
            this.lblSpitze2.AutoSize = true;
            this.lblSpitze2.Location = new System.Drawing.Point(113, 94);
            this.lblSpitze2.Margin = new System.Windows.Forms.Padding(0);
            this.lblSpitze2.Name = "lblSpitze2";
            this.lblSpitze2.Size = new System.Drawing.Size(21, 22);
            this.lblSpitze2.TabIndex = 22;
            this.lblSpitze2.Text = ">";
            // 
            // lblSpitze3
            // 
            this.lblSpitze3.AutoSize = true;
            this.lblSpitze3.Location = new System.Drawing.Point(113, 159);
            this.lblSpitze3.Margin = new System.Windows.Forms.Padding(0);
            this.lblSpitze3.Name = "lblSpitze3";
            this.lblSpitze3.Size = new System.Drawing.Size(21, 22);
            this.lblSpitze3.TabIndex = 23;
            this.lblSpitze3.Text = ">";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(10, 471);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(360, 4);
            this.label1.TabIndex = 24;
            // 
            // pbLokFahrt
            // 
            this.pbLokFahrt.BackColor = System.Drawing.Color.Transparent;
            this.pbLokFahrt.Location = new System.Drawing.Point(12, 215);
            this.pbLokFahrt.Name = "pbLokFahrt";
            this.pbLokFahrt.Size = new System.Drawing.Size(355, 90);
            this.pbLokFahrt.TabIndex = 25;
            this.pbLokFahrt.TabStop = false;
            this.pbLokFahrt.Paint += new System.Windows.Forms.PaintEventHandler(this.pbLokFahrt_Paint);
            // 
            // pbSignal
            // 
            this.pbSignal.BackColor = System.Drawing.Color.Transparent;
            this.pbSignal.Location = new System.Drawing.Point(12, 325);
            this.pbSignal.Name = "pbSignal";
            this.pbSignal.Size = new System.Drawing.Size(355, 138);
            this.pbSignal.TabIndex = 26;
            this.pbSignal.TabStop = false;
            this.pbSignal.Paint += new System.Windows.Forms.PaintEventHandler(this.pbSignal_Paint);
            // 
            // tmrSignal
            // 
            this.tmrSignal.Tick += new System.EventHandler(this.tmrSignal_Tick);
            // 
            // pbMaus2
            // 
            this.pbMaus2.BackColor = System.Drawing.Color.Transparent;
            this.pbMaus2.BackgroundImage = global::Railway.Properties.Resources.mouse_pointer;
            this.pbMaus2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbMaus2.Location = new System.Drawing.Point(135, 489);
            this.pbMaus2.Name = "pbMaus2";
            this.pbMaus2.Size = new System.Drawing.Size(20, 20);
            this.pbMaus2.TabIndex = 27;
            this.pbMaus2.TabStop = false;
            // 
            // pbHand2
            // 
            this.pbHand2.BackColor = System.Drawing.Color.Transparent;
            this.pbHand2.BackgroundImage = global::Railway.Properties.Resources.hand_cursor;
            this.pbHand2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbHand2.Location = new System.Drawing.Point(30, 489);
            this.pbHand2.Name = "pbHand2";
            this.pbHand2.Size = new System.Drawing.Size(20, 20);
            this.pbHand2.TabIndex = 28;
            this.pbHand2.TabStop = false;
            // 
            // frmHilfe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AntiqueWhite;
            this.ClientSize = new System.Drawing.Size(392, 534);
            this.ControlBox = false;
            this.Controls.Add(this.pbHand2);
            this.Controls.Add(this.pbMaus2);
            this.Controls.Add(this.pbSignal);
            this.Controls.Add(this.pbLokFahrt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblSpitze3);
            this.Controls.Add(this.lblSpitze2);
            this.Controls.Add(this.lblSpitze1);
            this.Controls.Add(this.lblOder);
            this.Controls.Add(this.pbMaus1);
            this.Controls.Add(this.pbF1Taste);
            this.Controls.Add(this.pbHand1);
            this.Controls.Add(this.pbMaus0);
            this.Controls.Add(this.lblTrennlinie2);
            this.Controls.Add(this.lblTrennlinie1);
            this.Controls.Add(this.lblStation3);
            this.Controls.Add(this.pbStation2);
            this.Controls.Add(this.lblArrow3);
            this.Controls.Add(this.lblStation2);
            this.Controls.Add(this.pbStation1);
            this.Controls.Add(this.lblArrow2);
            this.Controls.Add(this.lblStation1);
            this.Controls.Add(this.pbStation0);
            this.Controls.Add(this.lblArrow1);
            this.Controls.Add(this.btnExit);
            this.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.MinimizeBox = false;
            this.Name = "frmHilfe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hilfe";
            this.Load += new System.EventHandler(this.frmHilfe_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmHilfe_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pbMaus1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbF1Taste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHand1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMaus0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStation2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStation1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStation0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLokFahrt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSignal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMaus2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHand2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblArrow1;
        private System.Windows.Forms.Label lblStation1;
        private System.Windows.Forms.Label lblStation2;
        public System.Windows.Forms.PictureBox pbStation1;
        private System.Windows.Forms.Label lblArrow2;
        private System.Windows.Forms.Label lblStation3;
        public System.Windows.Forms.PictureBox pbStation2;
        private System.Windows.Forms.Label lblArrow3;
        private System.Windows.Forms.Label lblTrennlinie1;
        private System.Windows.Forms.Timer tmrLok;
        private System.Windows.Forms.Label lblTrennlinie2;
        private System.Windows.Forms.PictureBox pbMaus0;
        private System.Windows.Forms.PictureBox pbHand1;
        private System.Windows.Forms.PictureBox pbF1Taste;
        private System.Windows.Forms.PictureBox pbMaus1;
        private System.Windows.Forms.Label lblOder;
        private System.Windows.Forms.Label lblSpitze1;
        private System.Windows.Forms.Label lblSpitze2;
        private System.Windows.Forms.Label lblSpitze3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pbLokFahrt;
        private System.Windows.Forms.PictureBox pbSignal;
        private System.Windows.Forms.Timer tmrSignal;
        private System.Windows.Forms.PictureBox pbMaus2;
        private System.Windows.Forms.PictureBox pbHand2;
        public System.Windows.Forms.PictureBox pbStation0;
    }
}
