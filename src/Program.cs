/*
 * Starts the application behind a splash window, lets the user register from that splash in demo
 * mode, then runs the main Weichensteller form. The splash lives in a static field so the event
 * handlers can reach it. The main form's Shown event hides it. FormClosed reuses it as a farewell
 * window, then closes LokMotion.protokoll if it is set.
 */
using System;
using System.Windows.Forms;

namespace Railway
{
    static class Program
    {
        private static Splash splashscreen;
        
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool mitTrucks = false;
            Sprache sprachen = new Sprache();
            splashscreen = new Splash();
            splashscreen.lblVersion.Text = "Version 1.7.2";
            splashscreen.lblCopyright.Text = "©2017 BelroTix Consulting Ltd";
            splashscreen.Text = Sprache.tWillkommen[Sprache.indexSprache];
            splashscreen.btnRegistrieren.Text = Sprache.tRegistration[Sprache.indexSprache];
            splashscreen.btnCancel.Text = Sprache.tDemoStarten[Sprache.indexSprache];
            // A registered user gets a modeless splash that stays up through the pause below until
            // main_Shown hides it. In demo mode the splash is modal, and registration runs only if
            // it closes with OK.
            chooseSplash(Sprache.indexSprache);
            splashscreen.Refresh();
            System.Threading.Thread.Sleep(3000);
            // A first command-line argument of exactly "t" passes true to Weichensteller.
            if (args.Length > 0 && args[0] == "t")
            {
                mitTrucks = true; // Debug-Schmuck: test-Trucks
            }
            Weichensteller main = new Weichensteller(mitTrucks);
            main.Shown += new System.EventHandler(main_Shown);
            main.FormClosed += new System.Windows.Forms.FormClosedEventHandler(main_FormClosed);
            Application.Run(main);
        }

        static void main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The sender is the closing main form. Hiding it first leaves only the farewell on
            // screen.
            Form f = sender as Form ;
            f.Hide() ;
            splashscreen.Text = Sprache.tAbschied[Sprache.indexSprache] + Properties.Settings.Default.User ;
            splashscreen.txtWidmung.Visible = false;
            splashscreen.lblVersion.Visible = false;
            splashscreen.lblCopyright.Visible = false;
            splashscreen.btnCancel.Enabled = false;
            splashscreen.btnRegistrieren.Visible = false;
            splashscreen.btnCancel.Visible = false;
            // Cuts the window down to panel1 alone. The registered startup splash keeps 20 more
            // pixels.
            splashscreen.Height = splashscreen.panel1.Height;
            splashscreen.Show();
            splashscreen.Refresh(); // wichtig; sonst überdeckt der Nachfolger den Abschied!
            // Blocks the UI thread for five seconds so the farewell stays visible before the log
            // is closed and Application.Run returns.
            System.Threading.Thread.Sleep(5000);
            if (LokMotion.protokoll != null) {
                LokMotion.protokoll.Close();
            }
        }

        static void main_Shown(object sender, System.EventArgs e)
        {
            splashscreen.Hide();
        }

        static void chooseSplash(int Sprachindex)
        {
            if (!Properties.Settings.Default.Demo)
            {
                splashscreen.txtWidmung.Text = Sprache.tWidmung[Sprachindex] + Properties.Settings.Default.User;
                splashscreen.Height = splashscreen.panel1.Height + 20;
                splashscreen.Show();
            }
            else
            {
                splashscreen.txtWidmung.Text = Sprache.tDemo[Sprachindex];
                if (splashscreen.ShowDialog() == DialogResult.OK)
                {
                    Anmeldung.registrieren();
                }
            } 
        }
    }
}
