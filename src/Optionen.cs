/*
 * Runs the options dialog, where the user picks a language, a frame colour for each of three
 * stations and, for the station pictures, either the built-in images or pictures from a folder
 * chosen by the user. The constructor builds most of the controls in code and wires nearly all
 * radio buttons to one handler, which uses each button's Tag to tell a colour choice, a
 * picture-source choice and a language choice apart. The gallery methods share gpfad, imStation
 * and stationCity: the folder path is read from or written to Settings, the checked list is filled
 * from that folder, and the chosen images and towns are copied into the station picture boxes.
 * save_Konfiguration records the checked states so that a later reset_Konfiguration can put the
 * controls back.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.IO;
using Railway.Properties;

namespace Railway
{
    public partial class Optionen : Form
    {
        // **********  Optionsfenster  ***********
        public static readonly int AnzahlSprachen = 2;
        /// <summary>
        /// Loops index Farben with every value below AnzahlFarben, so this count must match the
        /// length of the Farben array.
        /// </summary>
        public static readonly int AnzahlFarben = 11;
        public Color[] Farben = new Color[]
        {
            Color.Red, Color.Orange, Color.BurlyWood, Color.Yellow, Color.Gold,
            Color.Lime, Color.Green, Color.Blue, Color.Aqua, Color.Pink, Color.Violet
        };
        /// <summary>
        /// Language buttons are found by their position in this array; that index is also the
        /// language number passed to Sprache.
        /// </summary>
        public RadioButton[] rdbSprache = new RadioButton[AnzahlSprachen];
        /// <summary>
        /// The first index is the station (0 to 2) and the second is the colour, matching Farben;
        /// lblFarbe holds the colour swatch shown next to each button.
        /// </summary>
        public RadioButton[,] rdbFarbe = new RadioButton[3, AnzahlFarben];
        public Label[,] lblFarbe = new Label[3, AnzahlFarben];
        public Label lblSprache = new Label();
        public Label lblFarbTitel = new Label();
        public Button btnSpeichern = new Button();
        public Button btnOK = new Button();
        public Button btnAbbruch = new Button();
        /// <summary>
        /// Frames around the station pictures; their BackColor is the station colour, seen as a
        /// border around the inner picture box.
        /// </summary>
        private PictureBox[] Rand = new PictureBox[3];
        public Label lblStations = new Label();
        public RadioButton rdbStandard = new RadioButton();
        public RadioButton rdbGalerie = new RadioButton();
        public GroupBox grbStations = new GroupBox();
        /// <summary>
        /// Picture and town for each station, refilled from the built-in set or the gallery and
        /// then copied to pbStation and its tooltip.
        /// </summary>
        private Image[] imStation = new Image[3];
        public string[] stationCity = new string[3];
        public PictureBox[] pbStation = new PictureBox[3];
        /// <summary>
        /// Snapshots filled by save_Konfiguration and read back by reset_Konfiguration.
        /// </summary>
        private bool[] aktKonfigSprache = new bool[AnzahlSprachen];
        private bool[,] aktKonfigFarbe = new bool[3, AnzahlFarben];
        private List<bool> aktKonfigGalerie = new List<bool>();
        private ToolTip tips = new ToolTip();

        public Optionen()
        {
            InitializeComponent();

            //****  Sprachen  ****
            var tlpSprache = new TableLayoutPanel
            {
                Parent = spcOptions.Panel1,
                Padding = new Padding(10),
                AutoSize = true,
                Dock = DockStyle.Top,
                BackColor = Color.Wheat,
                ColumnCount = 4
            };
            // Layout is suspended while the table is filled and resumed once all its controls are
            // added.
            tlpSprache.SuspendLayout();

            lblSprache.Parent = tlpSprache;
            lblSprache.Text = "Sprachen";
            lblSprache.AutoSize = true;
            lblSprache.Margin = new Padding(20, 10, 10, 10);
            lblSprache.Font = new Font("Arial", 9, FontStyle.Bold);

            // The title takes the first of four cells; these three empty labels fill the rest of
            // that row, so the language buttons start on a new row.
            var dummy1 = new Label { Parent = tlpSprache, AutoSize = true };
            var dummy2 = new Label { Parent = tlpSprache, AutoSize = true };
            var dummy3 = new Label { Parent = tlpSprache, AutoSize = true };

            for (int lp = 0; lp < AnzahlSprachen; lp++)
            {
                // All language buttons share tlpSprache as parent, so checking one unchecks the
                // others.
                rdbSprache[lp] = new RadioButton
                {
                    Parent = tlpSprache,
                    AutoSize = true,
                    Margin = new Padding(20, 0, 0, 0)
                };
                rdbSprache[lp].CheckedChanged += radioButton_CheckedChanged;
            }
            // Checking the first button runs radioButton_CheckedChanged, which sets neueSprache
            // and the translated texts.
            rdbSprache[0].Checked = true;
            tlpSprache.ResumeLayout();

            //**** Farben, Bahnhöfe ****
            var tlpFarbe = new TableLayoutPanel
            {
                Parent = spcOptions.Panel1,
                Padding = new Padding(10),
                AutoSize = true,
                BackColor = Color.Wheat,
                Dock = System.Windows.Forms.DockStyle.Bottom,
                ColumnCount = 3
            };
            tlpFarbe.SuspendLayout();

            lblFarbTitel.Parent = tlpFarbe;
            lblFarbTitel.Text = "Farbe";
            lblFarbTitel.AutoSize = true;
            lblFarbTitel.Margin = new Padding(20);
            lblFarbTitel.Font = new Font("Arial", 9, FontStyle.Bold);

            // With three columns, the title and these two empty labels make up the first row, so
            // the three frames below form the second row, one per station.
            var dummy4 = new Label { Parent = tlpFarbe, AutoSize = true };
            var dummy5 = new Label { Parent = tlpFarbe, AutoSize = true };

            // The frames are 83 by 64 and each station picture is 75 by 56 at offset 4, leaving 4
            // pixels of frame colour on every side (4 + 75 + 4 = 83, 4 + 56 + 4 = 64).
            var pbRand0 = new PictureBox { Parent = tlpFarbe, Width = 83, Height = 64, Margin = new Padding(30, 3, 0, 0) };
            Rand[0] = pbRand0;
            var pbRand1 = new PictureBox { Parent = tlpFarbe, Width = 83, Height = 64, Margin = new Padding(25, 3, 0, 0) };
            Rand[1] = pbRand1;
            var pbRand2 = new PictureBox { Parent = tlpFarbe, Width = 83, Margin = new Padding(25, 3, 0, 0), Height = 64 };
            Rand[2] = pbRand2;

            Station0 = new PictureBox();
            pbStation[0] = Station0;
            Station0.Parent = pbRand0;
            Station0.Left = 4;
            Station0.Top = 4;
            Station0.Width = 75;
            Station0.Height = 56;
            Station0.BackgroundImageLayout = ImageLayout.Stretch;
            Station0.BackgroundImage = Railway.Properties.Resources.Bahnhof_links;

            Station1 = new PictureBox();
            pbStation[1] = Station1;
            Station1.Parent = pbRand1;
            Station1.Left = 4;
            Station1.Top = 4;
            Station1.Width = 75;
            Station1.Height = 56;
            Station1.BackgroundImageLayout = ImageLayout.Stretch;
            Station1.BackgroundImage = Railway.Properties.Resources.Bahnhof_rechtsunten;

            Station2 = new PictureBox();
            pbStation[2] = Station2;
            Station2.Parent = pbRand2;
            Station2.Left = 4;
            Station2.Top = 4;
            Station2.Width = 75;
            Station2.Height = 56;
            Station2.BackgroundImageLayout = ImageLayout.Stretch;
            Station2.BackgroundImage = Railway.Properties.Resources.Bahnhof_rechtsoben;

            var tlp = new TableLayoutPanel[3];
            for (int i = 0; i < 3; i++)
            {
                // One two-column table per station, in the third row of tlpFarbe; each row holds a
                // radio button and its colour swatch. Giving each station its own parent keeps its
                // radio buttons in a separate group.
                tlp[i] = new TableLayoutPanel
                {
                    Parent = tlpFarbe,
                    Padding = new Padding(20),
                    AutoSize = true,
                    BackColor = Color.Wheat,
                    ColumnCount = 2
                };
                tlp[i].SuspendLayout();
            }
            for (int j = 0; j < 3; j++)
            {
                for (int i = 0; i < AnzahlFarben; i++)
                {
                    // The Tag packs station and colour as 100 * station + colour; for example
                    // station 2 with colour 7 gets 207, which the handler splits again.
                    rdbFarbe[j, i] = new RadioButton
                    {
                        Parent = tlp[j],
                        AutoSize = true,
                        Text = " ",
                        Tag = 100 * j + i
                    };
                    rdbFarbe[j, i].CheckedChanged += radioButton_CheckedChanged;
                    lblFarbe[j, i] = new Label { Parent = tlp[j], BackColor = Farben[i], Height = 20, Width = 50 };
                }
            }
            // Default Anhalter-Farben
            rdbFarbe[0, 0].Checked = true; // Rot
            pbRand0.BackColor = Farben[0];
            rdbFarbe[1, 2].Checked = true;
            pbRand1.BackColor = Farben[2];
            rdbFarbe[2, 7].Checked = true;
            pbRand2.BackColor = Farben[7];
            // These three controls make up the fourth row of tlpFarbe, and the three buttons below
            // make up the fifth.
            lblStations.Parent = tlpFarbe;
            lblStations.Text = "Bahnhöfe";
            lblStations.TextAlign = ContentAlignment.MiddleCenter;
            lblStations.Margin = new Padding(0, 5, 0, 0);
            lblStations.Font = new Font("Arial", 9, FontStyle.Bold);

            rdbStandard.Parent = tlpFarbe;
            rdbStandard.Text = "Standard";
            // Negative tags mark the picture-source buttons: -1 for the built-in pictures, -2 for
            // the gallery.
            rdbStandard.Tag = -1;
            rdbStandard.Margin = new Padding(25, 5, 0, 0);
            rdbStandard.Checked = true;
            rdbStandard.CheckedChanged += radioButton_CheckedChanged;

            rdbGalerie.Parent = tlpFarbe;
            rdbGalerie.Text = "Galerie";
            rdbGalerie.Tag = -2;
            rdbGalerie.Margin = new Padding(25, 5, 0, 0);
            rdbGalerie.CheckedChanged += radioButton_CheckedChanged;

            //**** Buttons  ****
            btnSpeichern.Parent = tlpFarbe;
            btnSpeichern.Margin = new Padding(20, 20, 0, 15);
            btnSpeichern.Height = 30;
            btnSpeichern.Width = 100;
            btnSpeichern.Text = "Speichern";
            btnSpeichern.BackColor = Color.Lime;
            // Each button closes the dialog with its own DialogResult: Yes to save, OK for a
            // one-time change, Cancel to abort.
            btnSpeichern.DialogResult = DialogResult.Yes;

            btnOK.Parent = tlpFarbe;
            btnOK.Margin = new Padding(12, 20, 0, 15);
            btnOK.Height = 30;
            btnOK.Width = 125;
            btnOK.Text = "Einmalig ändern";
            btnOK.BackColor = Color.Lime;
            btnOK.DialogResult = DialogResult.OK;

            btnAbbruch.Parent = tlpFarbe;
            btnAbbruch.Margin = new Padding(25, 20, 0, 15);
            btnAbbruch.Height = 30;
            btnAbbruch.Width = 100;
            btnAbbruch.Text = "Abbruch";
            btnAbbruch.BackColor = Color.Lime;
            btnAbbruch.DialogResult = DialogResult.Cancel;

            for (int i = 0; i < 3; i++)
            {
                tlp[i].ResumeLayout();
            }
            tlpFarbe.ResumeLayout();

            // Enter acts as the save button and Escape as cancel.
            AcceptButton = btnSpeichern;
            CancelButton = btnAbbruch;
            for (int i = 0; i < 3; i++)
            {
                stationCity[i] = Konstanten.StandardStations[i];
                tips.SetToolTip(pbStation[i], stationCity[i]);
            }

            // The gallery stations are chosen here only when the list already has items.
            if (clbGalerie.Items.Count > 0)
            {
                waehleBahnhoefe();
            }

        }

        /// <summary>
        /// Gives the index of the first checked language button, or 0 if none is checked.
        /// </summary>
        private int AktSprache
        {
            get
            {
                int spracheNr = 0;
                for (int i = 0; i < rdbSprache.Length; i++)
                {
                    if (rdbSprache[i].Checked)
                    {
                        spracheNr = i;
                        break;
                    }
                }
                return spracheNr;
            }
        }

        /// <summary>
        /// Handles the colour, picture-source and language buttons; the Tag decides the branch, and
        /// a null Tag (the language buttons) falls through to the language branch.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdb = sender as RadioButton;
            if (rdb.Tag != null && (int)rdb.Tag > -1)
            {
                int wert = (int)rdb.Tag; //  100*j + i
                int j = wert / 100;
                int i = wert % 100;
                // A colour checked for one station is disabled for the other two and is enabled
                // again when it is unchecked, so no two stations share a colour. For tag 207,
                // rdbFarbe[0, 7] and rdbFarbe[1, 7] are switched.
                rdbFarbe[(j + 1) % 3, i].Enabled = !rdb.Checked;
                rdbFarbe[(j + 2) % 3, i].Enabled = !rdb.Checked;
                if (rdb.Checked)
                {
                    Rand[j].BackColor = Farben[i];
                }
            }
            else if (rdb.Tag != null && (int)rdb.Tag < 0)
            {
                // auf Galerie wechseln
                if ((int)rdb.Tag == -2 && rdb.Checked)
                {
                    // The folder is scanned only when the list is empty; after that, switching
                    // back to the gallery reuses the loaded list.
                    if (clbGalerie.Items.Count == 0)
                    {
                        waehleBahnhoefe();
                    }

                    clbGalerie.Visible = true;
                    btnGalerie.Visible = true;
                    // Called with no sender to show the pictures for items that are already
                    // checked.
                    clbGalerie_SelectedIndexChanged(null, null);

                    // auf Standard wechseln
                }
                else if ((int)rdb.Tag == -1 && rdb.Checked)
                {
                    clbGalerie.Visible = false;
                    btnGalerie.Visible = false;

                    // Switching to the built-in pictures replaces every station picture and town
                    // with the defaults.
                    imStation[0] = Railway.Properties.Resources.Bahnhof_links;
                    imStation[1] = Railway.Properties.Resources.Bahnhof_rechtsunten;
                    imStation[2] = Railway.Properties.Resources.Bahnhof_rechtsoben;

                    for (int i = 0; i < 3; i++)
                    {
                        stationCity[i] = Konstanten.StandardStations[i];
                        pbStation[i].BackgroundImage = imStation[i];
                        tips.SetToolTip(pbStation[i], stationCity[i]);
                    }
                }
            }
            else
            {
                // The language number is the sender's index in rdbSprache; all visible texts are
                // then looked up in Sprache with that number.
                int sprache = Array.IndexOf(rdbSprache, rdb);
                neueSprache = sprache;
                this.Text = Sprache.tOptionen[sprache];
                lblSprache.Text = Sprache.tSprache[sprache];
                lblFarbTitel.Text = Sprache.tFarbe[sprache];
                for (int i = 0; i < AnzahlSprachen; i++)
                {
                    rdbSprache[i].Text = Sprache.tSprachauswahl[sprache, i];
                }
                lblStations.Text = Sprache.tBahnhof[sprache];
                lblGalerie.Text = Sprache.tGalerie[sprache];
                // Picks between the two button texts by where the last space falls in the current
                // text. For example, "Galerie wechseln" has its last space at index 7, which is
                // below 10, so the first text is used.
                if (btnGalerie.Text.LastIndexOf(" ") < 10)
                {
                    btnGalerie.Text = Sprache.tGalerieWechseln[sprache];
                }
                else
                {
                    btnGalerie.Text = Sprache.tZuerstGalerieSuchen[sprache];
                }
                rdbStandard.Text = Sprache.tStandard[sprache];
                rdbGalerie.Text = Sprache.tGalerie[sprache];

                btnSpeichern.Text = Sprache.tSpeichern[sprache];
                btnOK.Text = Sprache.tEinmalSpeichern[sprache];
                btnAbbruch.Text = Sprache.tAbbruch[sprache];
            }
        }

        /// <summary>
        /// Records the checked language, colours, picture source and gallery items, then refreshes
        /// the station pictures for the current choice.
        /// </summary>
        public void save_Konfiguration()
        {
            for (int i = 0; i < AnzahlSprachen; i++)
            {
                aktKonfigSprache[i] = rdbSprache[i].Checked;
            }
            for (int i = 0; i < AnzahlFarben; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    aktKonfigFarbe[j, i] = rdbFarbe[j, i].Checked;
                }
            }
            // A true value means the built-in pictures; the gallery button is then set to the
            // opposite state.
            aktKonfigBahnhof = rdbStandard.Checked;
            rdbGalerie.Checked = !rdbStandard.Checked;
            // One entry per list item, in list order, true where the item is checked.
            aktKonfigGalerie.Clear();
            if (clbGalerie.Items.Count > 0)
            {
                for (int i = 0; i < clbGalerie.Items.Count; i++)
                {
                    if (clbGalerie.CheckedIndices.Contains(i))
                    {
                        aktKonfigGalerie.Add(true);
                    }
                    else
                    {
                        aktKonfigGalerie.Add(false);
                    }
                }
            }
            zeigeStationBilder();
            for (int i = 0; i < 3; i++)
            {
                pbStation[i].BackgroundImage = imStation[i];
                tips.SetToolTip(pbStation[i], stationCity[i]);
            }
        }
        /// <summary>
        /// Puts back the state recorded by save_Konfiguration and redraws the station pictures.
        /// </summary>
        public void reset_Konfiguration()
        {
            for (int i = 0; i < AnzahlSprachen; i++)
            {
                rdbSprache[i].Checked = aktKonfigSprache[i];
            }
            // Unchecking enables a colour for the other stations again, so all unchecking comes
            // before the colours to keep are checked.
            for (int i = 0; i < AnzahlFarben; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    rdbFarbe[j, i].Checked = rdbFarbe[j, i].Checked && aktKonfigFarbe[j, i];
                }
            }
            for (int i = 0; i < AnzahlFarben; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    rdbFarbe[j, i].Checked = aktKonfigFarbe[j, i];
                }
            }
            // Both counts bound the loop because the list may have been reloaded from a folder
            // with a different number of pictures since the snapshot.
            for (int i = 0; i < aktKonfigGalerie.Count && i < clbGalerie.Items.Count; i++)
            {
                clbGalerie.SetItemChecked(i, aktKonfigGalerie[i]);
            }
            // Checking the gallery button here runs the handler, which may scan the folder and
            // redraws the pictures.
            if (aktKonfigBahnhof)
            {
                rdbGalerie.Checked = false;
                rdbStandard.Checked = true;
            }
            else
            {
                rdbGalerie.Checked = true;
                rdbStandard.Checked = false;
            }
            zeigeStationBilder();
            for (int i = 0; i < 3; i++)
            {
                pbStation[i].BackgroundImage = imStation[i];
                tips.SetToolTip(pbStation[i], stationCity[i]);
            }
        }
        /// <summary>
        /// True when the recorded configuration uses the built-in pictures.
        /// </summary>
        public bool aktKonfigBahnhof;
        public string gpfad; // Gallery Folder Pfad

        /// <summary>
        /// Resets the stations to the built-in pictures, and when the gallery is chosen, takes the
        /// folder from Settings (asking the user when none is stored) and lists its pictures.
        /// </summary>
        private void waehleBahnhoefe()
        {
            gpfad = Settings.Default.GaleriePfad;

            imStation[0] = Resources.Bahnhof_links;
            imStation[1] = Resources.Bahnhof_rechtsunten;
            imStation[2] = Resources.Bahnhof_rechtsoben;
            for (int i = 0; i < 3; i++)
            {
                stationCity[i] = Konstanten.StandardStations[i];
            }

            if (rdbGalerie.Checked)
            {
                if (gpfad == null || gpfad == "")
                {
                    if (sucheFolder())
                    {
                        uebertrageStations();
                    }
                }
                else
                {
                    // When a stored folder cannot be read, the built-in pictures stay, the button
                    // asks for a folder to be chosen, and the path is cleared.
                    if (!uebertrageStations())
                    {
                        zeigeStationBilder();
                        btnGalerie.Text = Sprache.tZuerstGalerieSuchen[AktSprache];

                        gpfad = null;
                    }
                }
            }
            for (int i = 0; i < 3; i++)
            {
                pbStation[i].BackgroundImage = imStation[i];
                tips.SetToolTip(pbStation[i], stationCity[i]);
            }
        }

        /// <summary>
        /// Fills the checked list with the names, without extension, of the pictures in gpfad, all
        /// unchecked. Returns false only when reading the folder throws; an empty folder still
        /// returns true.
        /// </summary>
        private bool uebertrageStations()
        {
            bool ergebnis = true;

            clbGalerie.Items.Clear();
            try
            {
                var files = Directory.GetFileSystemEntries(gpfad);
                foreach (var file in files)
                {
                    // JPEG and BMP pictures are accepted in any spelling of their extension, such as
                    // ".Jpg".
                    if (Path.GetExtension(file).ToLowerInvariant() == ".jpg" || Path.GetExtension(file).ToLowerInvariant() == ".jpeg" || Path.GetExtension(file).ToLowerInvariant() == ".bmp")
                    {
                        clbGalerie.Items.Add(Path.GetFileNameWithoutExtension(file), false);
                    }
                }
            }
            catch
            {
                // Checking the built-in button runs its handler, which hides the list and restores
                // the default pictures.
                rdbStandard.Checked = true;
                rdbGalerie.Checked = false;
                btnGalerie.Visible = false;
                ergebnis = false;
            }
            return ergebnis;
        }

        /// <summary>
        /// Fills imStation and stationCity: the built-in set first, then, for the gallery, one
        /// picture per checked item in list order, so the first checked item goes to station 0.
        /// </summary>
        private bool zeigeStationBilder()
        {
            // Built-in pictures and towns are set first so that stations without a checked item
            // still show a picture and its town.
            imStation[0] = Resources.Bahnhof_links;
            imStation[1] = Resources.Bahnhof_rechtsunten;
            imStation[2] = Resources.Bahnhof_rechtsoben;
            for (int i = 0; i < 3; i++)
            {
                stationCity[i] = Konstanten.StandardStations[i];
            }
            if (rdbGalerie.Checked)
            {
                try
                {
                    DirectoryInfo info = new DirectoryInfo(gpfad);
                    // The checked list has at most three checked items, so i stays within
                    // imStation and stationCity.
                    for (int i = 0; i < clbGalerie.CheckedItems.Count; i++)
                    {
                        // Finds files whose names contain the item text. An item "Nord" matches
                        // "Nord.jpg" but also "Nordhafen.bmp"; the first entry returned is used.
                        FileInfo[] files = info.GetFiles("*" + clbGalerie.Items[clbGalerie.CheckedIndices[i]].ToString() + "*");
                        if (files.Length > 0)
                        {
                            string picture = files[0].FullName;
                            imStation[i] = Image.FromFile(picture);
                            stationCity[i] = Path.GetFileNameWithoutExtension(picture);
                        }
                        // aktuelle Settings ändern
                        if (i == 0)
                        {
                            // The index of each checked item is stored in Settings; this method
                            // does not write Settings to disk.
                            Settings.Default.Station0 = clbGalerie.CheckedIndices[0];
                        }
                        else if (i == 1)
                        {
                            Settings.Default.Station1 = clbGalerie.CheckedIndices[1];
                        }
                        else if (i == 2)
                        {
                            Settings.Default.Station2 = clbGalerie.CheckedIndices[2];
                        }
                    }
                }
                catch
                {
                }
            }
            return true;
        }

        /// <summary>
        /// With CheckOnClick, a click checks or unchecks an item; a fourth check is undone on the
        /// selected item, otherwise the station pictures are redrawn.
        /// </summary>
        private void clbGalerie_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (clbGalerie.CheckedIndices.Count > 3)
            {
                clbGalerie.SetItemChecked(((CheckedListBox)sender).SelectedIndex, false);
            }
            else
            {
                zeigeStationBilder();
                for (int i = 0; i < 3; i++)
                {
                    pbStation[i].BackgroundImage = imStation[i];
                    tips.SetToolTip(pbStation[i], stationCity[i]);
                }
            }
        }
        /// <summary>
        /// Clears the list and asks for a new folder. waehleBahnhoefe then reads the path from
        /// Settings, so cancelling the dialog reloads the folder that was stored before.
        /// </summary>
        private void btnGalerie_Click(object sender, EventArgs e)
        {
            btnGalerie.Text = Sprache.tGalerieWechseln[AktSprache];
            clbGalerie.Items.Clear();
            gpfad = "";
            sucheFolder();
            waehleBahnhoefe();
            rdbGalerie.Checked = true;
        }
        /// <summary>
        /// Shows a folder dialog that starts in the current directory. Only OK stores the path in
        /// gpfad and Settings and saves the Settings; the result is true only then.
        /// </summary>
        private bool sucheFolder()
        {
            bool ergebnis = false;

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = Sprache.tGalerieAuswahl[AktSprache];
            dlg.SelectedPath = Environment.CurrentDirectory;

            if (dlg.ShowDialog() == DialogResult.OK)
            {               
                gpfad = dlg.SelectedPath;
                Settings.Default.GaleriePfad = gpfad;
                Settings.Default.Save();
                ergebnis = true;
            }
            return ergebnis;
        }
    }
}
