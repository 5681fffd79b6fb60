/*
 * Drives trains tick by tick through Regie.nextMove on a fresh Anlage with twelve levers and
 * twelve signals, where index i belongs to switch i + 1. stelle sets switches and signals from a
 * bit mask, and einsetzen puts a train at an entry, ready to run. schritt advances one tick and
 * checks the train's position, its step size and the switch ahead. The tests build on these
 * helpers to check arrival, staying on the track, stopping, collision and turning back.
 */
using System;
using System.Drawing;
using Xunit;

namespace Railway.Tests
{
    /// <summary>
    /// Trains on the layout, run through Regie as the main window joins it.
    /// </summary>
    public class FahrtTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own layout, levers,
        /// signals and Regie.
        /// </summary>
        private readonly Anlage modell = new Anlage();
        private readonly Kontrolle[] hebel = new Kontrolle[12];
        private readonly Signal[] signale = new Signal[12];
        private readonly Regie regie;

        public FahrtTests()
        {
            for (int i = 0; i < 12; i++)
            {
                hebel[i] = new Kontrolle(i);
                signale[i] = new Signal(i);
            }
            regie = new Regie(modell, signale, hebel, new[] { Color.Red, Color.BurlyWood, Color.Blue });
        }

        /// <summary>Sets the levers as the bits of maske say, as a lever click does.</summary>
        private void stelle(int maske)
        {
            for (int i = 0; i < 12; i++)
            {
                // The model switch and its signal take the same value from bit i, and every call
                // sets all twelve, so stelle(1 << 11) turns only switch 12 and puts the other
                // eleven straight.
                signale[i].Abbiegen = modell.Weichen[i].abbiegen = (maske >> i & 1) == 1;
            }
        }

        /// <summary>A train set up as prepareLokStart does, past its waiting time at the entry.</summary>
        internal static Lok einsetzen(Regie regie, Anlage modell, int gleis, int velo)
        {
            Lok lok = new Lok(gleis, velo, Color.Red);
            lok.letzterAbschnitt = lok.abschnitt;
            lok.Abschnitt = modell.gleis[lok.abschnitt];
            // A clockwise train starts at Start and heads for Ende, and any other train does the
            // reverse; this matches the end that weicheVoraus checks.
            lok.Position = lok.clockwise ? lok.Abschnitt.Start : lok.Abschnitt.Ende;
            lok.Startzeit = DateTime.Now.AddSeconds(-20);
            regie.Loks.Add(lok);
            return lok;
        }

        /// <summary>The switch the train heads for lies at the end of its section that it runs towards.</summary>
        private static bool weicheVoraus(Lok lok)
        {
            // Having no switch ahead counts as fine; otherwise the switch's Beginn must lie within
            // 5 of the section end the train runs towards.
            return lok.nextWeiche == null || Punkte.pAbstand(lok.nextWeiche.Beginn, lok.clockwise ? lok.Abschnitt.Ende : lok.Abschnitt.Start) < 5;
        }

        /// <summary>One tick; the train must stay on the line of its section and move at most one step.</summary>
        private void schritt(Lok lok)
        {
            Point vorher = lok.Position;
            regie.nextMove(false);
            if (!regie.Loks.Contains(lok))
            {
                return;
            }
            Assert.True(Punkte.pAbstand(vorher, lok.Position) <= 10, $"Sprung {vorher} -> {lok.Position}");
            Streckenabschnitt a = lok.Abschnitt;
            if (a.Strecke == GleisRichtung.Kurve)
            {
                // On a curve the train must lie within 1 of an end point or of one of the
                // KurvenPunkte.
                int naechster = Math.Min(Punkte.pAbstand(lok.Position, a.Start), Punkte.pAbstand(lok.Position, a.Ende));
                foreach (Point k in a.KurvenPunkte)
                {
                    naechster = Math.Min(naechster, Punkte.pAbstand(lok.Position, k));
                }
                Assert.True(naechster <= 1, $"neben der Kurve {a.nummer}: {lok.Position}");
            }
            else
            {
                Assert.True(a.Strecke == GleisRichtung.Horizontal ? lok.Position.Y == a.Start.Y : lok.Position.X == a.Start.X, $"neben Gleis {a.nummer}: {lok.Position}");
                Rectangle bereich = Rectangle.FromLTRB(Math.Min(a.Start.X, a.Ende.X), Math.Min(a.Start.Y, a.Ende.Y), Math.Max(a.Start.X, a.Ende.X), Math.Max(a.Start.Y, a.Ende.Y));
                // Inflating by maxVelo allows one step of overshoot past either end: a section
                // from (100, 50) to (300, 50) at maxVelo 5 accepts X from 95 up to, but not
                // including, 305.
                bereich.Inflate(lok.maxVelo, lok.maxVelo);
                Assert.True(bereich.Contains(lok.Position), $"ausserhalb Gleis {a.nummer}: {lok.Position}");
            }
            Assert.True(weicheVoraus(lok), $"Weiche {lok.nextWeiche?.nummer} nicht vor dem Zug auf Gleis {a.nummer}");
        }

