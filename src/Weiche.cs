/*
 * Describes the track switches of the layout: the constructor turns a zero-based index into a
 * display number, a type string and fixed geometry from a per-index table, and LokaufWeiche tests
 * whether either end of a locomotive lies on the switch. Occupancy, locking and the current
 * setting are public fields that other code reads and writes directly.
 */
using System.Drawing;

namespace Railway
{
    class Weiche
    {
        public int nummer;
        public string              typ;
        public Point               Beginn;
        public Point               Ende;
        public Fahrtrichtung       Einfahrt;
        public Fahrtrichtung       Ausfahrt;
        public Fahrtrichtung       Biegung;
        /// <summary>
        /// Distance threshold for LokaufWeiche; it equals the 30-pixel spacing between Beginn and
        /// Ende in every table entry.
        /// </summary>
        private const int          breite = 30;
        public bool                besetzt;                // welder Zug ist drauf ?
        public bool                gesperrt;               // manuell gesperrt
        /// <summary>
        /// False only for switches 12, 13 and 15 (zero-based); all others keep the value set at the
        /// top of initialisiereWeiche.
        /// </summary>
        public bool                standard;
        /// <summary>
        /// Starts false except for switches 14 and 16, which begin set to turn.
        /// </summary>
        public bool                abbiegen;               // Aktuelle Einstellung
        /// <summary>
        /// Taken unchanged from the table for each switch; this class does not interpret their
        /// values.
        /// </summary>
        public int                 kurve, gerade;          // Bahnstücke zwischen Weichen

        public Weiche(int nr)      // Konstruktor
        {
            nummer   = nr+1;                                // für den Menschen wird bei 1 beginnend gezählt...
            // Indices 0 to 11 become "manuell", 12 and above "rfw".
            typ      = nr<12 ? "manuell" : "rfw";           // "Rechnende Fahrstraßen Weiche"
            initialisiereWeiche(nr);
            // Set here rather than in initialisiereWeiche, so a later call to that method leaves a
            // manual lock in place.
            gesperrt = false;
        }

