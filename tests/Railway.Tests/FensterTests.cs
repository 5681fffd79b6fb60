/*
 * Runs the game in the main window without a message loop: the protected OnClick, OnTick,
 * OnMouseClick and OnKeyDown handlers are invoked by reflection, so each call raises the same
 * event a real click, timer tick or key would. Modal dialogs opened by the game are answered from
 * an Application.Idle handler. The tests share Properties.Settings.Default and Sprache's static
 * state, so the constructor sets them up and Dispose resets the settings.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Railway.Tests
{
    /// <summary>
    /// The game in the main window, created as Program creates it.
    /// </summary>
    public class FensterTests : IDisposable
    {
        private readonly Weichensteller fenster;
        private readonly int s;

        public FensterTests()
        {
            // The instance is discarded; it is created only for what it sets in Sprache's static
            // members, such as indexSprache, which is read next.
            new Sprache();
            s = Sprache.indexSprache;
            // A zero highscore lets the collision test find its score of 7 stored afterwards.
            Properties.Settings.Default.Highscore = 0;
            fenster = new Weichensteller(false);
        }

        public void Dispose()
        {
            fenster.Dispose();
            // Reset returns the user settings to their defaults, so no highscore or option carries
            // over into the next test.
            Properties.Settings.Default.Reset();
        }

        private static void rufe(object ziel, string methode, object argument)
        {
            // GetMethod with NonPublic | Instance also finds the protected On... methods inherited
            // from the WinForms base classes; a misspelled name gives null and a
            // NullReferenceException on Invoke.
            ziel.GetType().GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ziel, new[] { argument });
        }

        /// <summary>One tick of the game timer, as the timer raises it.</summary>
        private void tick(int anzahl = 1)
        {
            // Ticks stop as soon as the timer is off, at game end or on pause, so a count such as
            // 300 is only an upper bound.
            for (int i = 0; i < anzahl && fenster.tmrSpiel.Enabled; i++)
            {
                rufe(fenster.tmrSpiel, "OnTick", EventArgs.Empty);
            }
        }

        private void klick(Point punkt)
        {
            rufe(fenster.pbAnlage, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, punkt.X, punkt.Y, 0));
        }

        private void taste(Keys taste)
        {
            rufe(fenster, "OnKeyDown", new KeyEventArgs(taste));
        }

        /// <summary>Lets the trains that are already announced run without their waiting time.</summary>
        private void ohneWartezeit()
        {
            // Only trains already in Loks are freed; trains announced later keep their wait.
            foreach (Lok lok in fenster.regie.Loks)
            {
                lok.Startzeit = DateTime.Now.AddSeconds(-20);
            }
        }

        [Fact]
        public void StartKuendigtZugAnUndScoreZaehltSeineAnkunft()
        {
            rufe(fenster.btnStart, "OnClick", EventArgs.Empty);
            tick();
            Lok lok = Assert.Single(fenster.regie.Loks);
            Assert.Equal(Color.Red, fenster.FarbeEinfahrt[3]);
            Assert.Equal(Sprache.tNeuerZug[s] + Konstanten.Einfahrt[s, 3], fenster.lblKommentar.Text);
            ohneWartezeit();
            // These are the same three routes as in FahrtTests, picked by maxVelo 5, 6 or 7;
            // clicking each lever whose bit is set lays the route.
            int fahrstrasse = new[] { 1024, 141, 29 }[lok.maxVelo - 5];
            for (int i = 0; i < 12; i++)
            {
                if ((fahrstrasse >> i & 1) == 1)
                {
                    fenster.Hebel[i].KontrolleOnClick(null, EventArgs.Empty);
                }
            }
            fenster.regie.bRoyalTrainFaehrt = true;                           // keine weiteren Züge
            // Ticks until the train is counted; entry 3 must stay red while anzahlGleise is below
            // 1 and be blue from then on.
            while (fenster.regie.zuege == 0 && fenster.tmrSpiel.Enabled)
            {
                tick();
                Assert.Equal(lok.anzahlGleise < 1 ? Color.Red : Color.Blue, fenster.FarbeEinfahrt[3]);
            }
            Assert.Equal(1, fenster.regie.zuege);
            Assert.Equal(Sprache.tControl[s, 0] + ": 1", fenster.lblScore.Text);
        }
    
        [Fact]
        public void HebelUndFunktionstastenStellenWeicheUndSignal()
        {
            rufe(fenster.Hebel[4], "OnClick", EventArgs.Empty);
            Assert.True(fenster.Signale[4].Abbiegen);
            Assert.True(fenster.Modell.Weichen[4].abbiegen);
            // Function key Fn acts on Hebel[n - 1], so F5 toggles lever 4 back and F12 sets lever
            // 11.
            taste(Keys.F5);
            Assert.False(fenster.Hebel[4].Abbiegen);
            Assert.False(fenster.Modell.Weichen[4].abbiegen);
            taste(Keys.F12);
            Assert.True(fenster.Signale[11].Abbiegen);

            fenster.Hebel[2].Enabled = false;                  // ein Zug steht auf Weiche 3
            // A disabled lever ignores its function key, so F3 leaves switch 3 straight.
            taste(Keys.F3);
            Assert.False(fenster.Signale[2].Abbiegen);
            Assert.False(fenster.Modell.Weichen[2].abbiegen);
        }

        [Fact]
        public void KlickWendetDenZugUnterDemZeigerSonstNichts()
        {
            rufe(fenster.btnStart, "OnClick", EventArgs.Empty);
            tick();
            ohneWartezeit();
            // Fifteen ticks let the train run in far enough to be clicked.
            tick(15);
            Lok lok = fenster.regie.Loks[0];
            // A click 100 to the right of the train's middle misses the train and turns nothing.
            klick(new Point(lok.Mitte.X + 100, lok.Mitte.Y));
            Assert.True(lok.vorwaerts);
            klick(lok.Mitte);
            Assert.False(lok.vorwaerts);
            Assert.Equal(Spielabbruch.keinAbbruch, fenster.regie.Abbruch);
        }

        [Fact]
        public void KollisionBeendetSpielHighscoreBleibtUndStartBeginntNeu()
        {
            rufe(fenster.btnStart, "OnClick", EventArgs.Empty);
            tick();
            // Seven counted trains become the score; the two trains set in next meet head-on, and
            // the collision must store 7 as the highscore.
            fenster.regie.zuege = 7;
            fenster.regie.Loks.Clear();
            FahrtTests.einsetzen(fenster.regie, fenster.Modell, 0, 7);   // A fährt oben nach rechts,
            FahrtTests.einsetzen(fenster.regie, fenster.Modell, 2, 7);   // C kommt ihm oben entgegen
            tick(300);
            Assert.False(fenster.tmrSpiel.Enabled);
            Assert.Equal(Spielabbruch.Kollision, fenster.regie.Abbruch);
            Assert.Equal(Sprache.tSpielendeKollision[s], fenster.lblKommentar.Text);
            // Reload reads the stored settings, which shows that the highscore was saved.
            Properties.Settings.Default.Reload();
            Assert.Equal(7, Properties.Settings.Default.Highscore);

            // Flipping lever 6 before a new start checks that Start clears trains and score and
            // puts levers and switches back.
            rufe(fenster.Hebel[5], "OnClick", EventArgs.Empty);
            rufe(fenster.btnStart, "OnClick", EventArgs.Empty);
            Assert.True(fenster.tmrSpiel.Enabled);
            Assert.Empty(fenster.regie.Loks);
            Assert.Equal(0, fenster.regie.zuege);
            Assert.False(fenster.Hebel[5].Abbiegen || fenster.Modell.Weichen[5].abbiegen);
            Assert.True(fenster.Modell.Weichen[14].abbiegen);      // Startweiche wieder in Grundstellung
        }

        [Fact]
        public void PauseHaeltAnWeiterFaehrtFortEndeSchliesst()
        {
            rufe(fenster.btnStart, "OnClick", EventArgs.Empty);
            tick();
            rufe(fenster.btnPause, "OnClick", EventArgs.Empty);
            Assert.False(fenster.tmrSpiel.Enabled);
            Assert.Equal(Sprache.tWeiter[s], fenster.lblKommentar.Text);
            Assert.Equal(Sprache.tControl[s, 5], fenster.btnPause.Text);
            rufe(fenster.btnPause, "OnClick", EventArgs.Empty);
            Assert.True(fenster.tmrSpiel.Enabled);
            Assert.Equal(Sprache.tControl[s, 4], fenster.btnPause.Text);

            bool geschlossen = false;
            fenster.FormClosed += (o, e) => geschlossen = true;
            // The window is shown first, so there is an open window for the end button to close.
            fenster.Show();
            rufe(fenster.btnEnde, "OnClick", EventArgs.Empty);
            Assert.True(geschlossen);
        }

        /// <summary>Starts the royal train as Regie asks for it; the dialog is closed with OK.</summary>
        private RoyalLok sonderzug()
        {
            int dialoge = 0;
            // While ShowDialog runs its modal loop, Application.Idle fires and this handler
            // presses OK on each visible royal-train dialog; ToList copies the forms first because
            // closing one changes Application.OpenForms.
            EventHandler bestaetigen = (o, e) =>
            {
                foreach (frmRoyalTrain dialog in Application.OpenForms.OfType<frmRoyalTrain>().Where(f => f.Visible).ToList())
                {
                    dialoge++;
                    dialog.btnOK.PerformClick();
                }
            };
            rufe(fenster.btnStart, "OnClick", EventArgs.Empty);
            // Asks Regie for the royal train, which the next tick starts after the dialog.
            fenster.regie.bRoyalTrainStarten = true;
            Application.Idle += bestaetigen;
            tick();
            Application.Idle -= bestaetigen;
            Assert.Equal(1, dialoge);
            RoyalLok royal = Assert.Single(fenster.regie.Loks.OfType<RoyalLok>());
            foreach (Lok lok in fenster.regie.Loks)
            {
                lok.Startzeit = DateTime.Now.AddSeconds(lok == royal ? -20 : -1);   // der erste Zug wartet
            }
            return royal;
        }

        /// <summary>Puts the royal train on section key heading into it at punkt.</summary>
        private void vor(RoyalLok royal, int key, Fahrtrichtung richtung, Point punkt)
        {
            // Sets direction, section, speed and position directly, so the train skips the run up
            // to a station; clearing both switches leaves none from its old place.
            royal.Richtung = richtung;
            royal.abschnitt = royal.letzterAbschnitt = key;
            royal.Abschnitt = fenster.Modell.gleis[key];
            royal.clockwise = royal.vorwaerts = true;
            royal.aktuelleVelo = royal.maxVelo;
            royal.nextWeiche = royal.lastWeiche = null;
            royal.Position = punkt;
        }

        [Fact]
        public void SonderzugBesuchtDieDreiBahnhoefeUndZaehlt()
        {
            RoyalLok royal = sonderzug();
            Assert.True(fenster.regie.bRoyalTrainFaehrt);
            Assert.StartsWith(Sprache.tRoyalZug[s], fenster.lblKommentar.Text);
            vor(royal, 23, Fahrtrichtung.oben, new Point(128, 450));
            tick(25);
            // After 25 ticks the first station is reached and the train is running again.
            Assert.Equal(1, royal.erreichteStations);
            Assert.Equal(royal.maxVelo, royal.aktuelleVelo);       // nach dem Halt gewendet
            vor(royal, 28, Fahrtrichtung.rechts, new Point(530, 411));
            tick(25);
            // At the third station the royal train leaves Loks within 12 ticks, and zuege counts
            // it as one.
            vor(royal, 17, Fahrtrichtung.rechts, new Point(655, 235));
            tick(12);
            Assert.DoesNotContain(royal, fenster.regie.Loks);
            Assert.Single(fenster.regie.Loks);                      // keine neuen Züge in der Zeit
            Assert.Equal(1, fenster.regie.zuege);
            Assert.False(fenster.regie.bRoyalTrainFaehrt);
            Assert.True(fenster.tmrSpiel.Enabled);
            // No new trains came while it ran; 60 more ticks bring the next one.
            tick(60);
            Assert.Equal(2, fenster.regie.Loks.Count);              // danach kommen wieder Züge
        }

        [Fact]
        public void SonderzugAnhaltenOderWendenBeendetDasSpiel()
        {
            RoyalLok royal = sonderzug();
            vor(royal, 23, Fahrtrichtung.oben, new Point(128, 450));
            tick(60);                                               // zurück vor Weiche 11, die gerade steht
            Assert.Equal(Spielabbruch.RoyalStoppt, fenster.regie.Abbruch);
            Assert.Equal(Sprache.tSpielendeRTstoppt[s], fenster.lblKommentar.Text);

            // A second start gives a fresh game; clicking the royal train's middle turns it and
            // ends the game.
            royal = sonderzug();
            tick(3);
            klick(royal.Mitte);
            Assert.False(fenster.tmrSpiel.Enabled);
            Assert.Equal(Spielabbruch.RoyalRueckwaerts, fenster.regie.Abbruch);
            Assert.Equal(Sprache.tSpielendeRTdrehen[s], fenster.lblKommentar.Text);
        }

        [Fact]
        public void TestmodusHoechstensDreiZuegeUndKeinSonderzug()
        {
            using (Weichensteller testfenster = new Weichensteller(true))
            {
                rufe(testfenster.btnStart, "OnClick", EventArgs.Empty);
                testfenster.regie.bRoyalTrainStarten = true;
                for (int t = 0; t < 300 && testfenster.tmrSpiel.Enabled; t++)
                {
                    rufe(testfenster.tmrSpiel, "OnTick", EventArgs.Empty);
                    // The limit of three trains must hold at every tick, not only at the end.
                    Assert.True(testfenster.regie.Loks.Count <= 3);
                }
                Assert.Equal(3, testfenster.regie.Loks.Count);
                // The royal flag set above brings no royal train in test mode.
                Assert.DoesNotContain(testfenster.regie.Loks, l => l is RoyalLok);
            }
        }
    }
}
