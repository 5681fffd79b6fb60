/*
 * Advances the trains by one tick and detects collisions. bewegeLoks first tests each pair of
 * trains for overlap. On the first hit it turns both trains and reports a collision without moving
 * any train. Otherwise it walks the list from the back: it holds trains during their entry delay,
 * sets and releases the start switch, restarts trains waiting at a switch, drops trains that run
 * off an open end and passes the rest to berechneLokPosition. That method moves a train along its
 * section, hands it to the next section once the section length is covered, stops it ahead of a
 * switch set against it and steps its smoke.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace Railway
{
    /// <summary>
    /// All train state lives in the Lok objects passed to bewegeLoks; this class keeps only
    /// references to the caller's layout, signals and levers, which it changes in place.
    /// </summary>
    class LokMotion
    {
        /// <summary>
        /// Supplies the sections (gleis) and switches (Weichen) that trains move over; switch
        /// settings and locks are written back into these objects.
        /// </summary>
        private Anlage Modell;
        /// <summary>
        /// Signale and Hebel are indexed by switch number minus one and are only touched for
        /// switches numbered below 13.
        /// </summary>
        private Signal[] Signale;
        private Kontrolle[] Hebel;

        public LokMotion(Anlage Modell, Signal[] Signale, Kontrolle[] Hebel)
        {
            this.Modell = Modell;
            this.Signale = Signale;
            this.Hebel = Hebel;
        }

        /// <summary>
        /// Returns Kollision as soon as two trains overlap, RoyalStoppt if a royal train ends its
        /// move standing, and keinAbbruch otherwise. Trains leaving the layout are removed from
        /// Loks in place, so the caller's list can shrink.
        /// </summary>
        public Spielabbruch bewegeLoks(List<Lok> Loks, bool test, out int gleis)
        {
            Spielabbruch ergebnis = Spielabbruch.keinAbbruch;

            gleis = 0;

            if (Loks.Count > 1)
            {
                // The bereich lists are refreshed only for trains not on a curve and are read only
                // under the same not-a-curve condition, so a list left over from an earlier train
                // is never consulted.
                List<Point> bereich1 = new List<Point>();
                List<Point> bereich2 = new List<Point>();

                // index and ix2 visit each unordered pair once, e.g. with three trains the pairs
                // 0-1, 0-2 and 1-2.
                for (int index = 0; index < Loks.Count - 1; index++)
                {
                    if (Loks[index].Abschnitt.Strecke != GleisRichtung.Kurve)
                    {
                        bereich1 = Loks[index].bestimmeBereich();
                    }

                    for (int ix2 = index + 1; ix2 < Loks.Count; ix2++)
                    {
                        if (Loks[ix2].Abschnitt.Strecke != GleisRichtung.Kurve)
                        {
                            bereich2 = Loks[ix2].bestimmeBereich();
                        }

                        // A pair collides if any test holds. The first two treat one train's head
                        // as lying on the other's body when its pAbstand values to that body's two
                        // ends add up to less than Laenge + 4; with Laenge 40, values 20 and 22
                        // give 42 < 44. The others catch two trains on one section with centres
                        // closer than Laenge, a straight train's head or tail inside the other's
                        // bereich, a straight and a curved train whose head-to-tail lines cross,
                        // and centres with an eAbstand below 16.
                        if (Punkte.pAbstand(Loks[index].Position, Loks[ix2].Position) + Punkte.pAbstand(Loks[index].Position, Loks[ix2].Ende) < Loks[index].Laenge + 4
                            || Punkte.pAbstand(Loks[index].Position, Loks[ix2].Position) + Punkte.pAbstand(Loks[ix2].Position, Loks[index].Ende) < Loks[index].Laenge + 4
                            || ((Loks[index].abschnitt == Loks[ix2].abschnitt) && (Punkte.pAbstand(Loks[index].Mitte, Loks[ix2].Mitte) < Loks[index].Laenge))
                            || (Loks[index].Abschnitt.Strecke != GleisRichtung.Kurve 
                                && Loks[ix2].Abschnitt.Strecke != GleisRichtung.Kurve 
                                && (bereich1.Contains(Loks[ix2].Position) || bereich1.Contains(Loks[ix2].Ende) ||
                                bereich2.Contains(Loks[index].Position) || bereich2.Contains(Loks[index].Ende)))
                            || (Loks[index].Abschnitt.Strecke != GleisRichtung.Kurve 
                                && Loks[ix2].Abschnitt.Strecke == GleisRichtung.Kurve 
                                && Punkte.Schnitt(Loks[index].Position, Loks[index].Ende, Loks[ix2].Position, Loks[ix2].Ende))
                            || (Loks[index].Abschnitt.Strecke == GleisRichtung.Kurve
                                && Loks[ix2].Abschnitt.Strecke != GleisRichtung.Kurve
                                && Punkte.Schnitt(Loks[ix2].Position, Loks[ix2].Ende, Loks[index].Position, Loks[index].Ende))
                            || (Punkte.eAbstand(Loks[index].Mitte, Loks[ix2].Mitte) < 16))
                        {
                            // Both trains get a new Winkel before the collision is reported: a
                            // straight train 45 or -45 by direction, a curved one Winkel - 90 when
                            // clockwise or 2 * Winkel - 90 otherwise, so a counter-clockwise
                            // curved train at 120 ends at 150.
                            if (Loks[index].Abschnitt.Strecke == GleisRichtung.Kurve)
                            {
                                Loks[index].Winkel = (Loks[index].clockwise ? Loks[index].Winkel - 90 : (2 * Loks[index].Winkel) - 90);
                            }
                            else
                            {
                                Loks[index].Winkel = (Loks[index].clockwise ? 45 : -45);
                            }

                            if (Loks[ix2].Abschnitt.Strecke == GleisRichtung.Kurve)
                            {
                                Loks[ix2].Winkel = (Loks[ix2].clockwise ? Loks[ix2].Winkel - 90 : (2 * Loks[ix2].Winkel) - 90);
                            }
                            else
                            {
                                Loks[ix2].Winkel = (Loks[ix2].clockwise ? 45 : -45);
                            }
                            // The first colliding pair ends the call: later pairs are not tested
                            // and no train is moved in this tick.
                            ergebnis = Spielabbruch.Kollision;
                            return ergebnis;
                        }
                    }
                }
            }

            // Runs from the back so that RemoveAt(index) leaves the indices still to be visited
            // unchanged.
            for (int index = Loks.Count - 1; index > -1; index--)
            {
                Lok zug = Loks[index];
                // Laufzeit is the time in milliseconds since Startzeit, which Regie sets when it
                // creates the train.
                zug.Laufzeit = (long)new TimeSpan(DateTime.Now.Ticks - zug.Startzeit.Ticks).TotalMilliseconds;
                // A train starting at switch 15 is held for up to 5 seconds, any other for up to
                // 10.
                int faktor = (zug.Startweiche == 15 ? 5 : 10);
                // Between 700 ms and that limit, a train whose Einfahrt still lies ahead loses
                // vorEinfahrt and is skipped. Once the flag is false the train stays skipped until
                // Laufzeit reaches the limit. A train whose Einfahrt has passed while the flag was
                // still true moves on. Before 700 ms and after the limit nothing is held here.
                if (zug.Laufzeit > 700 && zug.Laufzeit < 1000 * faktor )
                {
                    if (zug.vorEinfahrt)
                    {
                        if ((DateTime.Now.Ticks - zug.Einfahrt.Ticks) < 0 )
                        {
                            zug.vorEinfahrt = false;
                        }
                    }
                    if (!zug.vorEinfahrt)
                    {
                        continue;
                    }
                }
                
                // On its first section, within 60 + maxVelo of an unlocked start switch, the train
                // sets that switch away from its standard position, locks it and gets full speed.
                if (zug.anzahlGleise == 0 && Punkte.pAbstand(zug.Position, this.Modell.Weichen[zug.Startweiche].Beginn) < 60 + zug.maxVelo && !this.Modell.Weichen[zug.Startweiche].gesperrt)
                {
                    this.Modell.Weichen[zug.Startweiche].abbiegen = !this.Modell.Weichen[zug.Startweiche].standard;
                    this.Modell.Weichen[zug.Startweiche].gesperrt = true;
                    zug.aktuelleVelo = zug.maxVelo;
                }
                // After its first section change the start switch is unlocked and reset; clearing
                // vorStartweiche makes this happen once per train.
                if (zug.anzahlGleise == 1 && zug.vorStartweiche)
                {
                    zug.vorStartweiche = false;
                    this.Modell.Weichen[zug.Startweiche].gesperrt = false;
                    this.Modell.Weichen[zug.Startweiche].abbiegen = this.Modell.Weichen[zug.Startweiche].standard;
                }

                // A standing train waits at nextWeiche. For lever switches (numbers below 13) the
                // switch follows its signal, and the lever turns Aquamarine while the train waits
                // and Blue when it is released. The train restarts if the switch is free and set
                // to turn while Winkel is not a multiple of 90 (e.g. 45), or if the switch is set
                // straight while Winkel is a multiple of 90 (e.g. 180).
                if (zug.aktuelleVelo == 0)
                {
                    if (zug.nextWeiche.nummer < 13)
                    {
                        zug.nextWeiche.abbiegen = this.Signale[zug.nextWeiche.nummer - 1].Abbiegen;
                        this.Hebel[zug.nextWeiche.nummer - 1].BackColor = Color.Aquamarine;
                    }

                    if ((!zug.nextWeiche.besetzt && zug.nextWeiche.abbiegen && zug.Winkel % 90 != 0)
                        || (!zug.nextWeiche.abbiegen && zug.Winkel % 90 == 0))
                    {
                        zug.aktuelleVelo = zug.maxVelo;
                        if (zug.nextWeiche.nummer < 13)
                        {
                            this.Hebel[zug.nextWeiche.nummer - 1].BackColor = Color.Blue;
                        }
                    }
                }
                else
                {
                    // A train reversed out towards an open end (no neighbour) leaves the layout once
                    // it is about to pass that end.
                    if ((zug.clockwise ? zug.Abschnitt.Nachbar_Ende : zug.Abschnitt.Nachbar_Start) == null
                        && Punkte.pAbstand(zug.Position, zug.clockwise ? zug.Abschnitt.Start : zug.Abschnitt.Ende) >= zug.Abschnitt.gleislaenge - zug.aktuelleVelo - 3)
                    {
                        Loks.RemoveAt(index);
                        continue;
                    }
                    // berechneLokPosition can set aktuelleVelo to 0 ahead of a switch; for a royal
                    // train that makes the result RoyalStoppt, and no later train in the loop
                    // resets it.
                    this.berechneLokPosition(zug);
                    if (zug.aktuelleVelo == 0 && zug.GetType() == typeof(RoyalLok))
                    {
                        ergebnis = Spielabbruch.RoyalStoppt;
                    }
                }
            }

            return ergebnis;
        }

        /// <summary>
        /// Moves one train by one tick and updates its section, direction, next switch, speed and
        /// smoke state in place.
        /// </summary>
        private void berechneLokPosition(Lok Lok)
        {
            // es sollte ein vorhandenes Gleis angesteuert werden
            GleisRichtung alteStrecke;
            int kurvenIndex = 0;
            // abstand is measured to the end the train heads for, Ende when clockwise and Start
            // otherwise; alteLokPosition keeps the position before the move for the section change
            // below.
            int abstand = Punkte.pAbstand(Lok.Position, (Lok.clockwise ? Lok.Abschnitt.Ende : Lok.Abschnitt.Start));
            // haltAbstand is 44 for a train at a multiple of 90 degrees and 56 otherwise.
            int haltAbstand = Lok.Winkel % 90 == 0 ? 44 : 56;
            Point alteLokPosition = Lok.Position;

            if (Lok.Abschnitt.Strecke == GleisRichtung.Kurve)
            {
                // Entering a curve at a multiple of 90 degrees records that angle, reduced modulo
                // 360, as the curve's base angle.
                if (Lok.Winkel % 90 == 0)
                {
                    Lok.WinkelInKurve = Lok.Winkel % 360;
                }
                Lok.Winkel = Lok.Winkel + Lok.DeltaWinkel;
                // kurvenIndex counts the DeltaWinkel steps taken since the base angle, and adding
                // 9 before the modulo maps a negative count into 0..8: base 180, Winkel 170 and
                // DeltaWinkel 10 give -10 / 10 = -1, then (-1 + 9) % 9 = 8. Row 0 of KurvenPunkte
                // serves clockwise trains, row 1 the others.
                kurvenIndex = (Lok.Winkel - Lok.WinkelInKurve) % 90 / Lok.DeltaWinkel;
                kurvenIndex = (kurvenIndex + 9) % 9;
                // Within aktuelleVelo + 3 of the target end, the train is put exactly on that end
                // instead of on a curve point.
                if (abstand < Lok.aktuelleVelo + 3)
                {
                    Lok.Position = (Lok.clockwise ? Lok.Abschnitt.Ende : Lok.Abschnitt.Start);
                }
                else
                {
                    Lok.Position = (Lok.clockwise ? Lok.Abschnitt.KurvenPunkte[0,kurvenIndex] : Lok.Abschnitt.KurvenPunkte[1,kurvenIndex]);
                }
            }
            else
            {
                // On a straight, the train moves aktuelleVelo along DeltaRichtung and is snapped
                // onto any section end it comes within 3 of.
                Lok.Position = Punkte.add(Lok.Position ,Lok.aktuelleVelo , Lok.DeltaRichtung);
                if (Punkte.pAbstand(Lok.Position, Lok.Abschnitt.Start) < 3)
                {
                    Lok.Position = Lok.Abschnitt.Start;
                }
                else if (Punkte.pAbstand(Lok.Position, Lok.Abschnitt.Ende) < 3)
                {
                    Lok.Position = Lok.Abschnitt.Ende;
                }
            }

            // gleiswechsel is true only for the tick in which the train changes section.
            Lok.gleiswechsel = false;
            int abstandStart = Punkte.pAbstand(Lok.Position, Lok.Abschnitt.Start);
            int abstandEnde = Punkte.pAbstand(Lok.Position, Lok.Abschnitt.Ende);
            // Reaching the section length from the end it came from means the train has left this
            // section; a train snapped back onto that end has not.
            if ((Lok.clockwise ? abstandStart : abstandEnde) >= Lok.Abschnitt.gleislaenge)
            {
                Lok.anzahlGleise++;
                Lok.gleiswechsel = true;
                Lok.letzterAbschnitt = Lok.abschnitt;
                // The old route type and direction are kept for bestimmeUebergang below.
                alteStrecke = Lok.Abschnitt.Strecke;
                bool alte = Lok.clockwise;
                // Normalises Winkel into 0..359, e.g. -45 becomes 315.
                Lok.Winkel = (Lok.Winkel + 360) % 360;

                // A train entering a switch from its Einfahrt side takes a branch: by the current
                // abbiegen setting for lever switches (below 13), by standard for the rest.
                // Otherwise it continues to the neighbouring section at the end it heads for.
                if (Lok.nextWeiche != null && Lok.Richtung == Lok.nextWeiche.Einfahrt)
                {
                    if (Lok.nextWeiche.nummer < 13)
                    {
                        Lok.Abschnitt = Lok.nextWeiche.abbiegen ? this.Modell.gleis[Lok.nextWeiche.kurve] : this.Modell.gleis[Lok.nextWeiche.gerade];
                    }
                    else
                    {
                        Lok.Abschnitt = (Lok.nextWeiche.standard ? this.Modell.gleis[Lok.nextWeiche.kurve] : this.Modell.gleis[Lok.nextWeiche.gerade]);
                    }
                }
                else
                {
                    Lok.Abschnitt = Lok.clockwise ? this.Modell.gleis[Lok.Abschnitt.Nachbar_Ende.Value] : this.Modell.gleis[Lok.Abschnitt.Nachbar_Start.Value];
                }

                abstandStart = Punkte.pAbstand(Lok.Position, Lok.Abschnitt.Start);
                abstandEnde = Punkte.pAbstand(Lok.Position, Lok.Abschnitt.Ende);
                // The direction on the new section comes from which of its ends is nearer the
                // current position: Start, or a tie, means clockwise.
                Lok.clockwise = abstandStart <= abstandEnde;

                if (Lok.Abschnitt.Strecke != GleisRichtung.Kurve)
                {
                    // Straight sections step one unit along Winkel with the Y sign flipped: 0
                    // gives (1, 0), 90 gives (0, -1), 180 gives (-1, 0) and 270 gives (0, 1).
                    Lok.DeltaRichtung = new Point((int)(Math.Cos((Lok.Winkel * Math.PI / 180))), -(int)(Math.Sin((Lok.Winkel * Math.PI / 180))));
                }
                else
                {
                    Lok.bestimmeWinkelrichtung();
                    Lok.WinkelInKurve = Lok.Winkel;
                }

                // Both calls run after clockwise, DeltaRichtung and the curve angle have been set
                // for the new section; bestimmeUebergang gets the route type and direction from
                // before the change.
                Lok.bestimmeNeueFahrtrichtung();
                Lok.bestimmeUebergang(alteStrecke, alte);

                // A curve places the train on its entry end. A straight keeps the cross-track
                // coordinate of the current position and takes the along-track one from the
                // position before this tick plus one step of aktuelleVelo in the new direction.
                if (Lok.Abschnitt.Strecke == GleisRichtung.Kurve)
                {
                    Lok.Position = (Lok.clockwise ? Lok.Abschnitt.Start : Lok.Abschnitt.Ende);
                }
                else if(Lok.Abschnitt.Strecke == GleisRichtung.Horizontal)
                {
                    Lok.Position = new Point(alteLokPosition.X + (Lok.DeltaRichtung.X * Lok.aktuelleVelo), Lok.Position.Y);
                }
                else if(Lok.Abschnitt.Strecke == GleisRichtung.Vertikal)
                {
                    Lok.Position = new Point(Lok.Position.X, alteLokPosition.Y + (Lok.DeltaRichtung.Y * Lok.aktuelleVelo));
                }
                // Moves the train forward once by its own length along DeltaRichtung and clears
                // the flag.
                if (Lok.DrehtAufKurvenbeginn)
                {
                    // in diesem Fall steht die Lok einen Tick zu kurz am Kurvenbeginn
                    Lok.DrehtAufKurvenbeginn = false;
                    Lok.Position = Punkte.add(Lok.Position, Lok.Laenge, Lok.DeltaRichtung);
                }
            }

            // abschnitt holds the zero-based form of the section number.
            Lok.abschnitt = Lok.Abschnitt.nummer - 1;
            // nextWeiche is the switch at the end the train heads for, lastWeiche the one behind
            // it.
            if (Lok.clockwise)
            {
                Lok.nextWeiche = Lok.Abschnitt.Weiche_Ende;
                Lok.lastWeiche = Lok.Abschnitt.Weiche_Start;
            }
            else
            {
                Lok.nextWeiche = Lok.Abschnitt.Weiche_Start;
                Lok.lastWeiche = Lok.Abschnitt.Weiche_Ende;
            }

            int wAbstand = 0;
            if (Lok.nextWeiche != null)
            {
                wAbstand = Punkte.pAbstand(Lok.nextWeiche.Beginn, Lok.Position);
                // The train stops ahead of a switch it does not enter from the Einfahrt side if
                // that switch is set against this section: turning while the section has
                // Bogen.ohne, or straight while it has any other Typ. It stops only inside a band
                // one train length deep: with haltAbstand 44 and Laenge 30, a wAbstand of 15 to
                // 43.
                if ((Lok.nextWeiche.Einfahrt != Lok.Richtung) && ( (Lok.nextWeiche.abbiegen && Lok.Abschnitt.Typ == Bogen.ohne)
                    || (!Lok.nextWeiche.abbiegen && Lok.Abschnitt.Typ != Bogen.ohne)))
                {
                    if (wAbstand < haltAbstand && wAbstand > haltAbstand - Lok.Laenge)
                    {
                        Lok.aktuelleVelo = 0;
                        Lok.doppelrauch = true;
                        // anzahlSteps only counts ticks with aktuelleVelo above 0, so these
                        // targets fall on the first and fourth moving step after the stop.
                        Lok.nextRauch = Lok.anzahlSteps + 1;
                        Lok.nextDoppelRauch = Lok.anzahlSteps + 4;
                    }
                }
            }

            // Smoke advances only while moving. Each time anzahlSteps reaches nextRauch, the next
            // puff is due dampf.frequenz steps later, the phase cycles through 0..4, and the cloud
            // sits at Mitte when driving forwards and at Ende otherwise.
            if (Lok.aktuelleVelo > 0)
            {
                Lok.anzahlSteps++;
                if (Lok.nextRauch == Lok.anzahlSteps)
                {
                    Lok.nextRauch = Lok.nextRauch + Lok.dampf.frequenz;
                    Lok.dampf.Phase = (Lok.dampf.Phase + 1) % 5;
                    Lok.dampf.Position = Lok.vorwaerts ? Lok.Mitte : Lok.Ende;
                }
                if (Lok.doppelrauch && Lok.nextDoppelRauch == Lok.anzahlSteps)
                {
                    Lok.doppel.Phase = (Lok.doppel.Phase + 1) % 5;
                    Lok.doppel.Position = Lok.vorwaerts ? Lok.Mitte : Lok.Ende;
                }
            }
        }
        /// <summary>
        /// Created once for the class; it stays null when Protokoll could not open its file.
        /// </summary>
        public static StreamWriter protokoll = new Protokoll().protokoll;
    }
}
