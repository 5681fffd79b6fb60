/*
 * Models one locomotive on a fixed track layout: it holds the head position, heading angle, travel
 * step, current section and switches, derives the tail and midpoint from the head, and draws the
 * engine and its smoke with GDI+. Other code sets Position, Richtung and Abschnitt. The Position
 * setter then recomputes Ende and Mitte from Winkel, so Winkel has to be right before Position is
 * assigned. dreheLok reverses the engine, either in place on one section or, through
 * dreheBeiGleiswechsel, by moving it back onto the section it is leaving. zeichneLok reads the
 * same state each frame, and its frame counter and smoke phases carry over between calls.
 */
namespace Railway
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal class Lok
    {
        private Point position;
        /// <summary>
        /// Engine length in pixels: the head-to-tail distance, the number of points in
        /// bestimmeBereich and the proximity radius in enthaelt.
        /// </summary>
        public readonly int Laenge = 22;
        /// <summary>
        /// Tail point and midpoint are written only by the Position setter, so they match the
        /// Winkel in force when Position was last assigned.
        /// </summary>
        public Point Ende;
        public Point Mitte;
        /// <summary>
        /// Per-axis step of -1, 0 or 1 in screen coordinates, where y grows downward; it is negated
        /// on reversal and also used to shift the drawing sideways to the direction of travel.
        /// </summary>
        public Point DeltaRichtung;
        /// <summary>
        /// Heading in degrees as the Richtung setter assigns it: 0 right, 90 up, 180 left, 270
        /// down; the Position setter adds the sine to Y because screen Y grows downward.
        /// </summary>
        public int Winkel;
        /// <summary>
        /// Reference angle on the current arc; Winkel is rebuilt as WinkelInKurve plus point index
        /// times DeltaWinkel whenever the engine is placed on a KurvenPunkte entry.
        /// </summary>
        public int WinkelInKurve;
        /// <summary>
        /// Signed 10-degree heading step per arc point; its sign also picks the direction family in
        /// bestimmeNeueFahrtrichtung and the sign of the 14-degree drawing correction in
        /// zeichneLok.
        /// </summary>
        public int DeltaWinkel;
        public int Startweiche;
        /// <summary>
        /// Target section per speed; the constructor indexes it with maxVelo - 5, so only maxVelo
        /// 5, 6 or 7 avoid an IndexOutOfRangeException.
        /// </summary>
        public static readonly int[] Bahnhof = new [] { 23, 28, 17 };
        /// <summary>
        /// Two stop points per station, one row per Bahnhof entry in the same order; LokImZiel
        /// accepts either point of the row.
        /// </summary>
        public static readonly Point[,] Haltepunkt = new [,] { { new Point(128, 390), new Point(128, 415) }, { new Point(575, 411), new Point(625, 411) }, { new Point(703, 235), new Point(754, 235) } };
        public int ZielGleis;
        /// <summary>
        /// Zero-based counterpart of Abschnitt.nummer, set to nummer - 1 whenever the section
        /// changes.
        /// </summary>
        public int abschnitt;
        public int letzterAbschnitt;
        public Streckenabschnitt Abschnitt;
        public Uebergang Wechsel;
        public int anzahlGleise;
        public int anzahlSteps;
        public int nextRauch;
        public int nextDoppelRauch;
        public bool doppelrauch;
        /// <summary>
        /// Travel sense on an arc; dreheLok toggles it and dreheBeiGleiswechsel recomputes it from
        /// the geometry.
        /// </summary>
        public bool clockwise;
        /// <summary>
        /// Refreshed by checkOrientierung on each curve frame in zeichneLok; it chooses which side
        /// of the centreline the body is drawn on.
        /// </summary>
        public bool localClockwise;
        public bool gleiswechsel;
        /// <summary>
        /// Toggled on every reversal; zeichneLok builds the body behind the head when true and
        /// turns it a further 180 degrees when false.
        /// </summary>
        public bool vorwaerts;
        public bool DrehtAufKurvenbeginn;
        private Fahrtrichtung richtung;
        public Fahrtrichtung letzteRichtung;
        public int maxVelo;
        public int aktuelleVelo;
        /// <summary>
        /// Switch passed last and switch ahead; a reversal in place swaps them, and a move onto
        /// another section picks that section's far end.
        /// </summary>
        public Weiche lastWeiche;
        public Weiche nextWeiche;
        public DateTime Einfahrt;
        public bool vorEinfahrt;
        public bool vorStartweiche;
        public Point[,] KurvenPunkte = new Point[2, 9];
        protected Color Farbe;
        public DateTime Startzeit;
        public long Laufzeit;
        public int counter;
        public Rauch dampf = new Rauch(30);
        public Rauch doppel = new Rauch(2);

        /// <summary>
        /// Selects one of five start configurations by gleis; any other value leaves the direction
        /// fields at their defaults. Position is not set here, so Ende and Mitte stay (0,0) until
        /// the caller assigns it.
        /// </summary>
        public Lok(int gleis, int maxVelo, Color Farbe)
        {
            this.vorEinfahrt = true;
            this.vorStartweiche = true;
            this.Farbe = Farbe;
            this.maxVelo = maxVelo;
            this.Winkel = 0;
            this.anzahlGleise = 0;
            this.anzahlSteps = 0;
            this.nextRauch = 4;
            this.nextDoppelRauch = 8;
            this.doppelrauch = true;
            this.clockwise = true;
            this.vorwaerts = true;
            this.gleiswechsel = false;
            this.DrehtAufKurvenbeginn = false;
            this.lastWeiche = null;
            this.nextWeiche = null;
            // Target section derived from the speed, e.g. maxVelo 6 gives Bahnhof[1] = 28.
            this.ZielGleis = Bahnhof[maxVelo - 5];
            this.counter = 0;
            switch (gleis)
            {
                case 0:
                    this.abschnitt = 35;
                    this.Startweiche = 12;
                    // The Richtung setter runs first and may set Winkel and DeltaRichtung. The
                    // explicit lines after it override both, which matters for diagonals: the
                    // setter leaves Winkel alone, and ObenLinks sets the step to (-1,-1) until it
                    // is replaced here by (0,-1).
                    this.Richtung = Fahrtrichtung.ObenLinks;
                    this.letzteRichtung = Fahrtrichtung.rechts;
                    this.clockwise = false;
                    this.Winkel = 0;
                    this.DeltaRichtung = new Point(0, -1);
                    this.DeltaWinkel = 10;
                    break;

                case 1:
                    this.abschnitt = 36;
                    this.Startweiche = 13;
                    this.Richtung = Fahrtrichtung.UntenLinks;
                    this.letzteRichtung = Fahrtrichtung.links;
                    this.clockwise = false;
                    this.Winkel = 180;
                    this.DeltaRichtung = new Point(0, 1);
                    this.DeltaWinkel = 10;
                    break;

                case 2:
                    this.abschnitt = 3406;
                    this.Startweiche = 14;
                    this.Richtung = Fahrtrichtung.rechts;
                    this.letzteRichtung = Fahrtrichtung.rechts;
                    this.clockwise = true;
                    this.Winkel = 0;
                    this.DeltaRichtung = new Point(1, 0);
                    this.DeltaWinkel = 10;
                    break;

                case 3:
                    this.anzahlGleise = -1;
                    this.abschnitt = 38;
                    this.Startweiche = 15;
                    this.Richtung = Fahrtrichtung.oben;
                    this.letzteRichtung = Fahrtrichtung.oben;
                    this.clockwise = true;
                    this.Winkel = 90;
                    this.DeltaRichtung = new Point(0, -1);
                    this.DeltaWinkel = 10;
                    break;

                case 4:
                    this.abschnitt = 3401;
                    this.Startweiche = 16;
                    this.Richtung = Fahrtrichtung.links;
                    this.letzteRichtung = Fahrtrichtung.links;
                    this.clockwise = false;
                    this.Winkel = 180;
                    this.DeltaRichtung = new Point(-1, 0);
                    this.DeltaWinkel = -10;
                    break;
            }
            this.aktuelleVelo = this.maxVelo;
        }

        /// <summary>
        /// On straight track returns Laenge points from the head back toward the tail along
        /// DeltaRichtung, e.g. head (100,50) with step (1,0) gives (100,50) down to (79,50); on an
        /// arc the list stays empty.
        /// </summary>
        public List<Point> bestimmeBereich()
        {
            var listeRueck = new List<Point>();
            if (Abschnitt.Strecke != GleisRichtung.Kurve)
            {
                listeRueck.Clear();
                for (int i = 0; i < Laenge; i++)
                {
                    listeRueck.Add(new Point(Position.X - (i * DeltaRichtung.X), Position.Y - (i * DeltaRichtung.Y)));
                }
            }
            return listeRueck;
        }

        /// <summary>
        /// Saves the old direction and derives the new one from the heading. On an arc only the
        /// four right angles map to a diagonal, chosen by Winkel % 360 and by whether DeltaWinkel
        /// is +10; any other angle leaves Richtung as it was.
        /// </summary>
        public void bestimmeNeueFahrtrichtung()
        {
            bool ObenLinks = DeltaWinkel == 10;
            this.letzteRichtung = Richtung;
            if (Abschnitt.Strecke == GleisRichtung.Kurve)
            {
                switch (Winkel % 360)
                {
                    case 0:
                        this.Richtung = ObenLinks ? Fahrtrichtung.ObenLinks : Fahrtrichtung.UntenRechts;
                        return;

                    case 90:
                        this.Richtung = ObenLinks ? Fahrtrichtung.ObenLinks : Fahrtrichtung.ObenRechts;
                        return;

                    case 180:
                        this.Richtung = ObenLinks ? Fahrtrichtung.UntenLinks : Fahrtrichtung.ObenRechts;
                        return;

                    case 270:
                        this.Richtung = ObenLinks ? Fahrtrichtung.UntenLinks : Fahrtrichtung.UntenRechts;
                        return;
                }
                return;
            }
            // The quarter-turn count is cast straight to the enum, e.g. Winkel 370 gives 10 / 90 =
            // 0. This matches the setter only if enum values 0 to 3 are the directions it maps to
            // 0, 90, 180 and 270 degrees, and assigning a straight direction here resets Winkel to
            // that right angle.
            this.Richtung = (Fahrtrichtung)((this.Winkel % 360) / 90);
        }

        /// <summary>
        /// Classifies the change between section type GR and the current Abschnitt. Straight and
        /// arc mixed give GeradeInKreis or KreisInGerade; two arcs give KreisEindrehend when clock
        /// equals clockwise and KreisWegdrehend otherwise; two straights fall to GeradeInGerade.
        /// zeichneLok reads the result on the first two curve frames.
        /// </summary>
        public void bestimmeUebergang(GleisRichtung GR, bool clock)
        {
            if ((GR != GleisRichtung.Kurve) && (Abschnitt.Strecke == GleisRichtung.Kurve))
            {
                Wechsel = Uebergang.GeradeInKreis;
            }
            else if ((GR == GleisRichtung.Kurve) && (Abschnitt.Strecke != GleisRichtung.Kurve))
            {
                Wechsel = Uebergang.KreisInGerade;
            }
            else if ((GR == GleisRichtung.Kurve) && (Abschnitt.Strecke == GleisRichtung.Kurve) && (clock == clockwise))
            {
                Wechsel = Uebergang.KreisEindrehend;
            }
            else if ((GR == GleisRichtung.Kurve) && (Abschnitt.Strecke == GleisRichtung.Kurve) && (clock != clockwise))
            {
                Wechsel = Uebergang.KreisWegdrehend;
            }
            else
            {
                Wechsel = Uebergang.GeradeInGerade;
            }
        }

        /// <summary>
        /// Sets the sign of DeltaWinkel for the current arc from whether the heading sits at one
        /// particular right angle, e.g. an ObenLinks arc at Winkel 180 gives +10 and any other
        /// heading -10; other Typ values leave it unchanged.
        /// </summary>
        public void bestimmeWinkelrichtung()
        {
            switch (Abschnitt.Typ)
            {
                case Bogen.ObenLinks:
                    this.DeltaWinkel = ((this.Winkel % 360) == 180) ? 10 : -10;
                    break;

                case Bogen.ObenRechts:
                    this.DeltaWinkel = ((this.Winkel % 360) == 0) ? -10 : 10;
                    break;

                case Bogen.UntenLinks:
                    this.DeltaWinkel = ((this.Winkel % 360) == 180) ? -10 : 10;
                    break;

                case Bogen.UntenRechts:
                    this.DeltaWinkel = ((this.Winkel % 360) == 0) ? 10 : -10;
                    break;
            }
        }

        /// <summary>
        /// Sets the diagonal step from the arc type alone; any other Typ value leaves DeltaRichtung
        /// as it was.
        /// </summary>
        public void bestimmeZuwachs(bool localClockwise)
        {
            switch (Abschnitt.Typ)
            {
                case Bogen.ObenLinks:
                    this.DeltaRichtung = new Point(-1, 1);
                    break;

                case Bogen.ObenRechts:
                    this.DeltaRichtung = new Point(-1, -1);
                    break;

                case Bogen.UntenLinks:
                    this.DeltaRichtung = new Point(1, 1);
                    break;

                case Bogen.UntenRechts:
                    this.DeltaRichtung = new Point(1, -1);
                    break;
            }
        }

        /// <summary>
        /// Returns the opposite of each of the eight directions, pairing ObenLinks with UntenRechts
        /// and UntenLinks with ObenRechts; any other value falls through to rechts.
        /// </summary>
        public Fahrtrichtung dreheFahrtrichtung(Fahrtrichtung FR)
        {
            Fahrtrichtung rueck = Fahrtrichtung.rechts;
            if (FR == Fahrtrichtung.links)
            {
                rueck = Fahrtrichtung.rechts;
            }
            else if (FR == Fahrtrichtung.rechts)
            {
                rueck = Fahrtrichtung.links;
            }
            else if (FR == Fahrtrichtung.oben)
            {
                rueck = Fahrtrichtung.unten;
            }
            else if (FR == Fahrtrichtung.unten)
            {
                rueck = Fahrtrichtung.oben;
            }
            else if (FR == Fahrtrichtung.UntenLinks)
            {
                rueck = Fahrtrichtung.ObenRechts;
            }
            else if (FR == Fahrtrichtung.UntenRechts)
            {
                rueck = Fahrtrichtung.ObenLinks;
            }
            else if (FR == Fahrtrichtung.ObenLinks)
            {
                rueck = Fahrtrichtung.UntenRechts;
            }
            else if (FR == Fahrtrichtung.ObenRechts)
            {
                rueck = Fahrtrichtung.UntenLinks;
            }
            return rueck;
        }

        /// <summary>
        /// Runs from dreheLok when the tail still hangs over the previous section, after Winkel,
        /// DeltaWinkel and clockwise have already been flipped. It moves the engine onto that
        /// section so the old tail becomes the new head.
        /// </summary>
        public void dreheBeiGleiswechsel(Streckenabschnitt letzterStreckenabschnitt)
        {
            GleisRichtung aktuelleStrecke = this.Abschnitt.Strecke;
            GleisRichtung letzteStrecke = letzterStreckenabschnitt.Strecke;
            // Kept before letzteRichtung is overwritten, because the new Richtung is the reverse
            // of this older direction.
            Fahrtrichtung stashFahrtrichtung = this.letzteRichtung;
            int minimum = 0;
            int reihe = 0;
            int bester = 0;
            if ((aktuelleStrecke != GleisRichtung.Kurve) && (letzteStrecke != GleisRichtung.Kurve))
            {
                // Winkel is already turned by 180, so the setter puts the new tail on the old
                // head. Head (100,50) at 0 degrees has Ende (78,50); after the turn, Position
                // (78,50) at 180 degrees gives Ende (100,50).
                this.Position = this.Ende;
                this.Abschnitt = letzterStreckenabschnitt;
                this.letzterAbschnitt = this.abschnitt;
                this.abschnitt = this.Abschnitt.nummer - 1;
                this.Richtung = this.dreheFahrtrichtung(this.Richtung);
                // The switch ahead is whichever end of the new section is not the switch just
                // passed.
                this.nextWeiche = ReferenceEquals(this.lastWeiche, this.Abschnitt.Weiche_Start) ? this.Abschnitt.Weiche_Ende : this.Abschnitt.Weiche_Start;
            }
            else if ((aktuelleStrecke == GleisRichtung.Kurve) && (letzteStrecke != GleisRichtung.Kurve))
            {
                // Projects the old tail onto the straight line of the previous section by keeping
                // that line's fixed coordinate, so the new head sits on its rails.
                if (letzteStrecke == GleisRichtung.Horizontal)
                {
                    this.Position = new Point(this.Ende.X, letzterStreckenabschnitt.Start.Y);
                }
                else
                {
                    this.Position = new Point(letzterStreckenabschnitt.Start.X, this.Ende.Y);
                }
                this.Abschnitt = letzterStreckenabschnitt;
                this.letzterAbschnitt = this.abschnitt;
                this.abschnitt = this.Abschnitt.nummer - 1;
                // Both directions are swapped and reversed: the last direction becomes the
                // opposite of the current one, and the new direction becomes the opposite of the
                // stashed last one.
                this.letzteRichtung = this.dreheFahrtrichtung(this.Richtung);
                this.Richtung = this.dreheFahrtrichtung(stashFahrtrichtung);
                this.nextWeiche = ReferenceEquals(this.lastWeiche, this.Abschnitt.Weiche_Start) ? this.Abschnitt.Weiche_Ende : this.Abschnitt.Weiche_Start;
                // On a horizontal section the sense is clockwise when the head lies right of the
                // tail; on a vertical one, when the head lies above it.
                this.clockwise = ((this.Abschnitt.Strecke == GleisRichtung.Horizontal) && (this.Position.X > this.Ende.X)) || ((this.Abschnitt.Strecke == GleisRichtung.Vertikal) && (this.Position.Y < this.Ende.Y));
            }
            else if (letzteStrecke == GleisRichtung.Kurve)
            {
                // The previous section is an arc: the head snaps to the nearest stored arc point,
                // and the heading is rebuilt from that point's index.
                this.Abschnitt = letzterStreckenabschnitt;
                // The sense is clockwise when the head is nearer the arc's Start than its Ende; it
                // selects the row of KurvenPunkte to search.
                this.clockwise = Punkte.pAbstand(this.Position, this.Abschnitt.Start) < Punkte.pAbstand(this.Position, this.Abschnitt.Ende);
                reihe = this.clockwise ? 0 : 1;
                minimum = Punkte.pAbstand(this.Ende, this.Abschnitt.KurvenPunkte[reihe, 0]);
                // Scans from index 0 and stops at the first point farther from Ende than the best
                // so far, so it finds the first local minimum; equal distances move on to the
                // later point.
                for (int i = 1; i < 9; i++)
                {
                    if (Punkte.pAbstand(this.Ende, this.Abschnitt.KurvenPunkte[reihe, i]) > minimum)
                    {
                        break;
                    }
                    minimum = Punkte.pAbstand(this.Ende, this.Abschnitt.KurvenPunkte[reihe, i]);
                    bester = i;
                }
                this.Position = this.Abschnitt.KurvenPunkte[reihe, bester];
                // Coming from another arc, the reference angle is turned by 180; coming from
                // straight track, it takes the current heading.
                this.WinkelInKurve = (aktuelleStrecke == GleisRichtung.Kurve) ? ((this.WinkelInKurve + 180) % 360) : (this.Winkel % 360);
                this.DeltaWinkel = this.clockwise ? -10 : 10;
                // E.g. WinkelInKurve 90, bester 3 and DeltaWinkel -10 give (90 - 30 + 360) % 360 =
                // 60; the +360 keeps results non-negative for offsets down to -360.
                this.Winkel = ((this.WinkelInKurve + (bester * this.DeltaWinkel)) + 360) % 360;
                this.letzterAbschnitt = this.abschnitt;
                this.abschnitt = this.Abschnitt.nummer - 1;
                this.letzteRichtung = this.dreheFahrtrichtung(this.Richtung);
                this.Richtung = this.dreheFahrtrichtung(stashFahrtrichtung);
                this.nextWeiche = ReferenceEquals(this.lastWeiche, this.Abschnitt.Weiche_Start) ? this.Abschnitt.Weiche_Ende : this.Abschnitt.Weiche_Start;
            }
        }

        /// <summary>
        /// Reverses the engine. All direction state is flipped first and speed is restored to
        /// maxVelo. Then either dreheBeiGleiswechsel moves the engine onto the previous section, or
        /// it is turned in place and its switches are swapped; test only adds a log line.
        /// </summary>
        public void dreheLok(Streckenabschnitt letzterStreckenabschnitt, bool test)
        {
            if (test)
            {
                LokMotion.protokoll.WriteLine("Lok ändert Fahrtrichtung.");
            }
            this.vorwaerts = !this.vorwaerts;
            this.clockwise = !this.clockwise;
            this.DeltaRichtung.X = -this.DeltaRichtung.X;
            this.DeltaRichtung.Y = -this.DeltaRichtung.Y;
            this.DeltaWinkel = -this.DeltaWinkel;
            this.Winkel = (this.Winkel + 180) % 360;
            this.aktuelleVelo = this.maxVelo;
            // Tests the tail Ende against the current section.
            if (!komplettAufGleis(this.Abschnitt.Strecke))
            {
                this.dreheBeiGleiswechsel(letzterStreckenabschnitt);
            }
            else
            {
                int bester = 0;
                int minimum = 0;
                if (this.Abschnitt.Strecke == GleisRichtung.Kurve)
                {
                    // The same nearest-point scan as in dreheBeiGleiswechsel, using the row for
                    // the already toggled clockwise.
                    int reihe = this.clockwise ? 0 : 1;
                    minimum = Punkte.pAbstand(this.Ende, this.Abschnitt.KurvenPunkte[reihe, 0]);
                    for (int i = 1; i < 9; i++)
                    {
                        if (Punkte.pAbstand(this.Ende, this.Abschnitt.KurvenPunkte[reihe, i]) <= minimum)
                        {
                            minimum = Punkte.pAbstand(this.Ende, this.Abschnitt.KurvenPunkte[reihe, i]);
                            bester = i;
                            continue;
                        }
                        break;
                    }
                    this.Position = this.Abschnitt.KurvenPunkte[reihe, bester];
                    // Moves the reference angle nine steps in the new sense, e.g. 0 with
                    // DeltaWinkel now -10 becomes -90.
                    this.WinkelInKurve += 9 * this.DeltaWinkel;
                    // A right angle means the engine sits at an arc end. Instead of rebuilding the
                    // heading from an arc point, it is backed off one step (90 with DeltaWinkel
                    // -10 becomes 100), and the flag records this.
                    if ((this.Winkel % 90) == 0)
                    {
                        this.Winkel -= this.DeltaWinkel;
                        this.DrehtAufKurvenbeginn = true;
                    }
                    else
                    {
                        this.Winkel = ((this.WinkelInKurve + (bester * this.DeltaWinkel)) + 360) % 360;
                    }
                }
                // Heading still on a right angle: the head jumps to the old tail, as in the
                // straight case of dreheBeiGleiswechsel.
                if ((this.Winkel % 90) == 0)
                {
                    this.Position = this.Ende;
                }
                // letzteRichtung keeps the pre-reversal direction, and the switches trade places
                // because travel now runs the other way.
                this.letzteRichtung = this.Richtung;
                this.Richtung = this.dreheFahrtrichtung(this.Richtung);
                Weiche sW = this.nextWeiche;
                this.nextWeiche = this.lastWeiche;
                this.lastWeiche = sW;
            }
        }

        /// <summary>
        /// True when the given midpoint lies strictly closer than Laenge (22) to this engine's
        /// Mitte.
        /// </summary>
        public bool enthaelt(Point mitte)
        {
            return (Punkte.pAbstand(mitte, this.Mitte) < this.Laenge);
        }

        public bool komplettAufGleis(GleisRichtung GR)
        {
            bool rueck = false;
            if (GR == GleisRichtung.Kurve)
            {
                // The tail lies on the head's tangent, outside the arc, so once it has left the
                // previous section the sum of its distances to both ends still exceeds gleislaenge
                // by 7 to 10 pixels; up to 10 counts as fully on the track.
                // Straight track demands an exact match.
                if ((Punkte.pAbstand(this.Ende, this.Abschnitt.Start) + Punkte.pAbstand(this.Ende, this.Abschnitt.Ende)) <= (this.Abschnitt.gleislaenge + 10))
                {
                    rueck = true;
                }
            }
            else if ((Punkte.pAbstand(this.Ende, this.Abschnitt.Start) + Punkte.pAbstand(this.Ende, this.Abschnitt.Ende)) == this.Abschnitt.gleislaenge)
            {
                rueck = true;
            }
            return rueck;
        }

        /// <summary>
        /// Arrival needs two things: the engine is on the target section (nummer is one-based,
        /// ZielGleis zero-based), and the head is within aktuelleVelo pixels of either stop point.
        /// E.g. ZielGleis 28 is Bahnhof index 1, so Haltepunkt row 1 and section nummer 29 are
        /// used.
        /// </summary>
        public bool LokImZiel()
        {
            bool rueck = false;
            if (Abschnitt.nummer == ZielGleis + 1)
            {
                if ((Punkte.pAbstand(Position, Haltepunkt[Array.IndexOf(Bahnhof, ZielGleis), 0]) <= this.aktuelleVelo) || (Punkte.pAbstand(Position, Haltepunkt[Array.IndexOf(Bahnhof, ZielGleis), 1]) <= this.aktuelleVelo))
                {
                    rueck = true;
                }
            }
            return rueck;
        }

        public Point Position
        {
            get
            {
                return this.position;
            }
            // E.g. Winkel 90 at (100,200) gives Ende (100,222) and Mitte (100,211). The int casts
            // truncate toward zero, so at 45 degrees the 15.56-pixel offsets become 15. A later
            // change of Winkel leaves Ende and Mitte stale until Position is assigned again.
            set
            {
                this.position = value;
                this.Ende.X = this.position.X - ((int)(this.Laenge * Math.Cos((this.Winkel * Math.PI) / 180.0)));
                this.Ende.Y = this.position.Y + ((int)(this.Laenge * Math.Sin((this.Winkel * Math.PI) / 180.0)));
                this.Mitte.X = (this.position.X + this.Ende.X) / 2;
                this.Mitte.Y = (this.position.Y + this.Ende.Y) / 2;
            }
        }

        public Fahrtrichtung Richtung
        {
            get
            {
                return this.richtung;
            }
            // Straight directions fix both step and Winkel; diagonal ones set only the step and
            // leave Winkel to the arc logic.
            set
            {
                this.richtung = value;
                if (this.richtung == Fahrtrichtung.links)
                {
                    this.DeltaRichtung = new Point(-1, 0);
                    this.Winkel = 180;
                }
                else if (this.richtung == Fahrtrichtung.rechts)
                {
                    this.DeltaRichtung = new Point(1, 0);
                    this.Winkel = 0;
                }
                else if (this.richtung == Fahrtrichtung.unten)
                {
                    this.DeltaRichtung = new Point(0, 1);
                    this.Winkel = 270;
                }
                else if (this.richtung == Fahrtrichtung.oben)
                {
                    this.DeltaRichtung = new Point(0, -1);
                    this.Winkel = 90;
                }
                else if (this.richtung == Fahrtrichtung.UntenLinks)
                {
                    this.DeltaRichtung = new Point(1, 1);
                }
                else if (this.richtung == Fahrtrichtung.UntenRechts)
                {
                    this.DeltaRichtung = new Point(-1, 1);
                }
                else if (this.richtung == Fahrtrichtung.ObenLinks)
                {
                    this.DeltaRichtung = new Point(-1, -1);
                }
                else if (this.richtung == Fahrtrichtung.ObenRechts)
                {
                    this.DeltaRichtung = new Point(1, -1);
                }
            }
        }

        /// <summary>
        /// Draws one frame. It normalizes Winkel and takes the straight picture when the heading is
        /// on a right angle off an arc, otherwise the curve picture. It sets the Graphics transform
        /// so the body can be built around the origin, then resets it and draws any active smoke.
        /// </summary>
        public void zeichneLok(Graphics g)
        {
            Pen farbStift = new Pen(this.Farbe, 2f);
            Pen breiterFarbStift = new Pen(this.Farbe, 3f);
            SolidBrush Dunkelgrau = new SolidBrush(Color.Gray);
            SolidBrush Schwarz = new SolidBrush(Color.Black);
            // SetBlendTriangularShape(0.5f, 1f) puts the end colour at the middle of the gradient
            // line and the start colour at both edges, shading the boiler across the body's width.
            LinearGradientBrush SilberVornFahrend = new LinearGradientBrush(new Point(-7, -1), new Point(-7, 15), Color.Black, Color.Silver);
            SilberVornFahrend.SetBlendTriangularShape(0.5f, 1f);
            LinearGradientBrush SilberVornRueckw = new LinearGradientBrush(new Point(-7, -2), new Point(-7, 14), Color.Silver, Color.Black);
            SilberVornRueckw.SetBlendTriangularShape(0.5f, 1f);
            LinearGradientBrush SilberHintenRueckw = new LinearGradientBrush(new Point(-7, -5), new Point(-7, 11), Color.Black, Color.Silver);
            SilberHintenRueckw.SetBlendTriangularShape(0.5f, 1f);
            GraphicsPath Lok;
            GraphicsPath fahrerUnten;
            int s = 0;
            // Brings Winkel into 0..359 for headings down to -360.
            this.Winkel = (this.Winkel + 360) % 360;
            int wAlt = -this.Winkel;
            // counter counts consecutive curve frames and is cleared whenever the heading is on a
            // right angle.
            if ((this.Winkel % 90) == 0)
            {
                this.counter = 0;
            }
            if (((this.Winkel % 90) != 0) || (this.Abschnitt.Strecke == GleisRichtung.Kurve))
            {
                this.counter++;
                this.localClockwise = this.checkOrientierung();
                this.bestimmeZuwachs(this.localClockwise);
                // The sideways shift fades out over the first frames; integer division makes 1 /
                // counter equal 1 only at counter 1. Counter 1 gives 4 - 1 - 1 = 2, counter 2
                // gives 2, counter 3 gives 1, and 4 or more gives 0.
                s = (this.counter < 4) ? ((4 - this.counter) - (1 / this.counter)) : 0;
                // wAlt is the negated heading, because positive RotateTransform angles turn
                // clockwise on screen. On frames 1 and 2 the transition type adds 14 degrees, or
                // Punkte.Winkel20, signed by DeltaWinkel / 10; from frame 3 on, 14 always applies.
                // GeradeInGerade and KreisInGerade keep the plain heading on frames 1 and 2.
                if (this.counter == 1)
                {
                    if (this.Wechsel == Uebergang.GeradeInKreis)
                    {
                        wAlt = -this.Winkel;
                    }
                    else if (this.Wechsel == Uebergang.KreisEindrehend)
                    {
                        wAlt = (-this.Winkel + ((this.DeltaWinkel / 10) * 14));
                    }
                    else if (this.Wechsel == Uebergang.KreisWegdrehend)
                    {
                        wAlt = (-this.Winkel - ((this.DeltaWinkel / 10) * 14));
                    }
                }
                else if (this.counter == 2)
                {
                    if (this.Wechsel == Uebergang.GeradeInKreis)
                    {
                        wAlt = -this.Winkel + ((this.DeltaWinkel / 10) * Punkte.Winkel20);
                    }
                    else if (this.Wechsel == Uebergang.KreisEindrehend)
                    {
                        wAlt = (-this.Winkel + ((this.DeltaWinkel / 10) * 14));
                    }
                    else if (this.Wechsel == Uebergang.KreisWegdrehend)
                    {
                        wAlt = (-this.Winkel + ((this.DeltaWinkel / 10) * 0));
                    }
                }
                else if (this.counter > 2)
                {
                    wAlt = (-this.Winkel + ((this.DeltaWinkel / 10) * 14));
                }
                // Writes and flushes one trace line per curve frame.
                LokMotion.protokoll.WriteLine($"{this.counter}, {this.Winkel}, {wAlt}, {this.Wechsel}");
                LokMotion.protokoll.Flush();
                if (this.vorwaerts)
                {
                    // Forward: the origin sits at the head, shifted s pixels sideways to
                    // DeltaRichtung, and the body is built at negative x so it trails the head.
                    g.TranslateTransform(this.Position.X + (s * this.DeltaRichtung.Y), this.Position.Y - (s * this.DeltaRichtung.X));
                    g.RotateTransform(wAlt);
                    // localClockwise puts the body at y -9..5, otherwise at -5..9, moving it four
                    // pixels to one side of the centreline.
                    if (this.localClockwise)
                    {
                        // Point types 0,1,1,1 make one start point and three line points. FillPath
                        // closes the figure itself, but DrawPath outlines only three sides, so the
                        // open side is drawn separately with DrawLine.
                        Lok = new GraphicsPath(new[] { new Point(-this.Laenge + 6, -9), new Point(0, -9), new Point(0, 5), new Point(-this.Laenge + 6, 5) }, new byte[] { 0, 1, 1, 1 });
                        fahrerUnten = new GraphicsPath(new[] { new Point(-this.Laenge + 6, -9), new Point(-this.Laenge, -9), new Point(-this.Laenge, 5), new Point(-this.Laenge + 6, 5) }, new byte[] { 0, 1, 1, 1 });
                        g.FillPath(SilberVornRueckw, Lok);
                        g.DrawLine(farbStift, new Point(-this.Laenge + 6, -9), new Point(-this.Laenge + 6, 5));
                        g.FillEllipse(Schwarz, -8, -4, 4, 4);
                    }
                    else
                    {
                        Lok = new GraphicsPath(new[] { new Point(-this.Laenge + 6, -5), new Point(0, -5), new Point(0, 9), new Point(-this.Laenge + 6, 9) }, new byte[] { 0, 1, 1, 1 });
                        fahrerUnten = new GraphicsPath(new[] { new Point(-this.Laenge + 6, -5), new Point(-this.Laenge, -5), new Point(-this.Laenge, 9), new Point(-this.Laenge + 6, 9) }, new byte[] { 0, 1, 1, 1 });
                        g.FillPath(SilberHintenRueckw, Lok);
                        g.DrawLine(farbStift, new Point(-this.Laenge + 8, 11), new Point(-this.Laenge + 8, -7));
                        g.FillEllipse(Schwarz, -8, 0, 4, 4);
                    }
                }
                else if (this.localClockwise)
                {
                    // Backward: the origin is offset by 3 - s to the other side and rotated a
                    // further 180 degrees, so the body is built at positive x.
                    g.TranslateTransform(this.Position.X - ((3 - s) * this.DeltaRichtung.Y), this.Position.Y + ((3 - s) * this.DeltaRichtung.X));
                    g.RotateTransform(-this.Winkel + 180);
                    Lok = new GraphicsPath(new[] { new Point(6, -9), new Point(this.Laenge, -9), new Point(this.Laenge, 5), new Point(6, 5) }, new byte[] { 0, 1, 1, 1 });
                    fahrerUnten = new GraphicsPath(new[] { new Point(6, -9), new Point(0, -9), new Point(0, 5), new Point(6, 5) }, new byte[] { 0, 1, 1, 1 });
                    g.FillPath(SilberVornRueckw, Lok);
                    g.DrawLine(farbStift, new Point(6, -9), new Point(6, 5));
                    g.FillEllipse(Schwarz, this.Laenge - 8, -4, 4, 4);
                }
                else
                {
                    g.TranslateTransform(this.Position.X - ((3 - s) * this.DeltaRichtung.Y), this.Position.Y + ((3 - s) * this.DeltaRichtung.X));
                    g.RotateTransform(-this.Winkel + 180);
                    Lok = new GraphicsPath(new[] { new Point(6, -5), new Point(this.Laenge, -5), new Point(this.Laenge, 9), new Point(6, 9) }, new byte[] { 0, 1, 1, 1 });
                    fahrerUnten = new GraphicsPath(new[] { new Point(6, -5), new Point(0, -5), new Point(0, 9), new Point(6, 9) }, new byte[] { 0, 1, 1, 1 });
                    g.FillPath(SilberHintenRueckw, Lok);
                    g.DrawLine(farbStift, new Point(8, 9), new Point(8, -5));
                    g.FillEllipse(Schwarz, this.Laenge - 8, 0, 4, 4);
                }
                // Cab fill and both outlines are shared by all four curve variants.
                g.FillPath(Dunkelgrau, fahrerUnten);
                g.DrawPath(breiterFarbStift, Lok);
                g.DrawPath(farbStift, fahrerUnten);
            }
            else
            {
                if (this.vorwaerts)
                {
                    // Straight forward: the origin is shifted 6 pixels sideways to the direction
                    // of travel.
                    g.TranslateTransform(this.Position.X + (6 * this.DeltaRichtung.Y), this.Position.Y - (6 * this.DeltaRichtung.X));
                    g.RotateTransform(-this.Winkel);
                }
                else
                {
                    // Straight backward: the origin is also moved back by Laenge along
                    // DeltaRichtung and turned 180 degrees, so the same x -16..0 shape serves both
                    // directions.
                    g.TranslateTransform((this.Position.X - (6 * this.DeltaRichtung.Y)) - (this.Laenge * this.DeltaRichtung.X), (this.Position.Y + (6 * this.DeltaRichtung.X)) - (this.Laenge * this.DeltaRichtung.Y));
                    g.RotateTransform(-this.Winkel + 180);
                }
                Lok = new GraphicsPath(new[] { new Point(-16, -1), new Point(0, -1), new Point(0, 13), new Point(-16, 13) }, new byte[] { 0, 1, 1, 1 });
                // The cab outline shifts by one pixel depending on heading and direction.
                if ((this.vorwaerts && (this.Winkel < 180)) || (!this.vorwaerts && (this.Winkel >= 180)))
                {
                    fahrerUnten = new GraphicsPath(new[] { new Point(-this.Laenge + 6, -1), new Point(-this.Laenge, -1), new Point(-this.Laenge, 14), new Point(-this.Laenge + 6, 14) }, new byte[] { 0, 1, 1, 1 });
                }
                else
                {
                    fahrerUnten = new GraphicsPath(new[] { new Point(-this.Laenge + 6, -2), new Point(-this.Laenge, -2), new Point(-this.Laenge, 13), new Point(-this.Laenge + 6, 13) }, new byte[] { 0, 1, 1, 1 });
                }
                g.FillPath(SilberVornFahrend, Lok);
                g.FillPath(Dunkelgrau, fahrerUnten);
                g.DrawPath(breiterFarbStift, Lok);
                g.DrawPath(farbStift, fahrerUnten);
                g.DrawLine(farbStift, new Point(-this.Laenge + 6, -1), new Point(-this.Laenge + 6, 13));
                g.FillEllipse(Schwarz, -8, 4, 4, 4);
            }
            // Smoke positions are absolute, so the transform must be cleared before they are
            // drawn.
            g.ResetTransform();
            if (this.dampf.Phase > 0)
            {
                this.zeichneRauch(g, this.dampf);
            }
            if (this.doppel.Phase > 0)
            {
                this.zeichneRauch(g, this.doppel);
            }
            farbStift.Dispose();
            breiterFarbStift.Dispose();
            Schwarz.Dispose();
            Dunkelgrau.Dispose();
            SilberVornFahrend.Dispose();
            SilberHintenRueckw.Dispose();
            SilberVornRueckw.Dispose();
            fahrerUnten.Dispose();
            Lok.Dispose();
        }

        /// <summary>
        /// Draws a puff as five overlapping circles around rDampf.Position, one of size groesse and
        /// four of half size, then advances Phase through 0..4. zeichneLok draws only while Phase
        /// &gt; 0, so a puff started at Phase 1 shows for four frames, and doppelrauch is cleared
        /// when the doppel puff wraps to 0.
        /// </summary>
        private void zeichneRauch(Graphics g, Rauch rDampf)
        {
            SolidBrush DampfFarbe = new SolidBrush(rDampf.farbe);
            g.FillEllipse(DampfFarbe, rDampf.Position.X - (rDampf.groesse / 2), rDampf.Position.Y - (rDampf.groesse / 2), rDampf.groesse, rDampf.groesse);
            g.FillEllipse(DampfFarbe, rDampf.Position.X - (rDampf.groesse / 5), rDampf.Position.Y - ((3 * rDampf.groesse) / 5), rDampf.groesse / 2, rDampf.groesse / 2);
            g.FillEllipse(DampfFarbe, rDampf.Position.X - ((3 * rDampf.groesse) / 5), rDampf.Position.Y - (rDampf.groesse / 5), rDampf.groesse / 2, rDampf.groesse / 2);
            g.FillEllipse(DampfFarbe, rDampf.Position.X - (rDampf.groesse / 5), rDampf.Position.Y + (rDampf.groesse / 5), rDampf.groesse / 2, rDampf.groesse / 2);
            g.FillEllipse(DampfFarbe, rDampf.Position.X + (rDampf.groesse / 10), rDampf.Position.Y - (rDampf.groesse / 5), rDampf.groesse / 2, rDampf.groesse / 2);
            rDampf.Phase = (rDampf.Phase + 1) % 5;
            if ((rDampf == this.doppel) && (rDampf.Phase == 0))
            {
                this.doppelrauch = false;
            }
            DampfFarbe.Dispose();
        }

        /// <summary>
        /// True when Richtung is the one diagonal listed for the arc type: ObenRechts for both
        /// Links arcs, UntenRechts for both Rechts arcs. Any other type gives false.
        /// </summary>
        private bool checkOrientierung()
        {
            bool rueck = true;
            switch (Abschnitt.Typ)
            {
                case Bogen.ObenLinks:
                    rueck = Richtung == Fahrtrichtung.ObenRechts;
                    break;
                case Bogen.ObenRechts:
                    rueck = Richtung == Fahrtrichtung.UntenRechts;
                    break;
                case Bogen.UntenLinks:
                    rueck = Richtung == Fahrtrichtung.ObenRechts;
                    break;
                case Bogen.UntenRechts:
                    rueck = Richtung == Fahrtrichtung.UntenRechts;
                    break;
                default:
                    rueck = false;
                    break;
            }
            return rueck;
        }
    }
}
