/*
 * A square blue label that works as a two-position lever: each click flips the Abbiegen flag,
 * raises AbbiegenChanged for subscribers and repaints, and OnPaint draws the lever tilted one way
 * or the other from that flag, crossed by a red diagonal while the control is disabled. Position
 * and caption both come from the zero-based index given to the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Railway
{
    class Kontrolle : Label
    {
        private int nummer;
        private bool abbiegen;
        public event EventHandler AbbiegenChanged;          // für die Event - Sender - Schnittstelle

        public Kontrolle(int nr)                             // Konstruktor
        {
            nummer                  = nr+1;                 // Bediener soll bei 1 beginnend Zählung finden
            Width                   = 50;
            Height                  = 50;
            MinimumSize             = new System.Drawing.Size (50, 50);
            BackColor               = Color.Blue;
            ForeColor               = Color.Yellow;
            TextAlign               = ContentAlignment.TopCenter;
            BorderStyle             = BorderStyle.FixedSingle;
            Top                     = 10;
            // Controls sit in one row 64 pixels apart, so index 0 lands at 70 and index 1 at 134,
            // leaving 14 pixels between the 50-pixel boxes.
            Left                    = 70 + nr * 64;
            Text                    = nummer.ToString();
            Click                  += KontrolleOnClick;
        }


        public bool Abbiegen
        {
            get                     // Komfort Zugriff
            {
                return abbiegen;
            }
            set
            {
                // The setter raises the event but does not repaint; only the click handler calls
                // Refresh, so code that sets Abbiegen directly must invalidate the control itself.
                abbiegen            = value;
                OnAbbiegenChanged(EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs pea)
        {
            base.OnPaint(pea);
            {
                Pen stangenpen      = new Pen (Color.Yellow, 3);
                Pen rotpen          = new Pen (Color.Red, 4);
                Brush X             = new SolidBrush(Color.Yellow);
                Graphics grafik     = pea.Graphics;
                // The origin moves to the lever pivot near the bottom centre; rotating by 150 or
                // 210 degrees tilts the 38-pixel bar 30 degrees to either side of straight up.
                grafik.TranslateTransform(25, 42);
                grafik.RotateTransform(abbiegen ? 210 : 150);
                grafik.DrawLine(stangenpen, 0, 0, 0, 38);
                grafik.FillEllipse(X, -4, 6, 8, 25);
                grafik.ResetTransform();
                grafik.FillPie(X, 17, 40, 16, 16, 180, 180);
                if (Enabled == false)
                {
                    grafik.DrawLine(rotpen, 0, 50, 50, 0);
                }
                X.Dispose();
                stangenpen.Dispose();
                rotpen.Dispose();
            }

        }

        public void KontrolleOnClick(Object sender, EventArgs ea)
        {
            Abbiegen = !abbiegen;
            Refresh();
        }

        protected virtual void OnAbbiegenChanged(EventArgs ea)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            EventHandler handler    = AbbiegenChanged;
            if (handler != null)
            {
                handler(this, ea);
            }
        }
    }
}
