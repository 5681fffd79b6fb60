/*
 * Builds a fixed model railway track layout and paints it with GDI+. The constructor creates 17
 * switch objects and runs two static point calculations in Punkte. It then fills the gleis
 * dictionary with straight and curved sections. Each section names its neighbours by gleis key,
 * and its end fields share switch objects with the other sections that meet at that point.
 * zeichneGleisplan paints five coloured entry labels, then walks gleis three times. In each pass
 * it paints ties and rails for the sections whose ZeichnungsReihenfolge matches that pass. All
 * geometry is fixed pixel coordinates, running from 0 to about 900 across and to about 600 down.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Railway {
    /// <summary>
    /// Holds the layout state that is set up once in the constructor: the switch array, the keyed
    /// section map and a separate list of helper sections.
    /// </summary>
    internal class Anlage {
        /// <summary>
        /// Length of a curve tie in pixels. A curve tie runs from radius 52 inward to 36, so it
        /// covers both rails at 40 and 48. Straight ties get the same 16 px through the literal
        /// offsets of 8 on each side.
        /// </summary>
        const int Bohlenlaenge = 16;
        const int Bohlenbreite = 2;
        /// <summary>
        /// Pixel spacing of straight ties. The tie loop runs while d &lt; max + 5, so a section
        /// from x 292 to 334 gets ties at 292, 297, …, 337, ten in all.
        /// </summary>
        const int Bohlenabstand = 5;
        /// <summary>
        /// The rails of a straight section are drawn 4 px either side of its line, 8 apart. A curve
        /// uses radii 40 and 48 around a 44 px centre line, which gives the same gap.
        /// </summary>
        public const int Spurbreite = 8;
        const int Schienenbreite = 2;
        /// <summary>
        /// With the outer radius of 48, the centre-line radius is 44. That equals the 44-by-44 box
        /// spanned by every curve's Start and Ende, e.g. (44,167) to (88,123).
        /// </summary>
        const int Kurvenradius_innen = 40;
        /// <summary>
        /// Switches are indexed 0 to 16, and generiereGleisplan uses every index. Each switch
        /// object is referenced by the Weiche_Start or Weiche_Ende of exactly three sections that
        /// meet at one point. For example, Weichen[0] at (204,123) is shared by keys 101, 102 and
        /// 2.
        /// </summary>
        public Weiche[] Weichen = new Weiche[17];
        public List<Streckenabschnitt> Gleisplan = new List<Streckenabschnitt>();
        /// <summary>
        /// Sections keyed by int. Nachbar_Start and Nachbar_Ende hold keys of this same map, or
        /// null at the open ends on the canvas edge. In every entry, nummer is the key plus one.
        /// Straight runs broken at switches use a block of keys, such as 101–103, 1001–1003 or
        /// 3401–3406.
        /// </summary>
        public Dictionary<int, Streckenabschnitt> gleis = new Dictionary<int, Streckenabschnitt>();
        /// <summary>
        /// Four sections kept outside gleis, so zeichneGleisplan never paints them. Their neighbour
        /// fields hold nummer values of other entries in this list, not gleis keys.
        /// </summary>
        public List<Streckenabschnitt> HilfeGleise = new List<Streckenabschnitt>();
        /// <summary>
        /// Added to the outer radius so that each curve tie starts at 48 + 3 + 1 = 52, four pixels
        /// beyond the outer rail.
        /// </summary>
        int Schienenaufsatz;
        int Kurvenradius_aussen;
        /// <summary>
        /// Degrees between curve ties. The integer division 90 / 7 gives 12 ties per curve, at 7,
        /// 14, …, 84 degrees past the quadrant's start.
        /// </summary>
        int Winkelabstand;

        /// <summary>
        /// Order matters here. The switches are created first because sections store references to
        /// Weichen entries, and those entries would still be null otherwise. The Punkte
        /// calculations run before any section is built or calls berechneKurvenpunkte.
        /// </summary>
        public Anlage() {
            Kurvenradius_aussen = 48;
            Schienenaufsatz = 3;
            Winkelabstand = 7;
            for (int t = 0; t < Weichen.Length; t++) {
                // Each switch receives its own array index.
                Weichen[t] = new Weiche(t);
            }
            Punkte.berechneStandardKurvenpunkte();
            Punkte.berechneLokEndpunktAufGerade();
            generiereGleisplan();
        }

        /// <summary>
        /// FarbeEinfahrt must hold at least five colours, indexes 0 to 4 for entries A to E; a
        /// shorter array throws IndexOutOfRangeException. Drawing a curve ends with ResetTransform.
        /// If any curve is painted, g is therefore left with an identity transform, and any
        /// transform the caller had set is discarded.
        /// </summary>
        public void zeichneGleisplan(Graphics g, Color[] FarbeEinfahrt) {
            Pen pStandardSchiene = new Pen(Color.LightGray, 2);
            Pen pBlau = new Pen(Color.Blue, 2);
            Pen pRot = new Pen(Color.Red, 2);
            Pen pBohle = new Pen(Color.Black, 2);
            SolidBrush BlauBrush = new SolidBrush(Color.Blue);
            SolidBrush RotBrush = new SolidBrush(Color.Red);
            Font Schrift = new Font("Arial", 11, FontStyle.Bold);

            // The test uses Color equality, which also compares known-colour state. Any colour not
            // equal to Color.Blue, including a blue built from ARGB values, draws red. Each letter
            // sits 5 px right and 2 px below the top-left corner of its 22 px circle.
            if (FarbeEinfahrt[0] == Color.Blue) {
                g.DrawString("A", Schrift, BlauBrush, 10, 300);
                g.DrawEllipse(pBlau, 5, 298, 22, 22);
            } else {
                g.DrawString("A", Schrift, RotBrush, 10, 300);
                g.DrawEllipse(pRot, 5, 298, 22, 22);
            }
            if (FarbeEinfahrt[1] == Color.Blue) {
                g.DrawString("B", Schrift, BlauBrush, 880, 332);
                g.DrawEllipse(pBlau, 875, 330, 22, 22);
            } else {
                g.DrawString("B", Schrift, RotBrush, 880, 332);
                g.DrawEllipse(pRot, 875, 330, 22, 22);
            }
            if (FarbeEinfahrt[2] == Color.Blue) {
                g.DrawString("C", Schrift, BlauBrush, 10, 520);
                g.DrawEllipse(pBlau, 5, 518, 22, 22);
            } else {
                g.DrawString("C", Schrift, RotBrush, 10, 520);
                g.DrawEllipse(pRot, 5, 518, 22, 22);
            }
            if (FarbeEinfahrt[3] == Color.Blue) {
                g.DrawString("D", Schrift, BlauBrush, 250, 570);
                g.DrawEllipse(pBlau, 245, 568, 22, 22);
            } else {
                g.DrawString("D", Schrift, RotBrush, 250, 570);
                g.DrawEllipse(pRot, 245, 568, 22, 22);
            }
            if (FarbeEinfahrt[4] == Color.Blue) {
                g.DrawString("E", Schrift, BlauBrush, 880, 520);
                g.DrawEllipse(pBlau, 875, 518, 22, 22);
            } else {
                g.DrawString("E", Schrift, RotBrush, 880, 520);
                g.DrawEllipse(pRot, 875, 518, 22, 22);
            }
            // A fixed 16 px line in the tie pen, drawn before the track passes. Any section
            // painted over the same pixels covers it.
            g.DrawLine(pBohle, 473, 368, 489, 366);

               //Zeichnen des Gleisplans Zeichnungsebenenweise (wichtig fuer Überdeckung mit Bahnhofsgleisen und Holzbohlen)
            for (int z = 0; z <= 2; z++) {
                // Each pass scans the whole dictionary, so every section is checked three times. A
                // section whose ZeichnungsReihenfolge is outside 0 to 2 is never painted, and
                // later passes paint over earlier ones.
                foreach (KeyValuePair<int, Streckenabschnitt> ar in this.gleis) {
                    if (ar.Value.ZeichnungsReihenfolge == z) {
                        // Taking min and max makes the direction of Start and Ende irrelevant for
                        // drawing. Key 501, running from (44,456) to (44,332), gives ymin 332 and
                        // ymax 456.
                        int xmin = Math.Min(ar.Value.Start.X, ar.Value.Ende.X);
                        int xmax = Math.Max(ar.Value.Start.X, ar.Value.Ende.X);
                        int ymin = Math.Min(ar.Value.Start.Y, ar.Value.Ende.Y);
                        int ymax = Math.Max(ar.Value.Start.Y, ar.Value.Ende.Y);
                        // These clamps stretch sections that end near the canvas border out to the
                        // edge. Key 3406 starting at x 10 is drawn from 0, key 3401 ending at x
                        // 900 is drawn to 899, and key 38 at y 592 is drawn to 600. Curves take
                        // their centres from the same values, so a curve inside these bands would
                        // have its centre moved too.
                        if (xmin < 20) xmin = 0;
                        if (xmax > 870) xmax = 899;
                        if (ymax > 590) ymax = 600;
                        switch (ar.Value.Strecke) {
                        case GleisRichtung.Horizontal:
                            // A horizontal section has ymin equal to ymax. Its ties run 16 px from
                            // ymin − 8 to ymax + 8, and its rails lie at ymin − 4 and ymax + 4.
                            // For key 7 at y 235, that gives ties from 227 to 243 and rails at 231
                            // and 239.
                            for (int d = xmin; d < xmax + 5; d += Bohlenabstand) //Bohlen zeichnen
                                g.DrawLine(pBohle, d, ymin - 8, d, ymax + 8);
                            g.DrawLine(pStandardSchiene, xmin, ymin - 4, xmax, ymin - 4); //Schienen zeichnen
                            g.DrawLine(pStandardSchiene, xmin, ymax + 4, xmax, ymax + 4);
                            break;
                        case GleisRichtung.Vertikal:
                            // This mirrors the horizontal case with x and y swapped, except that
                            // both rails are extended 2 px past ymax.
                            for (int d = ymin; d < ymax + 5; d += Bohlenabstand) //Bohlen zeichnen
                                g.DrawLine(pBohle, xmin - 8, d, xmax + 8, d);
                            g.DrawLine(pStandardSchiene, xmin - 4, ymin, xmin - 4, ymax + 2); //Schienen zeichnen
                            g.DrawLine(pStandardSchiene, xmax + 4, ymin, xmax + 4, ymax + 2);
                            break;
                        // Each quadrant type moves the origin to the corner of the bounding box
                        // that is the arc centre. It pre-rotates so that a line along +y points to
                        // the quadrant's start, then turns 7 degrees before each tie. Rotations
                        // accumulate on g, so the reset and the fresh translation are needed
                        // before the arcs are drawn from an unrotated origin. Because screen y
                        // points down, angles grow clockwise.
                        case GleisRichtung.Kurve:
                            switch (ar.Value.Typ) {
                            case Bogen.ObenLinks:
                                // The centre is the bottom-right corner (xmax, ymax). The
                                // 90-degree pre-rotation places ties at 187 to 264 degrees, inside
                                // the arc from 180 sweeping to 270, left to top. For key 0 the
                                // centre is (88,167), and the centre line runs from (44,167) to
                                // (88,123).
                                g.TranslateTransform(xmax, ymax);
                                g.RotateTransform(90f);
                                for (int d = 0; d < (90 / Winkelabstand); d++) {     //Bohlen zeichnen
                                    g.RotateTransform(Winkelabstand);
                                    // Each tie is a line along the rotated y axis, from radius 52
                                    // in to 36.
                                    g.DrawLine(pBohle, 0, Kurvenradius_aussen + Schienenaufsatz + 1, 0, Kurvenradius_aussen + Schienenaufsatz + 1 - Bohlenlaenge);
                                }
                                g.ResetTransform();
                                g.TranslateTransform(xmax, ymax);
                                g.DrawArc(pStandardSchiene, -Kurvenradius_innen, -Kurvenradius_innen, 2 * Kurvenradius_innen, 2 * Kurvenradius_innen, 180, 90); //Schienen zeichnen
                                g.DrawArc(pStandardSchiene, -Kurvenradius_aussen, -Kurvenradius_aussen - 1, 2 * Kurvenradius_aussen, 2 * Kurvenradius_aussen, 180, 90);
                                g.ResetTransform();
                                break;
                            case Bogen.ObenRechts:
                                // The centre is the bottom-left corner (xmin, ymax). The
                                // 180-degree pre-rotation places ties at 277 to 354 degrees,
                                // within the arc from −90 (top) to 0 (right). The arcs sweep 92
                                // degrees, so they reach 2 degrees beyond that quadrant.
                                g.TranslateTransform(xmin, ymax);
                                g.RotateTransform(180f);
                                for (int d = 0; d < (90 / Winkelabstand); d++) { //Bohlen zeichnen
                                    g.RotateTransform(Winkelabstand);
                                    g.DrawLine(pBohle, 0, Kurvenradius_aussen + Schienenaufsatz + 1, 0, Kurvenradius_aussen + Schienenaufsatz + 1 - Bohlenlaenge);
                                }
                                g.ResetTransform();
                                g.TranslateTransform(xmin, ymax);
                                g.DrawArc(pStandardSchiene, -Kurvenradius_innen, -Kurvenradius_innen - 1, 2 * Kurvenradius_innen, 2 * Kurvenradius_innen, -90, 92); //Schienen zeichnen
                                g.DrawArc(pStandardSchiene, -Kurvenradius_aussen, -Kurvenradius_aussen - 1, 2 * Kurvenradius_aussen, 2 * Kurvenradius_aussen + 2, -90, 92);
                                g.ResetTransform();
                                break;
                            case Bogen.UntenLinks:
                                // The centre is the top-right corner (xmax, ymin) with no
                                // pre-rotation, so ties fall at 97 to 174 degrees inside the arc
                                // from 90 (bottom) to 180 (left). For key 6 the centre is
                                // (292,191), and the curve joins (292,235) to (248,191).
                                g.TranslateTransform(xmax, ymin);
                                for (int d = 0; d < (90 / Winkelabstand); d++) { //Bohlen zeichnen
                                    g.RotateTransform(Winkelabstand);
                                    g.DrawLine(pBohle, 0, Kurvenradius_aussen + Schienenaufsatz + 1, 0, Kurvenradius_aussen + Schienenaufsatz + 1 - Bohlenlaenge);
                                }
                                g.ResetTransform();
                                g.TranslateTransform(xmax, ymin);
                                g.DrawArc(pStandardSchiene, -Kurvenradius_innen, -Kurvenradius_innen, 2 * Kurvenradius_innen, 2 * Kurvenradius_innen, 90, 90); //Schienen zeichnen
                                g.DrawArc(pStandardSchiene, -Kurvenradius_aussen, -Kurvenradius_aussen, 2 * Kurvenradius_aussen, 2 * Kurvenradius_aussen, 90, 90);
                                g.ResetTransform();
                                break;
                            case Bogen.UntenRechts:
                                g.TranslateTransform(xmin, ymin);
                                // The centre is the top-left corner (xmin, ymin). Pre-rotating by
                                // −90 places ties at 7 to 84 degrees, inside the arc from 0
                                // (right) to 90 (bottom).
                                g.RotateTransform(-90f);
                                for (int d = 0; d < (90 / Winkelabstand); d++) { //Bohlen zeichnen
                                    g.RotateTransform(Winkelabstand);
                                    g.DrawLine(pBohle, 0, Kurvenradius_aussen + Schienenaufsatz + 1, 0, Kurvenradius_aussen + Schienenaufsatz + 1 - Bohlenlaenge);
                                }
                                g.ResetTransform();
                                g.TranslateTransform(xmin, ymin);
                                g.DrawArc(pStandardSchiene, -Kurvenradius_innen, -Kurvenradius_innen, 2 * Kurvenradius_innen, 2 * Kurvenradius_innen, 0, 90); //Schienen zeichnen
                                g.DrawArc(pStandardSchiene, -Kurvenradius_aussen, -Kurvenradius_aussen, 2 * Kurvenradius_aussen, 2 * Kurvenradius_aussen, 0, 90);
                                g.ResetTransform();
                                break;
                            }
                            break;
                        }
                    }
                }
            }

            // The pens, brushes and font are created on every call and released here. An exception
            // thrown while drawing would skip these calls.
            pBohle.Dispose();
            pBlau.Dispose();
            pStandardSchiene.Dispose();
            pRot.Dispose();
            RotBrush.Dispose();
            BlauBrush.Dispose();
            Schrift.Dispose();
        }
        /// <summary>
        /// Each statement builds one section, sets its fields and adds it under an explicit key.
        /// Dictionary.Add throws ArgumentException on a repeated key, so any new key must be
        /// unused. Every curve added to gleis calls berechneKurvenpunkte only after its Start, Ende
        /// and Typ are set. Sections whose ends touch no switch leave both Weiche fields null,
        /// either by assignment or by never setting them.
        /// </summary>
        private void generiereGleisplan() {
            Streckenabschnitt s;
            // Nachbar_Start names the section touching this section's Start point. Key 502 ends at
            // (44,167), where this curve starts, and key 101 starts at (89,123) next to this
            // curve's Ende.
            s = new Streckenabschnitt(); s.nummer = 1; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenLinks; s.Nachbar_Start = 502; s.Nachbar_Ende = 101; s.Start = new Point(44, 167); s.Ende = new Point(88, 123); s.Weiche_Start = null; s.Weiche_Ende = null; s.berechneKurvenpunkte(); gleis.Add(0, s);
            s = new Streckenabschnitt(); s.nummer = 102; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = 0; s.Nachbar_Ende = 102; s.Start = new Point(89, 123); s.Ende = new Point(204, 123); s.Weiche_Start = null; s.Weiche_Ende = Weichen[0]; gleis.Add(101, s);
            s = new Streckenabschnitt(); s.nummer = 103; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = 101; s.Nachbar_Ende = 103; s.Start = new Point(204, 123); s.Ende = new Point(648, 123); s.Weiche_Start = Weichen[0]; s.Weiche_Ende = Weichen[1]; gleis.Add(102, s);
            s = new Streckenabschnitt(); s.nummer = 104; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = 102; s.Nachbar_Ende = 4; s.Start = new Point(648, 123); s.Ende = new Point(811, 123); s.Weiche_Start = Weichen[1]; s.Weiche_Ende = null; gleis.Add(103, s);
            // This curve branches off at switch 0, the point where key 101 ends and key 102
            // begins, and leads down into key 1101.
            s = new Streckenabschnitt(); s.nummer = 3; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenRechts; s.Nachbar_Start = 101; s.Nachbar_Ende = 1101; s.Start = new Point(204, 123); s.Ende = new Point(248, 167); s.Weiche_Start = Weichen[0]; s.Weiche_Ende = null; s.berechneKurvenpunkte(); gleis.Add(2, s);
            s = new Streckenabschnitt(); s.nummer = 4; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenLinks; s.Nachbar_Start = 9; s.Nachbar_Ende = 103; s.Start = new Point(605, 167); s.Ende = new Point(649, 123); s.Weiche_Start = null; s.Weiche_Ende = Weichen[1]; s.berechneKurvenpunkte(); gleis.Add(3, s);
            s = new Streckenabschnitt(); s.nummer = 5; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenRechts; s.Nachbar_Start = 103; s.Nachbar_Ende = 1001; s.Start = new Point(811, 123); s.Ende = new Point(855, 167); s.Weiche_Start = null; s.Weiche_Ende = null; s.berechneKurvenpunkte(); gleis.Add(4, s);
            // This section runs upward, so its Start is the bottom point (44,456). Its
            // Nachbar_Start 30 is the curve whose Ende is (44,455).
            s = new Streckenabschnitt(); s.nummer = 502; s.Strecke = GleisRichtung.Vertikal; s.Nachbar_Start = 30; s.Nachbar_Ende = 502; s.Start = new Point(44, 456); s.Ende = new Point(44, 332); s.Weiche_Start = null; s.Weiche_Ende = Weichen[12]; gleis.Add(501, s);
            s = new Streckenabschnitt(); s.nummer = 503; s.Strecke = GleisRichtung.Vertikal; s.Nachbar_Start = 501; s.Nachbar_Ende = 0; s.Start = new Point(44, 332); s.Ende = new Point(44, 167); s.Weiche_Start = Weichen[12]; s.Weiche_Ende = null; gleis.Add(502, s);
            // Here Ende is assigned before Start, with the same meaning as elsewhere. The curve
            // runs from (292,235) up to (248,191), where switch 2 joins keys 1101 and 1102.
            s = new Streckenabschnitt(); s.nummer = 7; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.UntenLinks; s.Nachbar_Ende = 1101; s.Nachbar_Start = 7; s.Ende = new Point(248, 191); s.Start = new Point(292, 235); s.Weiche_Ende = Weichen[2]; s.Weiche_Start = null; s.berechneKurvenpunkte(); gleis.Add(6, s);
            s = new Streckenabschnitt(); s.nummer = 8; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = 6; s.Nachbar_Ende = 8; s.Start = new Point(292, 235); s.Ende = new Point(334, 235); gleis.Add(7, s);
            s = new Streckenabschnitt(); s.nummer = 9; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenRechts; s.Nachbar_Start = 7; s.Nachbar_Ende = 12; s.Start = new Point(332, 235); s.Ende = new Point(376, 279); s.Weiche_Start = null; s.Weiche_Ende = Weichen[3]; s.berechneKurvenpunkte(); gleis.Add(8, s);
            s = new Streckenabschnitt(); s.nummer = 10; s.Strecke = GleisRichtung.Vertikal; s.Nachbar_Start = 15; s.Nachbar_Ende = 3; s.Start = new Point(605, 280); s.Ende = new Point(605, 165); s.Weiche_Start = Weichen[4]; s.Weiche_Ende = null; gleis.Add(9, s);
            s = new Streckenabschnitt(); s.nummer = 1002; s.Strecke = GleisRichtung.Vertikal; s.Nachbar_Ende = 4; s.Nachbar_Start = 1002; s.Ende = new Point(855, 167); s.Start = new Point(855, 282); s.Weiche_Ende = null; s.Weiche_Start = Weichen[5]; gleis.Add(1001, s);
            s = new Streckenabschnitt(); s.nummer = 1003; s.Strecke = GleisRichtung.Vertikal; s.Nachbar_Ende = 1001; s.Nachbar_Start = 1003; s.Ende = new Point(855, 282); s.Start = new Point(855, 358); s.Weiche_Ende = Weichen[5]; s.Weiche_Start = Weichen[13]; gleis.Add(1002, s);
            s = new Streckenabschnitt(); s.nummer = 1004; s.Strecke = GleisRichtung.Vertikal; s.Nachbar_Ende = 1002; s.Nachbar_Start = 33; s.Ende = new Point(855, 358); s.Start = new Point(855, 456); s.Weiche_Ende = Weichen[13]; s.Weiche_Start = Weichen[9]; gleis.Add(1003, s);
            s = new Streckenabschnitt(); s.nummer = 1102; s.Strecke = GleisRichtung.Vertikal; s.Nachbar_Ende = 2; s.Nachbar_Start = 1102; s.Ende = new Point(248, 167); s.Start = new Point(248, 191); s.Weiche_Ende = null; s.Weiche_Start = Weichen[2]; gleis.Add(1101, s);
            s = new Streckenabschnitt(); s.nummer = 1103; s.Strecke = GleisRichtung.Vertikal; s.Nachbar_Ende = 1101; s.Nachbar_Start = 24; s.Ende = new Point(248, 191); s.Start = new Point(248, 367); s.Weiche_Ende = Weichen[2]; s.Weiche_Start = Weichen[6]; gleis.Add(1102, s);
            s = new Streckenabschnitt(); s.nummer = 13; s.Strecke = GleisRichtung.Vertikal; s.Nachbar_Ende = 8; s.Nachbar_Start = 32; s.Ende = new Point(376, 279); s.Start = new Point(376, 455); s.Weiche_Ende = Weichen[3]; s.Weiche_Start = Weichen[8]; gleis.Add(12, s);
            s = new Streckenabschnitt(); s.nummer = 14; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.UntenLinks; s.Nachbar_Ende = 8; s.Nachbar_Start = 1401; s.Ende = new Point(376, 279); s.Start = new Point(420, 323); s.Weiche_Ende = Weichen[3]; s.Weiche_Start = null; s.berechneKurvenpunkte(); gleis.Add(13, s);
            s = new Streckenabschnitt(); s.nummer = 1402; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = 13; s.Nachbar_Ende = 1402; s.Start = new Point(420, 323); s.Ende = new Point(437, 323); s.Weiche_Start = null; s.Weiche_Ende = Weichen[7]; gleis.Add(1401, s);
            s = new Streckenabschnitt(); s.nummer = 1403; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = 1401; s.Nachbar_Ende = 15; s.Start = new Point(437, 323); s.Ende = new Point(560, 323); s.Weiche_Start = Weichen[7]; s.Weiche_Ende = null; gleis.Add(1402, s);
            s = new Streckenabschnitt(); s.nummer = 16; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.UntenRechts; s.Nachbar_Ende = 1402; s.Nachbar_Start = 16; s.Ende = new Point(561, 323); s.Start = new Point(605, 279); s.Weiche_Ende = null; s.Weiche_Start = Weichen[4]; s.berechneKurvenpunkte(); gleis.Add(15, s);
            s = new Streckenabschnitt(); s.nummer = 17; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenLinks; s.Nachbar_Start = 15; s.Nachbar_Ende = 17; s.Start = new Point(605, 279); s.Ende = new Point(649, 235); s.Weiche_Start = Weichen[4]; s.Weiche_Ende = null; s.berechneKurvenpunkte(); gleis.Add(16, s);
            s = new Streckenabschnitt(); s.nummer = 18; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = 16; s.Nachbar_Ende = 18; s.Start = new Point(648, 235); s.Ende = new Point(814, 235); s.Weiche_Start = null; s.Weiche_Ende = null; gleis.Add(17, s);
            s = new Streckenabschnitt(); s.nummer = 19; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenRechts; s.Nachbar_Start = 17; s.Nachbar_Ende = 1002; s.Start = new Point(811, 235); s.Ende = new Point(855, 279); s.Weiche_Start = null; s.Weiche_Ende = Weichen[5]; s.berechneKurvenpunkte(); gleis.Add(18, s);
            s = new Streckenabschnitt(); s.nummer = 20; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenLinks; s.Nachbar_Start = 23; s.Nachbar_Ende = 20; s.Start = new Point(128, 367); s.Ende = new Point(172, 323); s.Weiche_Start = null; s.Weiche_Ende = null; s.berechneKurvenpunkte(); gleis.Add(19, s);
            s = new Streckenabschnitt(); s.nummer = 21; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = 19; s.Nachbar_Ende = 21; s.Start = new Point(172, 323); s.Ende = new Point(204, 323); gleis.Add(20, s);
            s = new Streckenabschnitt(); s.nummer = 22; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenRechts; s.Nachbar_Start = 20; s.Nachbar_Ende = 24; s.Start = new Point(204, 323); s.Ende = new Point(248, 367); s.Weiche_Start = null; s.Weiche_Ende = Weichen[6]; s.berechneKurvenpunkte(); gleis.Add(21, s);
            s = new Streckenabschnitt(); s.nummer = 23; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenRechts; s.Nachbar_Start = 1401; s.Nachbar_Ende = 27; s.Start = new Point(437, 323); s.Ende = new Point(481, 367); s.Weiche_Start = Weichen[7]; s.Weiche_Ende = null; s.berechneKurvenpunkte(); gleis.Add(22, s);
            s = new Streckenabschnitt(); s.nummer = 24; s.Strecke = GleisRichtung.Vertikal; s.Nachbar_Start = 31; s.Nachbar_Ende = 19; s.Start = new Point(128, 455); s.Ende = new Point(128, 367); gleis.Add(23, s);
            s = new Streckenabschnitt(); s.nummer = 25; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.UntenLinks; s.Nachbar_Ende = 1102; s.Nachbar_Start = 25; s.Ende = new Point(248, 367); s.Start = new Point(292, 411); s.Weiche_Ende = Weichen[6]; s.Weiche_Start = null; s.berechneKurvenpunkte(); gleis.Add(24, s);
            s = new Streckenabschnitt(); s.nummer = 26; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = 24; s.Nachbar_Ende = 26; s.Start = new Point(291, 411); s.Ende = new Point(332, 411); gleis.Add(25, s);
            s = new Streckenabschnitt(); s.nummer = 27; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenRechts; s.Nachbar_Start = 25; s.Nachbar_Ende = 32; s.Start = new Point(332, 411); s.Ende = new Point(376, 455); s.Weiche_Start = null; s.Weiche_Ende = Weichen[8]; s.berechneKurvenpunkte(); gleis.Add(26, s);
            s = new Streckenabschnitt(); s.nummer = 28; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.UntenLinks; s.Nachbar_Ende = 22; s.Nachbar_Start = 28; s.Ende = new Point(481, 367); s.Start = new Point(525, 411); s.Weiche_Ende = null; s.Weiche_Start = null; s.berechneKurvenpunkte(); gleis.Add(27, s);
            s = new Streckenabschnitt(); s.nummer = 29; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = 27; s.Nachbar_Ende = 29; s.Start = new Point(525, 411); s.Ende = new Point(812, 411); gleis.Add(28, s);
            s = new Streckenabschnitt(); s.nummer = 30; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenRechts; s.Nachbar_Start = 28; s.Nachbar_Ende = 33; s.Start = new Point(811, 411); s.Ende = new Point(855, 455); s.Weiche_Start = null; s.Weiche_Ende = Weichen[9]; s.berechneKurvenpunkte(); gleis.Add(29, s);
            // Keys 30 to 33 are curves that meet the bottom line at y 499. Each shares a switch
            // with two of the sections 3401 to 3406 at that point.
            s = new Streckenabschnitt(); s.nummer = 31; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.UntenLinks; s.Nachbar_Start = 3405; s.Nachbar_Ende = 501; s.Start = new Point(88, 499); s.Ende = new Point(44, 455); s.Weiche_Start = Weichen[14]; s.Weiche_Ende = null; s.berechneKurvenpunkte(); gleis.Add(30, s);
            s = new Streckenabschnitt(); s.nummer = 32; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.UntenLinks; s.Nachbar_Start = 3404; s.Nachbar_Ende = 23; s.Start = new Point(172, 499); s.Ende = new Point(128, 455); s.Weiche_Start = Weichen[10]; s.Weiche_Ende = null; s.berechneKurvenpunkte(); gleis.Add(31, s);
            s = new Streckenabschnitt(); s.nummer = 33; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.UntenRechts; s.Nachbar_Start = 12; s.Nachbar_Ende = 3403; s.Start = new Point(376, 455); s.Ende = new Point(332, 499); s.Weiche_Start = Weichen[8]; s.Weiche_Ende = Weichen[11]; s.berechneKurvenpunkte(); gleis.Add(32, s);
            s = new Streckenabschnitt(); s.nummer = 34; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.UntenRechts; s.Nachbar_Start = 1003; s.Nachbar_Ende = 3402; s.Start = new Point(855, 455); s.Ende = new Point(811, 499); s.Weiche_Start = Weichen[9]; s.Weiche_Ende = Weichen[16]; s.berechneKurvenpunkte(); gleis.Add(33, s);
            // A null neighbour marks an open end at the canvas border: here at x 900. Keys 3406 (x
            // 10), 35 (x 0), 36 (x 899) and 38 (y 592) have the same kind of end.
            s = new Streckenabschnitt(); s.nummer = 3402; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Ende = null; s.Nachbar_Start = 3402; s.Ende = new Point(900, 499); s.Start = new Point(812, 499); s.Weiche_Ende = null; s.Weiche_Start = Weichen[16]; gleis.Add(3401, s);
            s = new Streckenabschnitt(); s.nummer = 3403; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Ende = 3401; s.Nachbar_Start = 3403; s.Ende = new Point(812, 499); s.Start = new Point(332, 499); s.Weiche_Ende = Weichen[16]; s.Weiche_Start = Weichen[11]; gleis.Add(3402, s);
            s = new Streckenabschnitt(); s.nummer = 3404; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Ende = 3402; s.Nachbar_Start = 3404; s.Ende = new Point(332, 499); s.Start = new Point(250, 499); s.Weiche_Ende = Weichen[11]; s.Weiche_Start = Weichen[15]; gleis.Add(3403, s);
            s = new Streckenabschnitt(); s.nummer = 3405; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Ende = 3403; s.Nachbar_Start = 3405; s.Ende = new Point(250, 499); s.Start = new Point(172, 499); s.Weiche_Ende = Weichen[15]; s.Weiche_Start = Weichen[10]; gleis.Add(3404, s);
            s = new Streckenabschnitt(); s.nummer = 3406; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Ende = 3404; s.Nachbar_Start = 3406; s.Ende = new Point(172, 499); s.Start = new Point(88, 499); s.Weiche_Ende = Weichen[10]; s.Weiche_Start = Weichen[14]; gleis.Add(3405, s);
            s = new Streckenabschnitt(); s.nummer = 3407; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Ende = 3405; s.Nachbar_Start = null; s.Ende = new Point(88, 499); s.Start = new Point(10, 499); s.Weiche_Ende = Weichen[14]; s.Weiche_Start = null; gleis.Add(3406, s);
            // This curve leaves switch 12 at (44,332) and ends at the left border (0,376) with no
            // neighbour.
            s = new Streckenabschnitt(); s.nummer = 36; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.UntenRechts; s.Nachbar_Ende = null; s.Nachbar_Start = 502; s.Ende = new Point(0, 376); s.Start = new Point(44, 332); s.Weiche_Ende = null; s.Weiche_Start = Weichen[12]; s.berechneKurvenpunkte(); gleis.Add(35, s);
            s = new Streckenabschnitt(); s.nummer = 37; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenLinks; s.Nachbar_Ende = null; s.Nachbar_Start = 1003; s.Ende = new Point(899, 314); s.Start = new Point(855, 358); s.Weiche_Ende = null; s.Weiche_Start = Weichen[13]; s.berechneKurvenpunkte(); gleis.Add(36, s);
            // This curve leaves switch 15 at (250,499) and feeds key 38, which runs down to the
            // bottom border.
            s = new Streckenabschnitt(); s.nummer = 38; s.Strecke = GleisRichtung.Kurve; s.Typ = Bogen.ObenRechts; s.Nachbar_Ende = 38; s.Nachbar_Start = 3404; s.Ende = new Point(294, 543); s.Start = new Point(250, 499); s.Weiche_Ende = null; s.Weiche_Start = Weichen[15]; s.berechneKurvenpunkte(); gleis.Add(37, s);
            s = new Streckenabschnitt(); s.nummer = 39; s.Strecke = GleisRichtung.Vertikal; s.Nachbar_Start = null; s.Nachbar_Ende = 37; s.Start = new Point(294, 592); s.Ende = new Point(294, 543); s.Weiche_Start = null; s.Weiche_Ende = null; gleis.Add(38, s);
            // The helper sections are added by position to HilfeGleise, not by key. Entries 2 and
            // 3 name each other through their nummer values.
            s = new Streckenabschnitt(); s.nummer = 1; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = null; s.Nachbar_Ende = null; s.Start = new Point(15, 235); s.Ende = new Point(365, 235); s.Weiche_Start = null; s.Weiche_Ende = null; HilfeGleise.Add(s);
            s = new Streckenabschnitt(); s.nummer = 2; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = null; s.Nachbar_Ende = 3; s.Start = new Point(15, 335); s.Ende = new Point(265, 335); s.Weiche_Start = null; s.Weiche_Ende = null; HilfeGleise.Add(s);
            s = new Streckenabschnitt(); s.nummer = 3; s.Strecke = GleisRichtung.Horizontal; s.Nachbar_Start = 2; s.Nachbar_Ende = null; s.Start = new Point(265, 335); s.Ende = new Point(365, 335); s.Weiche_Start = null; s.Weiche_Ende = null; HilfeGleise.Add(s);
            // This curve starts where helper entries 2 and 3 meet, at (265,335). It sets Strecke
            // to Kurve but no Typ, and it does not call berechneKurvenpunkte.
            s = new Streckenabschnitt(); s.nummer = 4; s.Strecke = GleisRichtung.Kurve; s.Nachbar_Start = 2; s.Nachbar_Ende = null; s.Start = new Point(265, 335); s.Ende = new Point(309, 379); s.Weiche_Start = null; s.Weiche_Ende = null; HilfeGleise.Add(s);
        }
    }
}
