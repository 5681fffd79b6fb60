/*
 * Runs the game tick by tick. It creates ordinary and royal trains on randomly chosen start tracks
 * and calls LokMotion once per tick. It then removes trains that reached their target, counts them
 * and requests a royal train every hundred finished trains. The royal train visits three stations,
 * waiting and greeting on its first arrival at each; after all three it is removed and the game
 * pauses. After each tick, each switch with a moving train on it is marked occupied and locked,
 * and the levers of occupied switches numbered below 13 are disabled. Announcements play through
 * one shared SoundPlayer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Media;
using System.Threading;
using System.Drawing;
using System.IO;

namespace Railway
{
    class Regie
    {
        private Random zufall = new Random();
        private Anlage Modell;
        private Signal[] Signale;
        private Kontrolle[] Hebel;
        public SoundPlayer sound = new SoundPlayer();

        /// <summary>
        /// zuege counts trains that reached their target, the royal train included; it decides when
        /// random start tracks begin and when a royal train is due.
        /// </summary>
        public int zuege;
        public int aktuelleSprache;
        private int anzahlGleise;
        public List<Lok> Loks = new List<Lok>();
        private Color[] LokFarbe;
        public bool bRoyalTrainStarten;
        public bool bRoyalTrainFaehrt;
        /// <summary>
        /// One flag per station in Lok.Bahnhof; RoyalLok.inStation is given this same array.
        /// </summary>
        private bool[] bRoyalInStation = new bool[3];
        public int maxAnzahlZuege;
        /// <summary>
        /// The start tracks of the last two starts, used by ermittleStartgleis; both begin at 3.
        /// </summary>
        private int lastGleis, lastlastGleis;

        public Spielabbruch Abbruch;
        public LokMotion Fahrt;
        public string Kommentar;

        public Regie(Anlage Modell, Signal[] Signale, Kontrolle[] Hebel, Color[] LokFarbe)
        {
            this.Modell = Modell;
            this.Signale = Signale;
            this.Hebel = Hebel;
            this.LokFarbe = LokFarbe;
            lastGleis = lastlastGleis = 3;
            Fahrt = new LokMotion(Modell, Signale, Hebel);
            sound.LoadAsync();
            this.initialisieren();
        }

        public void initialisieren()
        {
            zuege = 0;
            maxAnzahlZuege = 0;
            lastGleis = lastlastGleis = 3;
            Abbruch = Spielabbruch.keinAbbruch;
            bRoyalTrainStarten = false;
            bRoyalTrainFaehrt = false;
            bRoyalInStation[0] = bRoyalInStation[1] = bRoyalInStation[2] = false;
            Loks.Clear();
        }

        /// <summary>
        /// In test mode no train starts once Loks.Count reaches maxAnzahlZuege, so with
        /// maxAnzahlZuege 0 none ever does. The first three trains, finished ones included, all
        /// start on track 3 without touching the start history.
        /// </summary>
        public void prepareLokStart(bool test)
        {
            if (test && Loks.Count > maxAnzahlZuege -1)
            {
                return;
            }

            // jLok picks one of three colours.
            int jLok = zufall.Next(3);
            int startgleis = 3;
            if ((Loks.Count + zuege) >= 3)
            {
                startgleis = ermittleStartgleis();
            }

            Lok Lok = new Lok(startgleis, jLok + 5, this.LokFarbe[jLok]);
            Lok.letzterAbschnitt = Lok.abschnitt;
            // Einfahrt lies 5 seconds ahead on track 3 and 10 seconds ahead on any other;
            // LokMotion holds the train by it.
            Lok.Einfahrt = (startgleis == 3 ? DateTime.Now.AddSeconds(5) : DateTime.Now.AddSeconds(10));
            Lok.Abschnitt = this.Modell.gleis[Lok.abschnitt];
            Lok.Position = (Lok.clockwise ? Lok.Abschnitt.Start : Lok.Abschnitt.Ende);
            Lok.Startzeit = DateTime.Now;
            Loks.Add(Lok);
            playSound(Sprache.umsZug[aktuelleSprache,startgleis]);
        }

        /// <summary>
        /// Draws tracks 0..4 until one differs from the last start and is not 2 when the start
        /// before last was 2; after starts on 2 then 1, both 1 and 2 are rejected. The accepted
        /// track shifts the history.
        /// </summary>
        private int ermittleStartgleis()
        {
            int startgleis;

            do
            {
                startgleis = zufall.Next(5);
            } while (startgleis == lastGleis ||(startgleis == 2 && lastlastGleis == 2));
            
            lastlastGleis = lastGleis;
            lastGleis = startgleis;
            return startgleis;
        }

        /// <summary>
        /// Does nothing in test mode. Marks the royal train as running and shows a modal dialog;
        /// the train is only created after the dialog closes.
        /// </summary>
        public void prepareRoyalTrainStart(bool test)
        {
            if (test)
            {
                return;
            }
            int sprache = Sprache.indexSprache;
            bRoyalTrainFaehrt = true;

            frmRoyalTrain rdlgRoyal = new frmRoyalTrain();
            // zuege is rounded down to hundreds, e.g. 250 shows 200.
            rdlgRoyal.lblZiel.Text = (((this.zuege/100) * 100).ToString() + Sprache.tZiel[sprache]);
            rdlgRoyal.lblSonder.Text = Sprache.tSonderzug[sprache];
            rdlgRoyal.lblGratulation.Text = Sprache.tGratulation[sprache];
            // The dialog is sized to the special-train label plus 100, and each control is centred
            // horizontally.
            rdlgRoyal.Width = rdlgRoyal.lblSonder.Width + 100;
            foreach (Control vC in rdlgRoyal.Controls)
            {
                vC.Left = rdlgRoyal.Width / 2 - vC.Width / 2;
            }
            rdlgRoyal.btnOK.Focus();
            rdlgRoyal.ShowDialog();

            int startgleis = ermittleStartgleis();
            RoyalLok Lok = new RoyalLok(startgleis);
            Lok.letzterAbschnitt = Lok.abschnitt;
            Lok.Einfahrt = DateTime.Now.AddSeconds(10);
            Lok.Abschnitt = this.Modell.gleis[Lok.abschnitt];
            Lok.Position = (Lok.clockwise ? Lok.Abschnitt.Start : Lok.Abschnitt.Ende);
            Lok.Startzeit = DateTime.Now;

            Loks.Add(Lok);
            bRoyalTrainStarten = false;
            playSound(Sprache.umsSonderZug[aktuelleSprache, startgleis ]);
            Kommentar = Sprache.tRoyalZug[aktuelleSprache] + Konstanten.Einfahrt[aktuelleSprache,startgleis];
            // Cuts the text after the first character of its last word, e.g. "abc de" becomes "abc
            // d".
            Kommentar = Kommentar.Substring(0,Kommentar.LastIndexOf(" ") + 2);
        }

        public void nextMove(bool test)
        {
            int tempgleis = 0;
            
            Abbruch = Fahrt.bewegeLoks(Loks, test, out tempgleis);

            // Runs backwards because trains are removed inside the loop.
            for (int index = Loks.Count - 1; index > -1; index--)
            {
                // Compares the exact type name, so only plain Lok objects take this branch and a
                // RoyalLok takes the other.
                if (Loks[index].GetType().Name == "Lok")
                {
                    if (Loks[index].LokImZiel())
                    {
                        zuege++;
                        Loks.RemoveAt(index);
                        // Every hundredth finished train requests a royal train.
                        if (zuege % 100 == 0)
                        {
                            bRoyalTrainStarten = true;
                        }
                    }
                }
                else 
                {
                    // ZeitImBahnhof is a station timer: positive values count up from 1, negative
                    // ones down from -1, and 0 means not waiting. At 20 the train turns back
                    // towards its previous section and resumes full speed; at -20 it only resumes.
                    // Set to 1 on arrival, it reaches 20 after 19 further ticks.
                    if (((RoyalLok)Loks[index]).ZeitImBahnhof > 0)
                    {
                        ((RoyalLok)Loks[index]).ZeitImBahnhof++;
                    }
                    else if (((RoyalLok)Loks[index]).ZeitImBahnhof < 0)
                    {
                        ((RoyalLok)Loks[index]).ZeitImBahnhof--;
                    }
                    if (((RoyalLok)Loks[index]).ZeitImBahnhof == 20)
                    {
                        Loks[index].vorwaerts = false;
                        Loks[index].dreheLok(this.Modell.gleis[Loks[index].letzterAbschnitt], test);
                        ((RoyalLok)Loks[index]).ZeitImBahnhof = 0;
                        Loks[index].aktuelleVelo = Loks[index].maxVelo;
                        Kommentar = "";
                    }
                    else if (((RoyalLok)Loks[index]).ZeitImBahnhof == -20)
                    {
                        ((RoyalLok)Loks[index]).ZeitImBahnhof = 0;
                        Loks[index].aktuelleVelo = Loks[index].maxVelo;
                    }

                    // ZielGleis is set to each of the three stations in turn so that LokImZiel
                    // tests them all.
                    for (int ix2 = 0; ix2 < 3; ix2++)
                    {
                        Loks[index].ZielGleis = Lok.Bahnhof[ix2];
                        if (Loks[index].LokImZiel())
                        {
                            // On the first visit of a station, the train slows to 1, greets and
                            // records its section count. On a later visit, if it is not waiting
                            // and has passed more than three sections beyond that count, it starts
                            // the negative timer with another message.
                            if (!bRoyalInStation[ix2])
                            {
                                ((RoyalLok)Loks[index]).ZeitImBahnhof = 1;
                                Loks[index].aktuelleVelo = 1;
                                Kommentar = Sprache.tGruss[aktuelleSprache];
                                playSound(Properties.Resources.ef_HipHurra);
                                anzahlGleise = Loks[index].anzahlGleise;
                            }
                            else if (((RoyalLok)Loks[index]).ZeitImBahnhof == 0 && Loks[index].anzahlGleise > anzahlGleise + 3)  
                            {
                                ((RoyalLok)Loks[index]).ZeitImBahnhof = -1;
                                Kommentar = Sprache.tNochEinmal[aktuelleSprache];
                            }
                            bRoyalInStation[ix2] = true;
                            ((RoyalLok)Loks[index]).inStation = bRoyalInStation;
                            // After three stations and more than three ticks of waiting, the royal
                            // train counts as finished and is removed. The calling thread then
                            // sleeps 5 seconds before all royal flags are reset, and break leaves
                            // the station loop because index no longer names this train.
                            if (((RoyalLok)Loks[index]).erreichteStations == 3 && ((RoyalLok)Loks[index]).ZeitImBahnhof > 3)
                            {
                                this.zuege++;
                                Loks.RemoveAt(index);
                                Thread.Sleep(5000);
                                bRoyalTrainStarten = false;
                                bRoyalTrainFaehrt = false;
                                bRoyalInStation[2] = bRoyalInStation[1] = bRoyalInStation[0] = false;
                                break;
                            }
                        }
                    }

                    // Leaving a station clears the greeting once the train runs normally again; once
                    // the royal train has been removed, index names another train or none.
                    if (index < Loks.Count && Loks[index] is RoyalLok && ((RoyalLok)Loks[index]).ZeitImBahnhof == 0 && Loks[index].aktuelleVelo > 1 && Loks[index].anzahlGleise > 0)
                    {
                        Kommentar = "";
                    }
                }
            } // for Lokliste

            // Each switch is first freed, then marked occupied and locked if a moving train stands
            // on it; the lever of a switch numbered below 13 is disabled while that switch is
            // occupied.
            foreach (Weiche Weiche in Modell.Weichen)
            {
                Weiche.besetzt = false;
                Weiche.gesperrt = false;
                foreach (Lok Lok in Loks)
                {
                    if (Lok.aktuelleVelo > 0 && Weiche.LokaufWeiche(Lok.Position, Lok.Ende))
                    {
                        Weiche.besetzt = true;
                        Weiche.gesperrt = true;
                        break;
                    }
                }
                if (Weiche.nummer < 13)
                {
                    if (Weiche.besetzt)
                    {
                        Hebel[Weiche.nummer - 1].Enabled = false;
                    }
                    else
                    {
                        Hebel[Weiche.nummer - 1].Enabled = true;
                    }
                }
            }
        }

        public void speakGameOver(Spielabbruch abbruch, int sprache)
        {
            Stream stream = null;
            // A collision plays the long clip and any other end the short one; language 0 selects
            // one set of clips, any other value the other.
            if (abbruch == Spielabbruch.Kollision)
            {
                stream = (sprache == 0 ? Properties.Resources.dh_GameOver : Properties.Resources.eh_GameOver);
            }
            else
            {
                stream = (sprache == 0 ? Properties.Resources.dh_GOkurz : Properties.Resources.eh_GOkurz);
            }
            playSound(stream);
        }

        private void playSound(Stream stream)
        {
            // Resource streams are reused, so each is rewound before playing; Play returns at once
            // while the sound plays on another thread.
            stream.Position = 0;
            sound.Stream = null;
            sound.Stream = stream;
            sound.Play();
        }


    }
}
