using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Railway
{
    /// <summary>
    /// A small signal beside switch nr. Its arrow points the way the switch sends a train: the
    /// Weiche's Ausfahrt when straight, its Biegung when turning.
    /// </summary>
    class Signal : Label
    {
        private bool abbiegen;
        private Point gerade;
        private Point biegung;

        public Signal(int nr)                                // Konstruktor
        {
            Weiche weiche           = new Weiche(nr);
            Width                   = 24;
            Height                  = 24;
            BackColor               = Color.Black;
            BorderStyle             = BorderStyle.FixedSingle;
            gerade                  = Schritt(weiche.Ausfahrt);
            // Oben/Unten of a Biegung is the way up or down the screen; Rechts/Links is the turn as
            // the driver sees it, so on a vertical switch it depends on the heading.
            bool rechts             = weiche.Biegung == Fahrtrichtung.ObenRechts || weiche.Biegung == Fahrtrichtung.UntenRechts;
            int dy                  = (weiche.Biegung == Fahrtrichtung.ObenLinks || weiche.Biegung == Fahrtrichtung.ObenRechts) ? -1 : 1;
            int dx                  = gerade.X != 0 ? gerade.X : (rechts == (gerade.Y < 0) ? 1 : -1);
            biegung                 = new Point(dx, dy);
            Left                    = weiche.Beginn.X + 10;
            Top                     = weiche.Beginn.Y + 10;
        }

        public bool Abbiegen
        {
            get { return abbiegen; }
            set
            {
                abbiegen            = value;
                Invalidate();
            }
        }

        private static Point Schritt(Fahrtrichtung richtung)
        {
            switch (richtung)
            {
                case Fahrtrichtung.rechts:  return new Point(1, 0);
                case Fahrtrichtung.oben:    return new Point(0, -1);
                case Fahrtrichtung.links:   return new Point(-1, 0);
                default:                    return new Point(0, 1);
            }
        }

        protected override void OnPaint(PaintEventArgs pea)
        {
            base.OnPaint(pea);
            Point d                 = abbiegen ? biegung : gerade;
            Pen pfeil               = new Pen(abbiegen ? Color.Yellow : Color.Lime, 3);
            pfeil.CustomEndCap      = new AdjustableArrowCap(3, 3);
            pea.Graphics.DrawLine(pfeil, 11 - 7 * d.X, 11 - 7 * d.Y, 11 + 7 * d.X, 11 + 7 * d.Y);
            pfeil.Dispose();
        }
    }
}
