using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Railway
{
    /// <summary>
    /// Diese Klasse steuert das Anzeigeformular für die Hilfsanleitung
    /// </summary>
    public partial class frmHilfe : Form
    {
        /// <summary>
        /// Anzahl der Mausklicks in der Animation
        /// </summary>
        private int AnzahlMausClicks;

        /// <summary>
        /// Laufende Zeichenposition
        /// </summary>
        private Point Position;

        /// <summary>
        /// Position Lokomotive
        /// </summary>
        private int PosX = 40;

        /// <summary>
        /// Längenwert
        /// </summary>
        private const int Laenge = 22;

        /// <summary>
        /// Höhe der Zeichenbewegung für die Hand
        /// </summary>
        private int HandUp = 2;

        /// <summary>
        /// Höhe der Zeichenbewegung für die Maus
        /// </summary>
        private int MausUp = 2;
        
        /// <summary>
        /// Fahrzeugbewegung vorwärts, Änderung des Signals zur Animationsanzeige 
        /// </summary>
        private bool vorwaerts = true;
        /// <summary>
        /// Bewegungsmeldung der Hand
        /// </summary>
        private bool HandMove = true;
        
        /// <summary>
        /// Bewegungsmeldung der Maus
        /// </summary>
        private bool MausMove;

        /// <summary>
        /// Kontroll- und Signalgrafiken der Animation
        /// </summary>
        private Kontrolle Hebel1;
        private Signal Signal1;

        /// <summary>
        /// Liste der Lokfarben
        /// </summary>
        public Color[] LokFarbe = new Color[3];

        /// <summary>
        /// Liste der Anlagenteile
        /// </summary>
        private Streckenabschnitt[] Gleise = new Streckenabschnitt[4];
        /// <summary>
        /// Radiuswert der Innenkurve
        /// </summary>
        private const int Kurvenradius_innen = 40;

        /// <summary>
        /// Radiuswert der Außenkurve
        /// </summary>
        private const int Kurvenradius_aussen = 48;
        
        /// <summary>
        /// Winkelabstand der Kurvenschwellen
        /// </summary>
        private const int Winkelabstand = 7;
        
        /// <summary>
        /// Streckenbreite
        /// </summary>
        private const int Schienenbreite = 2;
        
        /// <summary>
        /// Schienenaufsatz für die Kontrollgrafik
        /// </summary>
        private const int Schienenaufsatz = 3;

        /// <summary>
        /// Aufsetzen auf Initialisierung zur Animation
        /// </summary>
        private Anlage Modell = new Anlage();

        /// <summary>
        /// Aufsetzen zur Zeichnung 
        /// </summary>
        public frmHilfe()
        {
            InitializeComponent();
            // Enter and Esc both trigger btnExit and close the form.
            this.AcceptButton = btnExit;
            this.CancelButton = btnExit;
        }

        /// <summary>
        /// Behandlung des Ereignisses btnExit_Click
        /// </summary>
        /// <param name="sender">Der Auslösende</param>
        /// <param name="e">Objekt mit Ereignisdaten</param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Zeichnung des Formulars mit Routine Load
        /// 
        /// </summary>
        /// <param name="sender">Der Auslösende</param>
        /// <param name="e">Objekt mit Ereignisdaten</param>
        private void frmHilfe_Load(object sender, EventArgs e)
        {
            // Each coloured label is 4 px larger than its station picture (67×51 against 63×47).
            // Moving it up and left by 2 and sending it behind leaves a 2 px coloured frame round
            // the picture. LokFarbe must be filled before Load runs, because the designer colours
            // are overwritten here.
            lblStation1.BackColor = LokFarbe[0];
            lblStation1.Top = pbStation0.Top - 2; 
            lblStation1.Left = pbStation0.Left - 2;
            lblStation1.SendToBack();

            lblStation2.BackColor = LokFarbe[1];
            lblStation2.Top = pbStation1.Top - 2; 
            lblStation2.Left = pbStation1.Left - 2;
            lblStation2.SendToBack();

            lblStation3.BackColor = LokFarbe[2];
            lblStation3.Top = pbStation2.Top - 2; 
            lblStation3.Left = pbStation2.Left - 2;
            lblStation3.SendToBack();

            // The arrow head overlaps the last 5 px of its shaft label and lies behind it.
            lblSpitze1.Left = lblArrow1.Left + lblArrow1.Width - 5;
            lblSpitze1.SendToBack();

            lblSpitze2.Left = lblArrow2.Left + lblArrow2.Width - 5;
            lblSpitze2.SendToBack();

            lblSpitze3.Left = lblArrow3.Left + lblArrow3.Width - 5;
            lblSpitze3.SendToBack();

            Hebel1 = new Kontrolle(0);
            // With pbSignal as parent, the Top and Left values below are relative to that picture
            // box.
            Hebel1.Parent = pbSignal;
            Hebel1.Top = 45;
            Hebel1.Left = 120;

            Signal1 = new Signal(0);
            Signal1.Parent = pbSignal;
            Signal1.Top = 30;
            Signal1.Left = 240;

            // Where Left is not set, the designer value is kept but is now read relative to the
            // new parent. A Transparent BackColor shows the parent's drawing behind the pointer.
            // Top 57 is the rest height that the tick handler brings the pointer back to.
            pbMaus0.Parent = pbLokFahrt;
            pbMaus0.Top = 57;

            pbMaus1.Parent = pbSignal;
            pbMaus1.Top = 110;

            // pbMaus2 sits on Hebel1 and pbHand2 on the key image, so each is drawn over the thing
            // it presses.
            pbMaus2.Parent = Hebel1;
            pbMaus2.Top = 65;
            pbMaus2.Left = 15;

            pbHand1.Parent = pbSignal;
            pbHand1.Top = 110;

            pbHand2.Parent = pbF1Taste;
            pbHand2.Top = 65;
            pbHand2.Left = 15;

            pbF1Taste.Parent = pbSignal;
            pbF1Taste.Top = 45;
            // Puts the key image above the other children of pbSignal.
            pbF1Taste.BringToFront();

            lblOder.Parent = pbSignal;
            lblOder.Top = 36;

            // Starten der Animation
            tmrLok.Start();
        }

        /// <summary>
        /// Behandlung des Ereignisses frmHilfe_Paint
        /// </summary>
        /// <param name="sender">Der Auslösende</param>
        /// <param name="pea">Objekt mit Ereignisdaten</param>
        private void frmHilfe_Paint(object sender, PaintEventArgs pea)
        {
            Graphics grafik = pea.Graphics;
            // Rows 32, 97 and 162 are 5 px below the arrow labels at Top 27, 92 and 157, so each
            // locomotive sits on its arrow row.
            int[] Fahrbereich = new int[3] { 32, 97, 162 };
            
            /// Einstellung der Position der Lok
            Position = new Point(35, 0);

            Pen Schienen = new Pen(Color.Black, 2f);
            Pen Schienenschatten = new Pen(Color.LightGray, 2f);
            Brush Ausfuellung = new SolidBrush(Color.Gray);
            Brush Schwaerze = new SolidBrush(Color.Black);
            // The gradient points are in the locomotive's local coordinates and span y −1 to 15
            // around the body. The triangular blend puts Silver in the middle and Black at both
            // edges.
            LinearGradientBrush GrauFarbverlauf = new LinearGradientBrush(new Point(-7, -1),
                                                                          new Point(-7, 15),
                                                                          Color.Black, Color.Silver);
            GrauFarbverlauf.SetBlendTriangularShape(0.5f, 1.0f);

            /// Zeichnung der 3 Lokomotiven in Farbcodierung
            for (int x = 0; x < 3; x++)
            {
                Pen PenZ = new Pen(LokFarbe[x], 2f);
                Pen Pen3 = new Pen(LokFarbe[x], 3f);

                Position.Y = Fahrbereich[x];
                // TranslateTransform adds to the current transform, so the ResetTransform at the
                // end of each pass is needed. Without it, each locomotive would also be offset by
                // the ones before it.
                grafik.TranslateTransform(Position.X, Position.Y);

                /// Darstellung des Lokgrundkörpers mit oberer Schwellenbefestigung
                /// 

                Point[] lokplatte1 = new Point[] {new Point(-16, -1), new Point(0, -1),
                           new Point(0, 2*Schienenbreite + 9), new Point(-16, 2*Schienenbreite + 9)};
                // The body runs from x −16 to 0 and y −1 to 13 (2·Schienenbreite + 9). The second
                // path adds the cab from −22 to −16, which is 1 px taller.
                GraphicsPath Platte1 = new GraphicsPath(lokplatte1, new byte[]
                                            {(byte)PathPointType.Start, (byte)PathPointType.Line,
                                             (byte)PathPointType.Line, (byte)PathPointType.Line});

                Point[] lokplatte2 = new Point[] {new Point(-16, -1), new Point(-22, -1),
                           new Point(-22, 2*Schienenbreite + 10), new Point(-16, 2*Schienenbreite + 10)};
                GraphicsPath Platte2 = new GraphicsPath(lokplatte2, new byte[]
                                            {(byte)PathPointType.Start, (byte)PathPointType.Line,
                                             (byte)PathPointType.Line, (byte)PathPointType.Line});
                
                grafik.FillPath(GrauFarbverlauf, Platte1);
                grafik.FillPath(Ausfuellung, Platte2);
                grafik.DrawPath(Pen3, Platte1);
                grafik.DrawPath(PenZ, Platte2);

                /// Darstellung der Lokschwelle mit korrektem Überstand
                grafik.DrawLine(PenZ, new Point(-16, -1), new Point(-16, 2*Schienenbreite + 9));

                grafik.FillEllipse(Schwaerze, -Schienenbreite*4, 
                                                                    2*Schienenbreite, 2*Schienenbreite, 2*Schienenbreite);
                grafik.ResetTransform();
                PenZ.Dispose();
                Pen3.Dispose();
                Platte1.Dispose();
                Platte2.Dispose();
            }

            /// Gerade Streckenabschnitte zeichnen; Element [3] ist die Innenkurve
            foreach (Streckenabschnitt gleis in Modell.HilfeGleise)
            {
                /// die einzelnen Streckenabschnitte werden dargestellt
                if (gleis != Modell.HilfeGleise[3])
                {
                    // Sleepers are drawn every 5 px, and the bound Ende.X + 5 lets the last one
                    // land at or just past Ende.X. Each sleeper reaches 4 px beyond the rails at
                    // Start.Y − 4 and Ende.Y + 4.
                    for (int x = gleis.Start.X; x < gleis.Ende.X + 5; x += 5)
                    {
                        grafik.DrawLine(Schienen, x, gleis.Start.Y - 4 - 2 * Schienenbreite, 
                                                  x, gleis.Ende.Y + 4 + 2 * Schienenbreite);
                    }
                    grafik.DrawLine(Schienenschatten, gleis.Start.X, gleis.Start.Y - 2 * Schienenbreite, 
                                                      gleis.Ende.X, gleis.Start.Y - 2 * Schienenbreite);
                    grafik.DrawLine(Schienenschatten, gleis.Start.X, gleis.Ende.Y + 2 * Schienenbreite, 
                                                      gleis.Ende.X, gleis.Ende.Y + 2 * Schienenbreite);

                }
            }

            /// Verschiebung zum Kurvenmittelpunkt und Drehung um 180 Grad
            grafik.TranslateTransform(Modell.HilfeGleise[3].Start.X, Modell.HilfeGleise[3].Ende.Y);
            grafik.RotateTransform(180);

            /// Zeichnung der Kurvenschwellen im Winkelabstand
            for (int x = 0; x < 12; x++)
            {
                // The rotation comes before each draw, so the 12 steps of 7° place sleepers from
                // 187° to 264°. They run from radius 36 to 52, which is 4 px beyond the rails at
                // 40 and 48.
                grafik.RotateTransform(Winkelabstand);
                grafik.DrawLine(Schienen, 0, Kurvenradius_aussen + 2 * Schienenbreite,
                                              0, Kurvenradius_innen - 2 * Schienenbreite);
            }

            grafik.ResetTransform();

            /// Zeichnung der Kurve
            grafik.TranslateTransform(Modell.HilfeGleise[3].Start.X, Modell.HilfeGleise[3].Ende.Y);

            /// innere Kurve mit Radius
            grafik.DrawArc(Schienenschatten, -Kurvenradius_innen, -Kurvenradius_innen - 1,
                                                                                 2 * Kurvenradius_innen, 2 * Kurvenradius_innen,
                                                                                 -90, 92);
            /// Kurve Aussenseite Schienenweite + Radius
            grafik.DrawArc(Schienenschatten, -Kurvenradius_aussen,
                                                                     -Kurvenradius_aussen - 1,
                                                                      2 * Kurvenradius_aussen, 2 * Kurvenradius_aussen + 2,
                                                                                 -90, 92);
            grafik.ResetTransform();

            /// Shleifendarstellung Pen 2nd
            Pen Pen2 = new Pen(LokFarbe[2], 2f);

            /// Shleifendarstellung Pen 3rd
            Pen Pen33 = new Pen(LokFarbe[2], 3f);

            /// Darstellung der Lokomotive auf Y = Lok 1
            Position.Y = Modell.HilfeGleise[0].Start.Y - 6;

            /// Links nach rechts wandern lassen
            Position.X = PosX;
            grafik.TranslateTransform(Position.X, Position.Y);

            /// Lokgrundkörper initialisieren
                        
            Point[] Loko1 = new Point[] {new Point(-16, -1), new Point(0, -1), new Point(0, 2*Schienenbreite+9), new Point(-16, 2*Schienenbreite+9)};
            GraphicsPath Loka = new GraphicsPath(Loko1, new byte[]  {(byte)PathPointType.Start, (byte)PathPointType.Line,
                                             (byte)PathPointType.Line, (byte)PathPointType.Line});

            Point[] Loko2 = new Point[] {new Point(-16, -1), new Point(-22, -1), new Point(-22, 2*Schienenbreite + 10), new Point(-16, 2*Schienenbreite + 10)};
            GraphicsPath Lokb = new GraphicsPath(Loko2, new byte[] {(byte)PathPointType.Start, (byte)PathPointType.Line, (byte)PathPointType.Line, (byte)PathPointType.Line});


            grafik.FillPath(GrauFarbverlauf, Loka);
            grafik.FillPath(Ausfuellung, Lokb);
            grafik.DrawPath(Pen33, Loka);
            grafik.DrawPath(Pen2, Lokb);

            /// Darstellung der Lokschwelle mit korrektem Überstand
            grafik.DrawLine(Pen2, new Point(-16, -1), new Point(-16, 2*Schienenbreite + 9));

            grafik.FillEllipse(Schwaerze, -Schienenbreite*4, 2*Schienenbreite, 2*Schienenbreite, 2*Schienenbreite
                      );
            grafik.ResetTransform();

            Pen2.Dispose();
            Pen33.Dispose();
            Schienen.Dispose();
            Schienenschatten.Dispose();
            Schwaerze.Dispose();
            Ausfuellung.Dispose();
            GrauFarbverlauf.Dispose();
            Lokb.Dispose();
            Loka.Dispose();
        }

        /// <summary>
        /// Behandlung des Ereignisses Laufvorgang tmrTakt 
        /// </summary>
        /// <param name="sender">Der Auslösende</param>
        /// <param name="e">Objekt mit Ereignisdaten</param>
        private void tmrTakt_Tick(object sender, EventArgs e)
        {
            // Die Lok soll den Bildschirm von Links nach rechts durchlaufen. 
            if (PosX < 330 && vorwaerts)
            {
                PosX += 5; pbMaus0.Visible = true;
                // AnzahlMausClicks counts the turns at both ends of the run, so 2 means one full
                // round trip. On the next forward run the pointer moves back down by 2 px and
                // right by 7 px per tick until its Top is 57 again. Then the count resets and the
                // locomotive pauses while tmrSignal plays the points animation.
                if (AnzahlMausClicks == 2 && pbMaus0.Top < 57)
                {
                    pbMaus0.Top += 2;
                    pbMaus0.Left += 7;
                }
                else if (AnzahlMausClicks == 2)
                {
                    AnzahlMausClicks = 0;
                    tmrLok.Enabled = false;
                    tmrSignal.Enabled = true;
                }
                // Worked numbers for pbMaus0 over one cycle. The forward run with PosX 235 to 330
                // takes 20 ticks: Top goes from 57 to 17 and Left gains 140. The return run with
                // PosX 195 down to 60 takes 28 ticks: Left loses 280. The catch-up on the next
                // forward run takes 20 ticks: Top is back at 57 and Left gains 140. The net shift
                // is zero, so changing one step or threshold alone makes the pointer drift.
                if (PosX > 230)
                {
                    pbMaus0.Top -= 2;
                    pbMaus0.Left += 7;
                }
            } // Lok springt auf den Anfang zurück 
            else if (PosX >= 330)
            {
                // Reached when PosX is 330. The turn steps back 5 at once, and the pointer is
                // hidden for this tick.
                vorwaerts = false;
                pbMaus0.Visible = false;
                AnzahlMausClicks++;
                PosX -= 5;
            }
            else if (PosX <= 60)
            {
                // This test comes before the plain backward step, so the return run ends at 60 and
                // the next forward run starts from 65.
                vorwaerts = true;
                PosX += 5;
                pbMaus0.Visible = false;
                AnzahlMausClicks++;
            }
            else { PosX -= 5; pbMaus0.Visible = true;
                if (PosX < 200) { pbMaus0.Left -= 10; }
            }
            pbLokFahrt.Refresh();
        } 

        /// <summary>
        ///  Darstellung der Lokomotive mit Ereignis pbLokFahrt_Paint
        /// </summary>
        /// <param name="sender">Der Auslösende</param>
        /// <param name="PEA">Objekt mit Ereignisdaten</param>
        private void pbLokFahrt_Paint(object sender, PaintEventArgs pea)
        {
            Graphics Grafik = pea.Graphics;
            
            /// PenCreate Blau
            Pen Blau2Pen = new Pen(LokFarbe[2], 2f);
            
            /// PenCreate Blau
            Pen Blau3Pen = new Pen(LokFarbe[2], 3f);
            
            /// Füllfarbe Grau
            Brush Ausfuellung = new SolidBrush(Color.Gray);

            /// Füllfarbe Schwarz
            Brush Schwaerze = new SolidBrush(Color.Black);

            /// LinearGradientBrush
            LinearGradientBrush GrauFarbverlauf = new LinearGradientBrush(new Point(-7, -1), 
                                                                          new Point(-7, 15),
                                                                          Color.Black, Color.Silver);

            /// Mischung Extremwerte
            GrauFarbverlauf.SetBlendTriangularShape(0.5f, 1.0f);

            /// Darstellung fahrende Lokomotive
            Position.Y = Modell.HilfeGleise[0].Start.Y - 6;
            // Position is shared with the form's Paint handler, and both handlers set X and Y
            // before use, so nothing carries over. With Y at track start − 6, the body (y −1 to
            // 13) covers −7 to +7 around Start.Y. Position is in form coordinates, so the box's
            // own location is taken off.
            Position.X = PosX; Grafik.TranslateTransform(Position.X - pbLokFahrt.Left, Position.Y - pbLokFahrt.Top);

            /// Verwendung mit Styleangabe
            Point[] lokdaten1 = new Point[] {new Point(-16, -1),
                                             new Point(0, -1), new Point(0, 2*Schienenbreite + 9), 
                                             new Point(-16, 2*Schienenbreite + 9)};
            
            /// Erstellung Lokomotivverbindung
            GraphicsPath Lok1 = new GraphicsPath(lokdaten1, new byte[]
                                    {(byte)PathPointType.Start, (byte)PathPointType.Line,
                     (byte)PathPointType.Line, (byte)PathPointType.Line});

            Point[] lokplatte2 = new Point[] {new Point(-16, -1), new Point(-22, -1),
                           new Point(-22, 2*Schienenbreite + 10), new Point(-16, 2*Schienenbreite + 10)};
            GraphicsPath Platte2 = new GraphicsPath(lokplatte2, new byte[]
                                            {(byte)PathPointType.Start, (byte)PathPointType.Line,
                                             (byte)PathPointType.Line, (byte)PathPointType.Line});

            Grafik.FillPath(GrauFarbverlauf, Lok1);
            Grafik.FillPath(Ausfuellung, Platte2);
            Grafik.DrawPath(Blau3Pen, Lok1);
            Grafik.DrawPath(Blau2Pen, Platte2);

            /// Vorderschwelle - sie reicht leicht über das Lokomotivende hinaus
            Grafik.DrawLine(Blau2Pen, new Point(-16, -1), new Point(-16, 2*Schienenbreite + 9));

            Grafik.FillEllipse(Schwaerze, -Schienenbreite*4, 2*Schienenbreite, 2*Schienenbreite, 2*Schienenbreite);
            Grafik.ResetTransform();


            Blau2Pen.Dispose();
            Blau3Pen.Dispose();
            Ausfuellung.Dispose();
            Schwaerze.Dispose();
            GrauFarbverlauf.Dispose();
            Platte2.Dispose();
            Lok1.Dispose();
            
        }

        /// <summary>
        /// Behandlung des Ereignisses pbSignal_Paint
        /// </summary>
        /// <param name="sender">Der Auslösende</param>
        /// <param name="pea">Objekt mit Ereignisdaten</param>
        private void pbSignal_Paint(object sender, PaintEventArgs pea)
        {
            Graphics grafik = pea.Graphics;

            // 40 + 2·2 = 44, used as the arc radius, midway between the rail radii 40 and 48.
            int Schleifenradius = Kurvenradius_innen + 2 * Schienenbreite;

            Pen Pen2 = new Pen(LokFarbe[2], 2f);

            // Darstellung der Fahrstrecke
            grafik.DrawLine(Pen2, Modell.HilfeGleise[1].Start.X, 10, Modell.HilfeGleise[1].Ende.X, 10);

            // tmrSignal_Tick toggles Signal1.Abbiegen before calling pbSignal.Refresh, so the
            // curve is drawn while the flag is set and the straight line otherwise.
            if (Signal1.Abbiegen)
            {
                grafik.TranslateTransform((Modell.HilfeGleise[3].Start.X - 12), 54);
                grafik.DrawArc(Pen2, -Schleifenradius, -Schleifenradius - 1,
                                                  2 * Schleifenradius, 2 * Schleifenradius,
                                                 -90, 92);
                grafik.ResetTransform();
            }
            else
            {
                grafik.DrawLine(Pen2, Modell.HilfeGleise[2].Start.X, 10, Modell.HilfeGleise[2].Ende.X - 10, 10);
            }

            Pen2.Dispose();


        }

        /// <summary>
        /// Behandlung des Ereignisses Darstellung der Mausanimation mit Taskkurs tmrSignal
        /// </summary>
        /// <param name="sender">Der Auslösende</param>
        /// <param name="e">Objekt mit Ereignisdaten</param>
        private void tmrSignal_Tick(object sender, EventArgs e)
        {
            // Each tick moves pbHand1 and pbHand2 together by HandUp / 2 pixels, which is 1 px for
            // HandUp = 2. This is integer division, so a HandUp of 3 would also give 1. pbHand1
            // goes from 110 down to 64 in 46 ticks and back up to 111 in 47.
            if (HandMove)
            {
                pbHand1.Top -= HandUp / 2;
                pbHand2.Top -= HandUp / 2;
                pbHand2.Visible = true;
            }
            
            // This fires only once per pass. After HandUp flips, the next tick moves Top to 65,
            // which fails the test.
            if (pbHand1.Top < 65)
            {
                // The hand and then the mouse each toggle both Abbiegen flags once. After a full
                // tmrSignal cycle the lever and the signal are back in the state they started in.
                Hebel1.Abbiegen = !Hebel1.Abbiegen;
                Signal1.Abbiegen = !Signal1.Abbiegen;
                // pbHand2 is hidden for this one tick only; while HandMove is true, the next tick
                // shows it again. The Refresh redraws the route for the new Abbiegen state.
                HandUp = -HandUp; pbHand2.Visible = false; pbSignal.Refresh();
            }
            else if (pbHand1.Top > 110)
            {
                // Snapping to 110 and 65 puts the pair back on the start positions set in Load.
                // HandUp returns to 2 for the next cycle.
                pbHand1.Top = 110;
                pbHand2.Top = 65;
                HandUp = -HandUp;
                HandMove = false;
                MausMove = true;
            }
            if (MausMove)
            {
                pbMaus1.Top -= MausUp / 2;
                pbMaus2.Top -= MausUp / 2;
                pbMaus2.Visible = true;
            }
            if (pbMaus1.Top < 65)
            {
                Hebel1.Abbiegen = !Hebel1.Abbiegen;
                Signal1.Abbiegen = !Signal1.Abbiegen;
                MausUp = -MausUp; pbMaus2.Visible = false; pbSignal.Refresh();
            }
            else if (pbMaus1.Top > 110)
            {
                pbMaus1.Top = 110;
                pbMaus2.Top = 65;
                MausUp = -MausUp;
                MausMove = false;
                HandMove = true;
                // One timer is switched off as the other is switched on, so the locomotive run and
                // the points animation take turns.
                tmrSignal.Enabled = false;
                tmrLok.Enabled = true;
            }
        }

    }
}