        /// <summary>
        /// Resets geometry, directions, occupancy, setting and track pieces to the fixed values for
        /// index nr; it can be called again to restore the start state, but gesperrt is not
        /// touched.
        /// </summary>
        public void initialisiereWeiche(int nr)
        {
            // Assigned before the switch so that cases 0 to 11, which do not mention standard, get
            // true.
            standard = true;
            // An nr above 16 or below 0 matches no case and leaves every field except standard
            // unchanged.
            switch (nr)
            {
            // In each case Beginn and Ende lie 30 pixels apart on one axis, e.g. (204,123) to
            // (234,123).
            case  0: Beginn = new Point(204, 123); Ende = new Point(234, 123); Einfahrt = Fahrtrichtung.rechts;        Ausfahrt = Fahrtrichtung.rechts;        Biegung = Fahrtrichtung.UntenRechts;    besetzt = false;                                abbiegen = false;       kurve =   2; gerade =  102; break;
            case  1: Beginn = new Point(648, 123); Ende = new Point(618, 123); Einfahrt = Fahrtrichtung.links;         Ausfahrt = Fahrtrichtung.links;         Biegung = Fahrtrichtung.UntenLinks;     besetzt = false;                                abbiegen = false;       kurve =   3; gerade =  102; break;
            case  2: Beginn = new Point(248, 191); Ende = new Point(248, 221); Einfahrt = Fahrtrichtung.unten;         Ausfahrt = Fahrtrichtung.unten;         Biegung = Fahrtrichtung.UntenLinks;     besetzt = false;                                abbiegen = false;       kurve =   6; gerade = 1102; break;
            // Here the entry direction is diagonal while the exit is straight; cases 4, 6, 8 and 9
            // follow the same pattern, and the others enter and leave in the same direction.
            case  3: Beginn = new Point(376, 279); Ende = new Point(376, 309); Einfahrt = Fahrtrichtung.UntenRechts;    Ausfahrt = Fahrtrichtung.unten;         Biegung = Fahrtrichtung.UntenLinks;     besetzt = false;                                abbiegen = false;       kurve =  13; gerade =   12; break;
            case  4: Beginn = new Point(605, 279); Ende = new Point(605, 249); Einfahrt = Fahrtrichtung.ObenLinks;      Ausfahrt = Fahrtrichtung.oben;          Biegung = Fahrtrichtung.ObenRechts;     besetzt = false;                                abbiegen = false;       kurve =  16; gerade =    9; break;
            case  5: Beginn = new Point(855, 279); Ende = new Point(855, 249); Einfahrt = Fahrtrichtung.oben;          Ausfahrt = Fahrtrichtung.oben;          Biegung = Fahrtrichtung.ObenLinks;      besetzt = false;                                abbiegen = false;       kurve =  18; gerade = 1001; break;
            case  6: Beginn = new Point(248, 367); Ende = new Point(248, 337); Einfahrt = Fahrtrichtung.ObenRechts;    Ausfahrt = Fahrtrichtung.oben;          Biegung = Fahrtrichtung.ObenLinks;      besetzt = false;                                abbiegen = false;       kurve =  21; gerade = 1102; break;
            case  7: Beginn = new Point(437, 323); Ende = new Point(467, 323); Einfahrt = Fahrtrichtung.rechts;        Ausfahrt = Fahrtrichtung.rechts;        Biegung = Fahrtrichtung.UntenRechts;    besetzt = false;                                abbiegen = false;       kurve =  22; gerade = 1402; break;
            case  8: Beginn = new Point(376, 455); Ende = new Point(376, 425); Einfahrt = Fahrtrichtung.ObenLinks;      Ausfahrt = Fahrtrichtung.oben;          Biegung = Fahrtrichtung.ObenLinks;      besetzt = false;                                abbiegen = false;       kurve =  26; gerade =   12; break;
            case  9: Beginn = new Point(855, 455); Ende = new Point(855, 425); Einfahrt = Fahrtrichtung.ObenLinks;      Ausfahrt = Fahrtrichtung.oben;          Biegung = Fahrtrichtung.ObenLinks;      besetzt = false;                                abbiegen = false;       kurve =  29; gerade = 1003; break;
            case 10: Beginn = new Point(173, 499); Ende = new Point(143, 499); Einfahrt = Fahrtrichtung.links;         Ausfahrt = Fahrtrichtung.links;         Biegung = Fahrtrichtung.ObenRechts;     besetzt = false;                                abbiegen = false;       kurve =  31; gerade = 3405; break;
            case 11: Beginn = new Point(332, 499); Ende = new Point(362, 499); Einfahrt = Fahrtrichtung.rechts;        Ausfahrt = Fahrtrichtung.rechts;        Biegung = Fahrtrichtung.ObenLinks;      besetzt = false;                                abbiegen = false;       kurve =  32; gerade = 3402; break;
            
            // From here on the entries belong to the "rfw" switches and set standard explicitly.
            case 12: Beginn = new Point(44, 332); Ende = new Point(44, 362);   Einfahrt = Fahrtrichtung.unten;          Ausfahrt = Fahrtrichtung.unten;         Biegung = Fahrtrichtung.UntenRechts;    besetzt = false; standard = false;              abbiegen = false;       kurve =  35; gerade =  501; break;
            case 13: Beginn = new Point(855, 358); Ende = new Point(855, 328); Einfahrt = Fahrtrichtung.oben;          Ausfahrt = Fahrtrichtung.oben;          Biegung = Fahrtrichtung.ObenRechts;     besetzt = false; standard = false;              abbiegen = false;       kurve =  36; gerade = 1002; break;
            case 14: Beginn = new Point(89, 499); Ende = new Point(59, 499);   Einfahrt = Fahrtrichtung.links;         Ausfahrt = Fahrtrichtung.links;         Biegung = Fahrtrichtung.ObenRechts;     besetzt = false; standard = true;               abbiegen = true;        kurve =  30; gerade = 3406; break;
            case 15: Beginn = new Point(250, 499); Ende = new Point(280, 499); Einfahrt = Fahrtrichtung.rechts;        Ausfahrt = Fahrtrichtung.rechts;        Biegung = Fahrtrichtung.UntenRechts;    besetzt = false; standard = false;              abbiegen = false;       kurve =  37; gerade = 3403; break;
            case 16: Beginn = new Point(811, 499); Ende = new Point(841, 499); Einfahrt = Fahrtrichtung.rechts;        Ausfahrt = Fahrtrichtung.rechts;        Biegung = Fahrtrichtung.ObenLinks;      besetzt = false; standard = true;               abbiegen = true;        kurve =  33; gerade = 3401; break;
                
            }
        }

        /// <summary>
        /// True when the front or the rear point of the locomotive is closer than breite, as
        /// measured by Punkte.pAbstand, to both ends of the switch; if both points are farther away
        /// the result is false.
        /// </summary>
        public bool LokaufWeiche (Point beginnLok, Point endeLok)
        {
            // Both tests run independently; the second can only set the result, never clear it.
            bool Ergebnis = false;
            if (Punkte.pAbstand(beginnLok, Beginn) < breite && Punkte.pAbstand(beginnLok, Ende) < breite) { Ergebnis = true; }
            if (Punkte.pAbstand(endeLok, Beginn) < breite && Punkte.pAbstand(endeLok, Ende) < breite) { Ergebnis = true; }
            return Ergebnis;
        }
    }

}
