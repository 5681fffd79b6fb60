/*
 * Runs the game window. The constructor places twelve levers and twelve signals on the layout
 * picture, hands them, the model and the train colours to a Regie, and applies the saved options.
 * A 100 ms timer drives play: each tick may start a train, lets Regie move every train, recolours
 * the entries, repaints, and ends the game once Regie reports an Abbruch. Levers, F-keys and
 * clicks on trains change the shared model between ticks. The Optionen and Hilfe dialogs stop the
 * timer while they are open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Railway
{
    /// <summary>
    /// The main window: the layout on a 900×600 surface with twelve levers and twelve signals,
    /// the three stations, Score and Highscore, a comment line and the buttons.
    /// </summary>
    class Weichensteller : Form
    {
        private IContainer components;
        public PictureBox pbAnlage;
        public Label lblScore;
        public Label lblHighscore;
        public Label lblKommentar;
        public Button btnStart;
        public Button btnPause;
        public Button btnOptionen;
        public Button btnHilfe;
        public Button btnEnde;
        public Timer tmrSpiel;

        /// <summary>
        /// The same model is given to regie, drawn by pbAnlage_Paint, and has its switch positions
        /// set by Hebel_AbbiegenChanged.
        /// </summary>
        public Anlage Modell = new Anlage();
        /// <summary>
        /// Hebel[i], Signale[i] and Modell.Weichen[i] all belong to switch i; the event handler and
        /// the F-key mapping rely on these matching indexes.
        /// </summary>
        public Kontrolle[] Hebel = new Kontrolle[12];
        public Signal[] Signale = new Signal[12];
        /// <summary>
        /// One colour per station. The array object is passed to Regie, and uebernehmeOptionen
        /// refills it element by element.
        /// </summary>
        public Color[] LokFarbe = new Color[3];
        /// <summary>
        /// Entries A to E: red while a train started there has not yet passed its start switch.
        /// </summary>
        public Color[] FarbeEinfahrt = { Color.Blue, Color.Blue, Color.Blue, Color.Blue, Color.Blue };
        public Regie regie;
        public Optionen optionen = new Optionen();
        /// <summary>
        /// Set from the constructor argument and passed on to every Regie and Lok call that takes
        /// it.
        /// </summary>
        private bool test;
        private int sprache;
        /// <summary>
        /// Counts timer ticks since the last Start. Zero with the timer stopped means no game has
        /// run yet, and beschrifte then shows the start hint.
        /// </summary>
        private int ticks;
        private bool pausiert;
        /// <summary>
        /// The latest new-train message; it is shown on each tick unless the royal train's own
        /// comment takes precedence.
        /// </summary>
        private string zugKommentar;

        public Weichensteller(bool mitTrucks)
        {
            // Must run first, because the levers and signals below are parented to pbAnlage.
            InitializeComponent();
            test = mitTrucks;
            sprache = Sprache.indexSprache;
            for (int i = 0; i < 12; i++)
            {
                Hebel[i] = new Kontrolle(i);
                Hebel[i].Parent = pbAnlage;
                Hebel[i].AbbiegenChanged += Hebel_AbbiegenChanged;
                Signale[i] = new Signal(i);
                Signale[i].Parent = pbAnlage;
            }
            // Created only after both arrays are filled, since Regie receives them.
            regie = new Regie(Modell, Signale, Hebel, LokFarbe);
            // The saved choice goes into the dialog and is applied. All colours are cleared first,
            // so that no station's colour is enabled again for another station on the way.
            optionen.rdbSprache[sprache].Checked = true;
            int[] farben = { Properties.Settings.Default.Farbe0, Properties.Settings.Default.Farbe1, Properties.Settings.Default.Farbe2 };
            for (int j = 0; j < 3; j++)
            {
                for (int i = 0; i < Optionen.AnzahlFarben; i++)
                {
                    optionen.rdbFarbe[j, i].Checked = false;
                }
            }
            for (int j = 0; j < 3; j++)
            {
                optionen.rdbFarbe[j, farben[j]].Checked = true;
            }
            if (Properties.Settings.Default.Galerie)
            {
                optionen.rdbGalerie.Checked = true;
                foreach (int k in new[] { Properties.Settings.Default.Station0, Properties.Settings.Default.Station1, Properties.Settings.Default.Station2 })
                {
                    // A saved station index beyond the gallery's item count is skipped instead of
                    // being checked.
                    if (k < optionen.clbGalerie.Items.Count)
                    {
                        optionen.clbGalerie.SetItemChecked(k, true);
                    }
                }
                optionen.save_Konfiguration();                  // shows the checked pictures
            }
            // Applies language and colours, and labels every control, so the window opens in the
            // saved state.
            uebernehmeOptionen();
        }

        /// <summary>
        /// Returns the index of the checked colour radio button for the station. The loop stops at
        /// the last index, so if nothing is checked it returns AnzahlFarben − 1. For example, with
        /// the third button checked, i stops at 2.
        /// </summary>
        private int farbe(int station)
        {
            int i = 0;
            while (!optionen.rdbFarbe[station, i].Checked && i < Optionen.AnzahlFarben - 1)
            {
                i++;
            }
            return i;
        }

        private void uebernehmeOptionen()
        {
            // The chained assignment puts the dialog's language into Sprache.indexSprache,
            // regie.aktuelleSprache and sprache at once.
            sprache = Sprache.indexSprache = regie.aktuelleSprache = optionen.neueSprache;
            for (int j = 0; j < 3; j++)
            {
                LokFarbe[j] = optionen.Farben[farbe(j)];
            }
            beschrifte();
            pbAnlage.Invalidate();
        }

        /// <summary>
        /// Save (Yes) applies the dialog and keeps it in the settings, Set (OK) applies it for this
        /// run, Cancel restores the dialog. The game waits meanwhile.
        /// </summary>
        private void btnOptionen_Click(object sender, EventArgs e)
        {
            // Remembers whether the game was running, so that a paused or ended game stays stopped
            // after the dialog closes.
            bool lief = tmrSpiel.Enabled;
            tmrSpiel.Stop();
            optionen.save_Konfiguration();
            DialogResult antwort = optionen.ShowDialog(this);
            if (antwort == DialogResult.Yes || antwort == DialogResult.OK)
            {
                uebernehmeOptionen();
            }
            else
            {
                optionen.reset_Konfiguration();
            }
            if (antwort == DialogResult.Yes)
            {
                // Written after uebernehmeOptionen, so sprache already holds the newly chosen
                // language.
                Properties.Settings.Default.Sprache = sprache;
                Properties.Settings.Default.Farbe0 = farbe(0);
                Properties.Settings.Default.Farbe1 = farbe(1);
                Properties.Settings.Default.Farbe2 = farbe(2);
                Properties.Settings.Default.Galerie = optionen.rdbGalerie.Checked;
                Properties.Settings.Default.Save();
            }
            if (lief)
            {
                tmrSpiel.Start();
            }
        }

        private void btnHilfe_Click(object sender, EventArgs e)
        {
            bool lief = tmrSpiel.Enabled;
            tmrSpiel.Stop();
            using (frmHilfe hilfe = new frmHilfe())
            {
                // The help window gets its own copy of the colours; the using block disposes it
                // after it closes.
                hilfe.LokFarbe = (Color[])LokFarbe.Clone();
                hilfe.ShowDialog(this);
            }
            if (lief)
            {
                tmrSpiel.Start();
            }
        }

        private void beschrifte()
        {
            Text = Sprache.tControl[sprache, 9];
            btnStart.Text = Sprache.tControl[sprache, 3];
            btnPause.Text = Sprache.tControl[sprache, pausiert ? 5 : 4];
            btnOptionen.Text = Sprache.tControl[sprache, 7];
            btnHilfe.Text = Sprache.tControl[sprache, 8];
            btnEnde.Text = Sprache.tControl[sprache, 6];
            zeigePunkte();
            // Only the paused and the not-yet-started states set the comment here. During and
            // after a game, the tick and spielEnde write it.
            if (pausiert)
            {
                lblKommentar.Text = Sprache.tWeiter[sprache];
            }
            else if (ticks == 0 && !tmrSpiel.Enabled)
            {
                lblKommentar.Text = Sprache.tStart[sprache];
            }
        }

        private void zeigePunkte()
        {
            lblScore.Text = Sprache.tControl[sprache, 0] + ": " + regie.zuege;
            // The high score is read from the settings; only spielEnde raises it.
            lblHighscore.Text = Sprache.tControl[sprache, 1] + ": " + Properties.Settings.Default.Highscore;
        }

        private void pbAnlage_Paint(object sender, PaintEventArgs pea)
        {
            Graphics g = pea.Graphics;
            Modell.zeichneGleisplan(g, FarbeEinfahrt);
            for (int j = 0; j < 3; j++)
            {
                // Each station picture sits beside its two stop points, framed in its colour.
                Point a = Lok.Haltepunkt[j, 0];
                Point b = Lok.Haltepunkt[j, 1];
                // If the two stop points share an X, the picture sits 16 to their right and is
                // centred vertically; otherwise it is centred horizontally, 72 above them. For
                // example, a = (100, 200) and b = (100, 260) give the rectangle (116, 202, 75,
                // 56).
                Rectangle bild = a.X == b.X ? new Rectangle(a.X + 16, (a.Y + b.Y) / 2 - 28, 75, 56)
                                            : new Rectangle((a.X + b.X) / 2 - 37, a.Y - 72, 75, 56);
                SolidBrush rahmen = new SolidBrush(LokFarbe[j]);
                // Inflating by 4 gives an 83×64 fill; the picture drawn on top leaves a 4-pixel
                // frame in the station's colour.
                g.FillRectangle(rahmen, Rectangle.Inflate(bild, 4, 4));
                g.DrawImage(optionen.pbStation[j].BackgroundImage, bild);
                g.DrawString(optionen.stationCity[j], Font, Brushes.Black, bild.X + 2, bild.Bottom - 16);
                rahmen.Dispose();
            }
            // Trains are drawn last, so they lie above the track and the station pictures.
            foreach (Lok lok in regie.Loks)
            {
                lok.zeichneLok(g);
            }
        }

        private void Hebel_AbbiegenChanged(object sender, EventArgs e)
        {
            // The sender is identified by its position in Hebel, which is also its switch number.
            int i = Array.IndexOf(Hebel, sender);
            Signale[i].Abbiegen = Hebel[i].Abbiegen;
            Modell.Weichen[i].abbiegen = Hebel[i].Abbiegen;
        }

        /// <summary>
        /// F1 to F12 flip lever 1 to 12 as a click does, but not while a train is on its switch.
        /// </summary>
        private void Weichensteller_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode >= Keys.F1 && e.KeyCode <= Keys.F12)
            {
                // F1 to F12 have consecutive key values, so the subtraction yields lever indexes 0
                // to 11.
                Kontrolle hebel = Hebel[e.KeyCode - Keys.F1];
                if (hebel.Enabled)
                {
                    hebel.KontrolleOnClick(hebel, EventArgs.Empty);
                }
                // The key is marked handled even when the lever is disabled.
                e.Handled = true;
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // A new game resets Regie, every switch and every lever; the levers return to straight
            // and enabled.
            regie.initialisieren();
            regie.maxAnzahlZuege = 3;                       // Regie reads it in test mode
            regie.Kommentar = null;
            zugKommentar = null;
            for (int i = 0; i < Modell.Weichen.Length; i++)
            {
                Modell.Weichen[i].initialisiereWeiche(i);
            }
            for (int i = 0; i < 12; i++)
            {
                Hebel[i].Abbiegen = false;
                Hebel[i].BackColor = Color.Blue;
                Hebel[i].Enabled = true;
                Hebel[i].Invalidate();
            }
            // With ticks at 0, the first tick satisfies 0 % 60 == 0 and tries to start a train at
            // once.
            ticks = 0;
            pausiert = false;
            beschrifte();
            tmrSpiel.Start();
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            // Toggles only a running or a paused game. After a game ends, the timer is stopped and
            // pausiert is false, so a click just relabels.
            if (tmrSpiel.Enabled)
            {
                tmrSpiel.Stop();
                pausiert = true;
            }
            else if (pausiert)
            {
                pausiert = false;
                tmrSpiel.Start();
            }
            beschrifte();
        }

        private void tmrSpiel_Tick(object sender, EventArgs e)
        {
            // Every 60th tick a new train; during the royal visit the stations hold all others back.
            if (ticks++ % 60 == 0 && !regie.bRoyalTrainFaehrt)
            {
                int anzahl = regie.Loks.Count;
                regie.prepareLokStart(test);
                // prepareLokStart may add no train; the count comparison detects this, and any new
                // train sits at index anzahl. Start switches 12 to 16 map to entries A to E.
                if (regie.Loks.Count > anzahl)
                {
                    zugKommentar = Sprache.tNeuerZug[sprache] + Konstanten.Einfahrt[sprache, regie.Loks[anzahl].Startweiche - 12];
                }
            }
            if (regie.bRoyalTrainStarten)
            {
                tmrSpiel.Stop();
                regie.prepareRoyalTrainStart(test);
                tmrSpiel.Start();
            }
            regie.nextMove(test);
            // Every entry is reset to blue, then marked red for each train that has not yet passed
            // one section.
            for (int k = 0; k < 5; k++)
            {
                FarbeEinfahrt[k] = Color.Blue;
            }
            foreach (Lok lok in regie.Loks)
            {
                if (lok.anzahlGleise < 1)
                {
                    FarbeEinfahrt[lok.Startweiche - 12] = Color.Red;
                }
            }
            // While the royal train runs, its comment wins if it is non-empty; otherwise the last
            // new-train message is shown, and a null message clears the label.
            lblKommentar.Text = regie.bRoyalTrainFaehrt && !string.IsNullOrEmpty(regie.Kommentar) ? regie.Kommentar : zugKommentar;
            zeigePunkte();
            pbAnlage.Invalidate();
            // Checked after the repaint request, so the final positions are drawn when the game
            // stops.
            if (regie.Abbruch != Spielabbruch.keinAbbruch)
            {
                spielEnde();
            }
        }

        private void spielEnde()
        {
            tmrSpiel.Stop();
            regie.speakGameOver(regie.Abbruch, sprache);
            // Any Abbruch other than a collision or reversing the royal train shows the
            // royal-stopped message.
            lblKommentar.Text = regie.Abbruch == Spielabbruch.Kollision ? Sprache.tSpielendeKollision[sprache]
                              : regie.Abbruch == Spielabbruch.RoyalRueckwaerts ? Sprache.tSpielendeRTdrehen[sprache]
                              : Sprache.tSpielendeRTstoppt[sprache];
            // The high score is saved only when it is beaten.
            if (regie.zuege > Properties.Settings.Default.Highscore)
            {
                Properties.Settings.Default.Highscore = regie.zuege;
                Properties.Settings.Default.Save();
            }
            zeigePunkte();
            pbAnlage.Invalidate();
        }

        /// <summary>
        /// A click on a running train reverses it; reversing the royal train ends the game.
        /// </summary>
        private void pbAnlage_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks are ignored whenever the timer is stopped, including during a pause.
            if (!tmrSpiel.Enabled)
            {
                return;
            }
            foreach (Lok lok in regie.Loks)
            {
                if (lok.enthaelt(e.Location))
                {
                    if (lok is RoyalLok)
                    {
                        regie.Abbruch = Spielabbruch.RoyalRueckwaerts;
                        spielEnde();
                    }
                    else
                    {
                        // The train is reversed on the section it last entered.
                        lok.dreheLok(Modell.gleis[lok.letzterAbschnitt], test);
                    }
                    pbAnlage.Invalidate();
                    // Only the first train containing the point is affected by a click.
                    return;
                }
            }
        }

        private void btnEnde_Click(object sender, EventArgs e)
        {
            Close();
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
        /// KeyPreview lets the form see F1 to F12 before the focused button does; the 100 ms
        /// interval sets the pace of every tick-based count.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbAnlage = new System.Windows.Forms.PictureBox();
            this.lblScore = new System.Windows.Forms.Label();
            this.lblHighscore = new System.Windows.Forms.Label();
            this.lblKommentar = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnOptionen = new System.Windows.Forms.Button();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.btnEnde = new System.Windows.Forms.Button();
            this.tmrSpiel = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbAnlage)).BeginInit();
            this.SuspendLayout();
            // 
            // pbAnlage
            // 
            this.pbAnlage.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.pbAnlage.Location = new System.Drawing.Point(0, 0);
            this.pbAnlage.Name = "pbAnlage";
            this.pbAnlage.Size = new System.Drawing.Size(900, 600);
            this.pbAnlage.TabIndex = 0;
            this.pbAnlage.TabStop = false;
            this.pbAnlage.Paint += new System.Windows.Forms.PaintEventHandler(this.pbAnlage_Paint);
            this.pbAnlage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbAnlage_MouseClick);
            // 
            // lblScore
            // 
            this.lblScore.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScore.Location = new System.Drawing.Point(10, 610);
            this.lblScore.Name = "lblScore";
            this.lblScore.Size = new System.Drawing.Size(150, 25);
            this.lblScore.TabIndex = 1;
            // 
            // lblHighscore
            // 
            this.lblHighscore.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHighscore.Location = new System.Drawing.Point(170, 610);
            this.lblHighscore.Name = "lblHighscore";
            this.lblHighscore.Size = new System.Drawing.Size(200, 25);
            this.lblHighscore.TabIndex = 2;
            // 
            // lblKommentar
            // 
            this.lblKommentar.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKommentar.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblKommentar.Location = new System.Drawing.Point(10, 642);
            this.lblKommentar.Name = "lblKommentar";
            this.lblKommentar.Size = new System.Drawing.Size(880, 22);
            this.lblKommentar.TabIndex = 3;
            // 
            // btnStart
            // 
            this.btnStart.BackColor = System.Drawing.Color.Lime;
            this.btnStart.Location = new System.Drawing.Point(380, 606);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(95, 30);
            this.btnStart.TabIndex = 4;
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnPause
            // 
            this.btnPause.BackColor = System.Drawing.Color.Lime;
            this.btnPause.Location = new System.Drawing.Point(483, 606);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(95, 30);
            this.btnPause.TabIndex = 5;
            this.btnPause.UseVisualStyleBackColor = false;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnOptionen
            // 
            this.btnOptionen.BackColor = System.Drawing.Color.Lime;
            this.btnOptionen.Location = new System.Drawing.Point(586, 606);
            this.btnOptionen.Name = "btnOptionen";
            this.btnOptionen.Size = new System.Drawing.Size(95, 30);
            this.btnOptionen.TabIndex = 6;
            this.btnOptionen.UseVisualStyleBackColor = false;
            this.btnOptionen.Click += new System.EventHandler(this.btnOptionen_Click);
            // 
            // btnHilfe
            // 
            this.btnHilfe.BackColor = System.Drawing.Color.Lime;
            this.btnHilfe.Location = new System.Drawing.Point(689, 606);
            this.btnHilfe.Name = "btnHilfe";
            this.btnHilfe.Size = new System.Drawing.Size(95, 30);
            this.btnHilfe.TabIndex = 7;
            this.btnHilfe.UseVisualStyleBackColor = false;
            this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
            // 
            // btnEnde
            // 
            this.btnEnde.BackColor = System.Drawing.Color.Lime;
            this.btnEnde.Location = new System.Drawing.Point(792, 606);
            this.btnEnde.Name = "btnEnde";
            this.btnEnde.Size = new System.Drawing.Size(95, 30);
            this.btnEnde.TabIndex = 8;
            this.btnEnde.UseVisualStyleBackColor = false;
            this.btnEnde.Click += new System.EventHandler(this.btnEnde_Click);
            // 
            // tmrSpiel
            // 
            this.tmrSpiel.Interval = 100;
            this.tmrSpiel.Tick += new System.EventHandler(this.tmrSpiel_Tick);
            // 
            // Weichensteller
            // 
            this.BackColor = System.Drawing.Color.Wheat;
            this.ClientSize = new System.Drawing.Size(900, 670);
            this.Controls.Add(this.btnEnde);
            this.Controls.Add(this.btnHilfe);
            this.Controls.Add(this.btnOptionen);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblKommentar);
            this.Controls.Add(this.lblHighscore);
            this.Controls.Add(this.lblScore);
            this.Controls.Add(this.pbAnlage);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Weichensteller";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Weichensteller_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pbAnlage)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
