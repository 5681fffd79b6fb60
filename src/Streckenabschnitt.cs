using System.Drawing;

namespace Railway
{
    /// <summary>
    /// One track section of the layout, straight or a quarter-circle curve of radius 44, with its
    /// neighbours and the switches at its two ends.
    /// </summary>
    internal class Streckenabschnitt
    {
        public int nummer;
        public GleisRichtung Strecke;
        public Bogen Typ;
        public int? Nachbar_Start;
        public int? Nachbar_Ende;
        public Point Start;
        public Point Ende;
        public Weiche Weiche_Start;
        public Weiche Weiche_Ende;
        /// <summary>
        /// Row 0 runs from Start, row 1 from Ende, in 10° steps: index k lies k·10° into the curve.
        /// </summary>
        public Point[,] KurvenPunkte = new Point[2, 9];
        public int ZeichnungsReihenfolge;

        /// <summary>
        /// Straight distance between Start and Ende; read when needed, because Anlage sets both
        /// after construction.
        /// </summary>
        public int gleislaenge
        {
            get { return Punkte.pAbstand(Start, Ende); }
        }

        /// <summary>
        /// Places the standard offsets of this Typ about the corner that zeichneGleisplan pivots
        /// on.
        /// </summary>
        public void berechneKurvenpunkte()
        {
            int xmin = System.Math.Min(Start.X, Ende.X);
            int xmax = System.Math.Max(Start.X, Ende.X);
            int ymin = System.Math.Min(Start.Y, Ende.Y);
            int ymax = System.Math.Max(Start.Y, Ende.Y);
            Point Mittelpunkt;
            switch (Typ)
            {
                case Bogen.ObenLinks:   Mittelpunkt = new Point(xmax, ymax); break;
                case Bogen.ObenRechts:  Mittelpunkt = new Point(xmin, ymax); break;
                case Bogen.UntenLinks:  Mittelpunkt = new Point(xmax, ymin); break;
                default:                Mittelpunkt = new Point(xmin, ymin); break;
            }
            for (int reihe = 0; reihe < 2; reihe++)
            {
                for (int k = 0; k < 9; k++)
                {
                    KurvenPunkte[reihe, k] = Punkte.add(Mittelpunkt, 1, Punkte.StandardKurvenpunkte[(int)Typ, reihe, k]);
                }
            }
        }
    }
}
