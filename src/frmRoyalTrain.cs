/*
 * A fixed-layout dialog with a picture, three public labels for the caller to fill and an OK
 * button that closes a modal showing with DialogResult.OK, also on Enter.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Railway
{
    public class frmRoyalTrain : Form
    {
        private IContainer components;
        public PictureBox pbRoyalTrain;
        public Button btnOK;
        public Label lblGratulation;
        public Label lblZiel;
        public Label lblSonder;

        public frmRoyalTrain()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pbRoyalTrain = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblGratulation = new System.Windows.Forms.Label();
            this.lblZiel = new System.Windows.Forms.Label();
            this.lblSonder = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbRoyalTrain)).BeginInit();
            this.SuspendLayout();
            // 
            // pbRoyalTrain
            // 
            this.pbRoyalTrain.BackgroundImage = global::Railway.Properties.Resources.RoyalTrain;
            this.pbRoyalTrain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbRoyalTrain.Location = new System.Drawing.Point(111, 25);
            this.pbRoyalTrain.Margin = new System.Windows.Forms.Padding(4);
            this.pbRoyalTrain.Name = "pbRoyalTrain";
            this.pbRoyalTrain.Size = new System.Drawing.Size(293, 210);
            this.pbRoyalTrain.TabIndex = 0;
            this.pbRoyalTrain.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.BurlyWood;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(160, 565);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(160, 40);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // lblGratulation
            // 
            this.lblGratulation.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGratulation.Location = new System.Drawing.Point(54, 255);
            this.lblGratulation.Name = "lblGratulation";
            this.lblGratulation.Size = new System.Drawing.Size(360, 20);
            this.lblGratulation.TabIndex = 3;
            this.lblGratulation.Text = "Gratulation";
            this.lblGratulation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblZiel
            // 
            this.lblZiel.AutoSize = true;
            this.lblZiel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZiel.Location = new System.Drawing.Point(54, 285);
            this.lblZiel.MaximumSize = new System.Drawing.Size(360, 0);
            this.lblZiel.Name = "lblZiel";
            this.lblZiel.Size = new System.Drawing.Size(213, 16);
            this.lblZiel.TabIndex = 4;
            this.lblZiel.Text = "100 Züge haben ihr Ziel erreicht.";
            this.lblZiel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSonder
            // 
            this.lblSonder.AutoSize = true;
            this.lblSonder.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSonder.Location = new System.Drawing.Point(129, 320);
            this.lblSonder.MaximumSize = new System.Drawing.Size(400, 0);
            this.lblSonder.Name = "lblSonder";
            this.lblSonder.Size = new System.Drawing.Size(0, 16);
            this.lblSonder.TabIndex = 5;
            this.lblSonder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmRoyalTrain
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.ClientSize = new System.Drawing.Size(525, 629);
            this.Controls.Add(this.lblSonder);
            this.Controls.Add(this.lblZiel);
            this.Controls.Add(this.lblGratulation);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pbRoyalTrain);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRoyalTrain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RoyalTrain";
            ((System.ComponentModel.ISupportInitialize)(this.pbRoyalTrain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
