/*
 * Opens the Options and Help dialogs through the main window's buttons and checks what they change
 * in the window, the trains, the drawn layout and the stored settings. bediene hooks
 * Application.Idle so that an action runs on the dialog while its modal loop waits, then closes
 * the dialog. pixel reads the rendered layout and bild writes test images. Each test starts and
 * ends with reset settings and uses its own temporary gallery folder, which Dispose deletes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Railway.Tests
{
    /// <summary>
    /// Options and Help, opened from the main window.
    /// </summary>
    public class OptionenTests : IDisposable
    {
        private Weichensteller fenster;
        private readonly int s;
        private readonly int andere;
        /// <summary>
        /// A Guid in N form makes the folder name unique per test instance; only the gallery tests
        /// create the folder.
        /// </summary>
        private readonly string galerie = Path.Combine(Path.GetTempPath(), "Galerie" + Guid.NewGuid().ToString("N"));

        public OptionenTests()
        {
            // Settings are reset before the window exists, so the window starts with the default
            // options.
            Properties.Settings.Default.Reset();
            new Sprache();
            s = Sprache.indexSprache;
            // The other of the two languages: index 0 gives 1 and index 1 gives 0.
            andere = 1 - s;
            fenster = new Weichensteller(false);
        }

        public void Dispose()
        {
            fenster.Dispose();
            Properties.Settings.Default.Reset();
            if (Directory.Exists(galerie))
            {
                Directory.Delete(galerie, true);
            }
        }

        private static void rufe(object ziel, string methode)
        {
            ziel.GetType().GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ziel, new object[] { EventArgs.Empty });
        }

        /// <summary>Clicks a button of the main window and operates the dialog it opens.</summary>
        private void bediene<T>(Button knopf, Action<T> aktion) where T : Form
        {
            bool bedient = false;
            // Idle fires repeatedly during the modal loop, so bedient makes the action run once;
            // finally closes the dialog even when an assertion inside fails, so ShowDialog
            // returns.
            EventHandler handler = (o, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null || bedient)
                {
                    return;
                }
                bedient = true;
                try
                {
                    aktion(dialog);
                }
                finally
                {
                    dialog.Close();
                }
            };
            Application.Idle += handler;
            rufe(knopf, "OnClick");
            // The handler is removed after OnClick returns, which happens only once the dialog has
            // closed.
            Application.Idle -= handler;
            // False here means that no dialog of type T appeared.
            Assert.True(bedient);
        }

        private Color pixel(int x, int y)
        {
            Bitmap bild = new Bitmap(900, 600);
            // Renders the 900 by 600 layout off screen and reads one pixel from it.
            fenster.pbAnlage.DrawToBitmap(bild, new Rectangle(0, 0, 900, 600));
            return bild.GetPixel(x, y);
        }

        private void bild(string name, Color farbe, ImageFormat format)
        {
            using (Bitmap b = new Bitmap(40, 30))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(farbe);
                }
                // Saves a 40 by 30 image of a single colour under name, in the chosen format.
                b.Save(Path.Combine(galerie, name), format);
            }
        }

        [Fact]
        public void SpracheGiltNachEinmaligAendernUndAbbruchLaesstAllesSo()
        {
            string titel = null;
            // Gives one character per colour radio button, row by row (X checked, . enabled, -
            // disabled), so the comparison covers both checks and greying.
            Func<string> farben = () => string.Concat(fenster.optionen.rdbFarbe.Cast<RadioButton>().Select(r => r.Checked ? "X" : r.Enabled ? "." : "-"));
            string vorher = farben();
            bediene<Optionen>(fenster.btnOptionen, dialog =>
            {
                dialog.rdbSprache[andere].Checked = true;
                titel = dialog.Text;
                dialog.rdbFarbe[0, 5].Checked = true;
                dialog.rdbFarbe[1, 0].Checked = true;
                dialog.btnAbbruch.PerformClick();
            });
            Assert.Equal(Sprache.tOptionen[andere], titel);            // der Dialog sofort
            // After Cancel the window keeps its title, its language choice, its colours and the
            // first train colour.
            Assert.Equal(Sprache.tControl[s, 9], fenster.Text);
            Assert.True(fenster.optionen.rdbSprache[s].Checked);
            Assert.Equal(vorher, farben());
            Assert.Equal(Color.Red, fenster.LokFarbe[0]);

            bediene<Optionen>(fenster.btnOptionen, dialog =>
            {
                dialog.rdbSprache[andere].Checked = true;
                dialog.btnOK.PerformClick();
            });
            Assert.Equal(Sprache.tControl[andere, 9], fenster.Text);
            Assert.Equal(Sprache.tControl[andere, 8], fenster.btnHilfe.Text);
            Assert.Equal(Sprache.tStart[andere], fenster.lblKommentar.Text);
            Assert.Equal(andere, fenster.regie.aktuelleSprache);     // die Ansagen
            Assert.Equal(andere, Sprache.indexSprache);
            Properties.Settings.Default.Reload();
            Assert.Equal(-1, Properties.Settings.Default.Sprache);  // nur für diese Sitzung
        }

        [Fact]
        public void JederBahnhofHatEigeneFarbeDieZuegeBahnhofUndHilfeUebernehmen()
        {
            bool[] frei = null;
            bediene<Optionen>(fenster.btnOptionen, dialog =>
            {
                dialog.rdbFarbe[0, 5].Checked = true;
                frei = new[] { dialog.rdbFarbe[1, 5].Enabled, dialog.rdbFarbe[2, 5].Enabled, dialog.rdbFarbe[1, 0].Enabled, dialog.rdbFarbe[0, 2].Enabled };
                dialog.btnOK.PerformClick();
            });
            // Taking colour 5 for row 0 greys that colour in rows 1 and 2; colour 0 stays
            // selectable in row 1, and colour 2 in row 0 is greyed.
            Assert.Equal(new[] { false, false, true, false }, frei);
            Color neu = fenster.optionen.Farben[5];
            Assert.Equal(neu, fenster.LokFarbe[0]);
            Assert.Equal(neu.ToArgb(), pixel(141, 372).ToArgb());  // Rahmen des linken Bahnhofs

            // Lok keeps its colour in a non-public field.
            FieldInfo farbe = typeof(Lok).GetField("Farbe", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < 30; i++)
            {
                // Thirty trains are announced, and each must have taken one of the three chosen
                // colours.
                fenster.regie.prepareLokStart(false);
            }
            Assert.All(fenster.regie.Loks, lok => Assert.Contains((Color)farbe.GetValue(lok), fenster.LokFarbe));

            Color[] hilfeFarben = null;
            rufe(fenster.btnStart, "OnClick");
            bool laeuft = true;
            bool fahrendeLok = false;
            // Help is opened while the game runs; while Help is open the timer is off, and its
            // animated train is found by scanning every pixel for LokFarbe[2].
            bediene<frmHilfe>(fenster.btnHilfe, hilfe =>
            {
                hilfeFarben = hilfe.LokFarbe;
                laeuft = fenster.tmrSpiel.Enabled;
                Control fahrt = hilfe.Controls.Find("pbLokFahrt", true)[0];
                Bitmap b = new Bitmap(fahrt.Width, fahrt.Height);
                fahrt.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
                for (int x = 0; x < b.Width; x++)
                {
                    for (int y = 0; y < b.Height; y++)
                    {
                        fahrendeLok |= b.GetPixel(x, y).ToArgb() == hilfe.LokFarbe[2].ToArgb();
                    }
                }
                ((Button)hilfe.CancelButton).PerformClick();              // Esc
            });
            Assert.Equal(fenster.LokFarbe, hilfeFarben);
            Assert.True(fahrendeLok);                                  // die animierte Lok
            Assert.False(laeuft);                                      // das Spiel wartet
            // Closing Help lets the game run again.
            Assert.True(fenster.tmrSpiel.Enabled);
        }

        [Fact]
        public void GalerieZeigtBilderDesOrdnersAlsBahnhoefe()
        {
            Directory.CreateDirectory(galerie);
            bild("Wittenberg.jpg", Color.Orange, ImageFormat.Jpeg);
            bild("Potsdam.bmp", Color.SkyBlue, ImageFormat.Bmp);
            bild("Jueterbog.jpeg", Color.Pink, ImageFormat.Jpeg);
            bild("Weimar.JPG", Color.Violet, ImageFormat.Jpeg);
            bild("Erfurt.png", Color.Lime, ImageFormat.Png);
            File.WriteAllText(Path.Combine(galerie, "Notiz.txt"), "kein Bild");
            Properties.Settings.Default.GaleriePfad = galerie;
            string[] liste = null;
            int angehakt = 0;
            bediene<Optionen>(fenster.btnOptionen, dialog =>
            {
                dialog.rdbGalerie.Checked = true;
                // The names are sorted here, so the check does not depend on the dialog's order;
                // they appear without extensions.
                liste = dialog.clbGalerie.Items.Cast<string>().OrderBy(n => n).ToArray();
                // Four items are checked and selected in turn, but the dialog keeps at most three
                // checked.
                for (int k = 0; k < 4; k++)
                {
                    dialog.clbGalerie.SetItemChecked(k, true);
                    dialog.clbGalerie.SelectedIndex = k;
                }
                angehakt = dialog.clbGalerie.CheckedItems.Count;
                dialog.btnOK.PerformClick();
            });
            // Erfurt.png and Notiz.txt are left out, while .jpg, .JPG, .jpeg and .bmp files are
            // listed.
            Assert.Equal(new[] { "Jueterbog", "Potsdam", "Weimar", "Wittenberg" }, liste);
            Assert.Equal(3, angehakt);                                 // höchstens drei
            string[] staedte = fenster.optionen.clbGalerie.CheckedItems.Cast<string>().ToArray();
            // The checked cities become the station names, in order.
            Assert.Equal(staedte, fenster.optionen.stationCity);
            // The first station's image colour must show inside the left station on the layout,
            // and it must not be white.
            Color erstes = ((Bitmap)fenster.optionen.pbStation[0].BackgroundImage).GetPixel(5, 5);
            Assert.Equal(erstes.ToArgb(), pixel(150, 380).ToArgb());  // Bild im linken Bahnhof
            Assert.NotEqual(Color.White.ToArgb(), erstes.ToArgb());

            // Ein Ordner mit weniger Bildern (der Ordnerdialog geht zu, der Pfad steht schon in den
            // Einstellungen), dann Abbruch.
            string klein = Path.Combine(galerie, "klein");
            Directory.CreateDirectory(klein);
            File.Copy(Path.Combine(galerie, "Potsdam.bmp"), Path.Combine(klein, "Potsdam.bmp"));
            Properties.Settings.Default.GaleriePfad = klein;
            int eintraege = 0;
            bediene<Optionen>(fenster.btnOptionen, dialog =>
            {
                // While Optionen is open, this closes any other visible form, the folder dialog,
                // so the path already in the settings is kept and the list reloads with one item.
                EventHandler ordnerZu = (o, e) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != dialog)?.Close();
                Application.Idle += ordnerZu;
                dialog.btnGalerie.PerformClick();
                Application.Idle -= ordnerZu;
                eintraege = dialog.clbGalerie.Items.Count;
                dialog.btnAbbruch.PerformClick();
            });
            Assert.Equal(1, eintraege);
            // The reloaded list remains after Cancel.
            Assert.Equal(1, fenster.optionen.clbGalerie.Items.Count);

            // Ein Ordner, der sich nicht lesen lässt: zurück zu Standard.
            Properties.Settings.Default.GaleriePfad = galerie + "-fehlt";
            // A new window reads the missing folder path when it starts.
            fenster.Dispose();
            fenster = new Weichensteller(false);
            bediene<Optionen>(fenster.btnOptionen, dialog =>
            {
                dialog.rdbGalerie.Checked = true;
                dialog.btnOK.PerformClick();
            });
            // Choosing the gallery with an unreadable folder falls back to the standard stations.
            Assert.True(fenster.optionen.rdbStandard.Checked);
            Assert.Equal(Konstanten.StandardStations, fenster.optionen.stationCity);
        }

        [Fact]
        public void SpeichernBehaeltDieWahlFuerDenNaechstenStart()
        {
            Directory.CreateDirectory(galerie);
            bild("Dessau.jpg", Color.Orange, ImageFormat.Jpeg);
            bild("Halle.jpg", Color.SkyBlue, ImageFormat.Jpeg);
            Properties.Settings.Default.GaleriePfad = galerie;
            bediene<Optionen>(fenster.btnOptionen, dialog =>
            {
                dialog.rdbSprache[andere].Checked = true;
                dialog.rdbFarbe[2, 9].Checked = true;
                dialog.rdbGalerie.Checked = true;
                dialog.clbGalerie.SetItemChecked(1, true);
                dialog.clbGalerie.SelectedIndex = 1;
                // Speichern stores the language, colour and gallery choices in the settings.
                dialog.btnSpeichern.PerformClick();
            });
            string stadt = fenster.optionen.stationCity[0];

            fenster.Dispose();
            // Dispose, Reload, a new Sprache and a new window stand in for the next program start
            // reading the saved settings.
            Properties.Settings.Default.Reload();
            new Sprache();
            fenster = new Weichensteller(false);                      // der nächste Start
            Assert.Equal(Sprache.tControl[andere, 9], fenster.Text);
            Assert.True(fenster.optionen.rdbSprache[andere].Checked);
            Assert.True(fenster.optionen.rdbFarbe[2, 9].Checked);
            Assert.Equal(fenster.optionen.Farben[9], fenster.LokFarbe[2]);
            Assert.True(fenster.optionen.rdbGalerie.Checked);
            // Only item 1 is checked again, and its city is station 0.
            Assert.Equal(new[] { 1 }, fenster.optionen.clbGalerie.CheckedIndices.Cast<int>());
            Assert.Equal(stadt, fenster.optionen.stationCity[0]);
        }
    }
}