        [Fact]
        public void ErsterZugErreichtMitGestellterFahrstrasseSeinenBahnhof()
        {
            regie.prepareLokStart(false);
            Lok lok = regie.Loks[0];
            Assert.Equal(15, lok.Startweiche);               // die ersten Züge kommen auf Gleis D
            lok.Startzeit = DateTime.Now.AddSeconds(-20);
            // maxVelo 5, 6 or 7 picks the first, second or third mask, each a route whose set bits
            // turn switches; any other speed would index outside the array.
            stelle(new[] { 1024, 141, 29 }[lok.maxVelo - 5]);
            for (int t = 0; t < 300 && regie.Loks.Count > 0; t++)
            {
                schritt(lok);
            }
            Assert.Empty(regie.Loks);
            Assert.Equal(1, regie.zuege);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(2, 1 << 11 | 1 << 2 | 1)]                  // Weichen 12, 3 und 1 abbiegend: hinauf über Gleis 13 und Kurve 9
        public void ZugVonJederEinfahrtBleibtAufDemGleis(int gleis, int maske = 0)
        {
            stelle(maske);
            Lok lok = einsetzen(regie, modell, gleis, 5);
            int abschnitte = 0;
            for (int t = 0; t < 400; t++)
            {
                int vorher = lok.abschnitt;
                schritt(lok);
                // Counts section changes; more than 10 in 400 ticks shows that the train kept
                // travelling.
                abschnitte += vorher != lok.abschnitt ? 1 : 0;
                Assert.NotEqual(0, lok.aktuelleVelo);
            }
            Assert.True(abschnitte > 10);
            Assert.Equal(Spielabbruch.keinAbbruch, regie.Abbruch);
        }

        [Fact]
        public void ZugHaeltVorFalschGestellterWeicheUndFaehrtMitSignalWeiter()
        {
            stelle(1 << 11);                                   // Weiche 12 abbiegend, der Zug kommt von rechts
            Lok lok = einsetzen(regie, modell, 1, 6);
            int t = 0;
            // Runs until the train stops or 200 ticks pass; t++ comes after the speed check, so it
            // only counts ticks in which the train moves.
            while (lok.aktuelleVelo > 0 && t++ < 200)
            {
                schritt(lok);
            }
            Assert.Equal(0, lok.aktuelleVelo);
            Assert.Equal(12, lok.nextWeiche.nummer);
            // The train comes from the right, so stopping at an X beyond Beginn means it waits in
            // front of switch 12.
            Assert.True(lok.Position.X > modell.Weichen[11].Beginn.X);
            regie.nextMove(false);
            Assert.Equal(Color.Aquamarine, hebel[11].BackColor);
            Assert.Equal(0, lok.aktuelleVelo);

            signale[11].Abbiegen = false;
            regie.nextMove(false);
            Assert.Equal(Color.Blue, hebel[11].BackColor);
            for (t = 0; t < 20; t++)
            {
                schritt(lok);
            }
            // An X below Beginn shows that the train ran on through the switch once the switch was
            // set right.
            Assert.True(lok.Position.X < modell.Weichen[11].Beginn.X);
        }

        [Fact]
        public void ZweiZuegeStossenZusammen()
        {
            einsetzen(regie, modell, 0, 7);                     // A fährt oben nach rechts,
            einsetzen(regie, modell, 2, 7);                     // C kommt ihm oben entgegen
            for (int t = 0; t < 300 && regie.Abbruch == Spielabbruch.keinAbbruch; t++)
            {
                regie.nextMove(false);
            }
            Assert.Equal(Spielabbruch.Kollision, regie.Abbruch);
        }

        [Theory]
        [InlineData(3405, 3405, 0)]                             // unten nach links auf der Geraden
        [InlineData(3406, 3405, 0)]                             // das Ende noch auf der vorigen Geraden
        [InlineData(31, 31, 6)]                                 // in der Kurve hinauf nach links
        public void GewendeterZugFaehrtAufDemGleisZurueck(int nummer, int zurueck, int schritteHinein)
        {
            Lok lok = einsetzen(regie, modell, 3, 5);
            // && binds tighter than ||, so the loop ends on reaching section nummer; in the 3405
            // case, where nummer equals zurueck and exceeds 1000, it also waits until the whole
            // train is on horizontal track. For 3406 it stops on entry, which leaves the end on
            // 3405.
            while (lok.Abschnitt.nummer != nummer || !lok.komplettAufGleis(GleisRichtung.Horizontal) && nummer == zurueck && nummer > 1000)
            {
                schritt(lok);
            }
            for (int t = 0; t < schritteHinein; t++)
            {
                schritt(lok);
            }
            Point vorher = lok.Position;
            lok.dreheLok(modell.gleis[lok.letzterAbschnitt], false);
            Assert.Equal(zurueck, lok.Abschnitt.nummer);
            // For these sections the index in abschnitt is the section number minus 1, for example
            // 3404 for 3405.
            Assert.Equal(zurueck - 1, lok.abschnitt);
            Assert.True(lok.nextWeiche != null && weicheVoraus(lok));
            Assert.True(Punkte.pAbstand(vorher, lok.Position) <= lok.Laenge + 3);
            for (int t = 0; t < 30; t++)
            {
                schritt(lok);
            }
            Assert.False(lok.vorwaerts);
            // After turning, the train is no longer vorwaerts, and within 30 ticks it lies more
            // than 60 to the right of where it turned.
            Assert.True(lok.Position.X > vorher.X + 60);          // zurück nach rechts
        }

        [Theory]
        [InlineData(0)]
        [InlineData(2)]
        [InlineData(3)]
        public void ZurEinfahrtGewendeterZugVerlaesstDieAnlage(int gleis)
        {
            Lok lok = einsetzen(regie, modell, gleis, 5);
            for (int t = 0; t < 5; t++)
            {
                schritt(lok);
            }
            // After five ticks the train is still near its entry, so turning sends it straight
            // back out.
            lok.dreheLok(modell.gleis[lok.letzterAbschnitt], false);
            for (int t = 0; t < 20 && regie.Loks.Count > 0; t++)
            {
                schritt(lok);
            }
            Assert.Empty(regie.Loks);
            // Leaving by an entry removes the train but adds nothing to zuege.
            Assert.Equal(0, regie.zuege);
        }
    }
}
