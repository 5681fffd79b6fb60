using System;
using System.Drawing;

namespace Railway
{
    /// <summary>
    /// Geometry helpers of the layout: distances, stepping, segment crossing and the standard
    /// curve points.
    /// </summary>
    internal static class Punkte
    {
        public const int Kurvenradius = 44;
        /// <summary>
        /// Indexed [Bogen, row, k]: the offset from the curve's corner k·10° into the curve, row 0
        /// from the Start end, row 1 from the Ende end.
        /// </summary>
        public static Point[,,] StandardKurvenpunkte = new Point[5, 2, 9];
        /// <summary>
        /// Degrees by which the body lags the head when the head is 20° into a curve and the tail
        /// is still on the straight.
        /// </summary>
        public static int Winkel20;

        public static int pAbstand(Point p1, Point p2)
        {
            return (int)eAbstand(p1, p2);
        }

        public static double eAbstand(Point p1, Point p2)
        {
            double dx = p1.X - p2.X;
            double dy = p1.Y - p2.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public static Point add(Point p, int n, Point d)
        {
            return new Point(p.X + n * d.X, p.Y + n * d.Y);
        }

        /// <summary>
        /// True when segment a1–a2 and segment b1–b2 cross or touch.
        /// </summary>
        public static bool Schnitt(Point a1, Point a2, Point b1, Point b2)
        {
            long d1 = Seite(b1, b2, a1);
            long d2 = Seite(b1, b2, a2);
            long d3 = Seite(a1, a2, b1);
            long d4 = Seite(a1, a2, b2);
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
            {
                return true;
            }
            return (d1 == 0 && aufStrecke(b1, b2, a1)) || (d2 == 0 && aufStrecke(b1, b2, a2))
                || (d3 == 0 && aufStrecke(a1, a2, b1)) || (d4 == 0 && aufStrecke(a1, a2, b2));
        }

        private static long Seite(Point p, Point q, Point r)
        {
            return (long)(q.X - p.X) * (r.Y - p.Y) - (long)(q.Y - p.Y) * (r.X - p.X);
        }

        private static bool aufStrecke(Point p, Point q, Point r)
        {
            return Math.Min(p.X, q.X) <= r.X && r.X <= Math.Max(p.X, q.X) && Math.Min(p.Y, q.Y) <= r.Y && r.Y <= Math.Max(p.Y, q.Y);
        }

        /// <summary>
        /// For each Bogen the directions from the corner to Start and to Ende, as the layout draws
        /// them. The offsets are truncated towards the corner, which keeps the 80° point 7 from
        /// the far end.
        /// </summary>
        public static void berechneStandardKurvenpunkte()
        {
            Point[] zumStart = { Point.Empty, new Point(-1, 0), new Point(0, -1), new Point(0, 1), new Point(1, 0) };
            Point[] zumEnde = { Point.Empty, new Point(0, -1), new Point(1, 0), new Point(-1, 0), new Point(0, 1) };
            for (int typ = 1; typ < 5; typ++)
            {
                for (int k = 0; k < 9; k++)
                {
                    double cos = Kurvenradius * Math.Cos(k * 10 * Math.PI / 180);
                    double sin = Kurvenradius * Math.Sin(k * 10 * Math.PI / 180);
                    StandardKurvenpunkte[typ, 0, k] = new Point((int)(zumStart[typ].X * cos + zumEnde[typ].X * sin), (int)(zumStart[typ].Y * cos + zumEnde[typ].Y * sin));
                    StandardKurvenpunkte[typ, 1, k] = new Point((int)(zumEnde[typ].X * cos + zumStart[typ].X * sin), (int)(zumEnde[typ].Y * cos + zumStart[typ].Y * sin));
                }
            }
        }

        /// <summary>
        /// Head 20° into the curve, tail one train length (22) behind on the straight: the body
        /// then points asin(h / 22) off the straight, h being how far the head has left it.
        /// </summary>
        public static void berechneLokEndpunktAufGerade()
        {
            double h = Kurvenradius * (1 - Math.Cos(20 * Math.PI / 180));
            Winkel20 = (int)Math.Round(20 - Math.Asin(h / 22) * 180 / Math.PI);
        }
    }
}
