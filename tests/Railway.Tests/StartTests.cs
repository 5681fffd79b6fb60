/*
 * xUnit tests that build the main window and check its controls and drawing, then script the
 * registration dialog through Application.Idle. The first test counts the levers and signals on
 * the layout and samples pixels from a rendered bitmap. The second test types two inputs, records
 * the error shown after each, then cancels and checks that demo mode is kept.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Die Tests teilen statische Zustände: Sprache.indexSprache, LokMotion.protokoll, die Einstellungen.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Railway.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            // Runs only for its side effect of setting the static language index that the expected
            // texts below are looked up with.
            new Sprache();                                      // wie Program: Sprache aus Einstellung oder Kultur
        }

        [Fact]
        public void HauptfensterZeigtAnlageHebelSignaleUndBahnhoefe()
        {
            using (Weichensteller fenster = new Weichensteller(false))
            {
                Assert.Equal(12, fenster.pbAnlage.Controls.OfType<Kontrolle>().Count());
                Assert.Equal(12, fenster.pbAnlage.Controls.OfType<Signal>().Count());
                Assert.Equal(Sprache.tControl[Sprache.indexSprache, 3], fenster.btnStart.Text);
                Assert.Equal(Sprache.tStart[Sprache.indexSprache], fenster.lblKommentar.Text);
                Bitmap bild = new Bitmap(900, 600);
                // Renders the layout off-screen so single pixels can be compared with the track
                // colour and the lok colours.
                fenster.pbAnlage.DrawToBitmap(bild, new Rectangle(0, 0, 900, 600));
                Assert.Equal(Color.LightGray.ToArgb(), bild.GetPixel(150, 119).ToArgb());      // Schiene oben
                Assert.Equal(fenster.LokFarbe[0].ToArgb(), bild.GetPixel(141, 372).ToArgb());  // Rahmen links
                Assert.Equal(fenster.LokFarbe[2].ToArgb(), bild.GetPixel(688, 161).ToArgb());  // Rahmen rechts oben
            }
        }

        [Fact]
        public void RegistrierungZeigtFehlerUndAbbruchBleibtDemo()
        {
            string[] meldungen = new string[2];
            string[] eingaben = { "12345", "123456789012345678>Muster, Max<" };
            int runde = 0;
            // Called on every idle tick while registrieren runs: round 0 enters "12345"; round 1
            // stores the first error and enters the second text; round 2 stores the second error
            // and cancels.
            EventHandler bedienen = (o, e) =>
            {
                // Idle also fires when no dialog is visible; the handler then does nothing.
                frmInputBox box = Application.OpenForms.OfType<frmInputBox>().FirstOrDefault(f => f.Visible);
                if (box == null)
                {
                    return;
                }
                if (runde > 0)
                {
                    meldungen[runde - 1] = box.lblFehlermeldung.Text;
                }
                if (runde < eingaben.Length)
                {
                    box.txtName.Text = eingaben[runde++];
                    box.btnOK.PerformClick();
                }
                else
                {
                    box.btnAbbruch.PerformClick();
                }
            };
            Application.Idle += bedienen;
            Anmeldung.registrieren();
            Application.Idle -= bedienen;

            // Either language entry is accepted, so the result does not depend on which index
            // Sprache chose.
            Assert.Contains(meldungen[0], new[] { Sprache.tFormatfehler[0], Sprache.tFormatfehler[1] });
            Assert.Contains(meldungen[1], new[] { Sprache.tEingabefehler[0], Sprache.tEingabefehler[1] });
            Assert.True(Properties.Settings.Default.Demo);
            Assert.Equal("", Properties.Settings.Default.User);
        }
    }
}
