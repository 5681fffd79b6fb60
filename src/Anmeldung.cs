/*
 * Checks a typed registration code in three stages: layout, a checksum derived from the name, and
 * the code's age against a reference date. It also runs the dialog that asks for the code and
 * saves the result. pruefeCode runs the stages in order and stops at the first failure. Each
 * failing stage leaves a localized message in the shared static Fehlermeldung, which registrieren
 * reads back. A passing name check also fills username, which registrieren then stores in the
 * settings.
 */
using System;
using System.Windows.Forms;

namespace Railway
{
    static class Anmeldung
    {
        /// <summary>
        /// Read once when the class is initialized, so a later change to Sprache.indexSprache does
        /// not change the message language here.
        /// </summary>
        private static int aktuelleSprache = Sprache.indexSprache ;
        public static string Fehlermeldung;
        public static string username;

        /// <summary>prüft den generierten Code auf a) Format, b) richtige Namenscodierung und c) Gültigkeitsdauer
        /// liefert true, falls alles stimmt
        /// </summary>
        /// <param name="code"> Der aus dem String der Tastatureingabe zu erwartende Code </param>
        /// <returns>true, falls der Code gültig ist</returns>
        public static bool pruefeCode(string code)
        {
            // The layout check must run first, because the later stages read fixed positions and
            // expect ',', '>' and '<' to exist.
            bool result = pruefeFormat(code);
            if (!result)
            {
                Fehlermeldung = Sprache.tFormatfehler[aktuelleSprache];
            }
            else
            {
                result = pruefeCodierungName(code);
            }
            if (result)
            {
                result = pruefeDatum(code);
            }
            return result;
        }

        private static bool pruefeFormat(string code)
        {
            if (code.Length < 23 || !code.Contains(",") || !code.Contains("<") || !code.Contains(">")) return false;
            // Expected layout is 18 digits at positions 0–17, '>' at 18, then "Nachname,Vorname"
            // and a closing '<'.
            if (code[18] != '>' || code[code.Length - 1] != '<') return false;
            for (int i = 0; i < 18; i++)
            {
                if (code[i] < '0' || code[i] > '9') return false;
            }
            return true;
        }

        private static bool pruefeCodierungName(string code)
        {
            // Drops the trailing '<' and everything up to the first '>', which is position 18
            // after the layout check. Only the name part is left.
            string check = code.Substring(0, code.Length - 1);
            check = check.Substring(check.IndexOf(">") + 1);
            // Ensures exactly one space follows the comma, so Vorname always starts two characters
            // after it. For example, "Muster,Anna" becomes "Muster, Anna".
            if (check.Substring(check.IndexOf(",") + 1, 1) != " ")
            {
                check = check.Insert(check.IndexOf(",") + 1, " "); // Format: "Nachname, Vorname"
            }
            string Nachname = check.Substring(0, check.IndexOf(","));
            string Vorname = check.Substring(check.IndexOf(",") + 2);
            username = Vorname + " " + Nachname;
            int wertVorname = AsciiWert(Vorname);
            int wertNachname = AsciiWert(Nachname);
            // Digits 1–4 are the key and must not be 0000. Digits 5–8 must equal the key minus the
            // surname's character sum, and digits 14–17 the key minus the first name's sum. A
            // negative result is raised in steps of 3000. Example: with key 1000, a surname sum of
            // 600 gives "0400", and a first-name sum of 1450 gives -450+3000, so "2550".
            short dezCode = System.Convert.ToInt16(code.Substring(1, 4));
            int diffVorname = dezCode - wertVorname;
            while (diffVorname < 0) diffVorname += 3000; // überzählige 'Umdrehungen' abwickeln
            int diffNachname = dezCode - wertNachname;
            while (diffNachname < 0) diffNachname += 3000;
            if (code[1] == '0' && code[2] == '0' && code[3] == '0' && code[4] == '0' ||
                    (diffNachname.ToString("0000") != code.Substring(5, 4) || diffVorname.ToString("0000") != code.Substring(14, 4)))
            // wenn code falsch
            {
                Fehlermeldung = Sprache.tEingabefehler[aktuelleSprache];
                return false;
            }
            return true;
        }

        /// <summary>
        /// die erste Ziffer des Codes wählt den Stichtag (Day0, Day1 oder Day2),
        /// die Stellen 9 bis 13 geben die Gültigkeit in Tagen ab diesem Stichtag an
        /// </summary>
        /// <param name="code"></param>
        /// <returns> false, wenn die Gültigkeit abgelaufen ist</returns>
        private static bool pruefeDatum(string code)
        {
            DateTime[] Tag = new DateTime[3]; // Stichtage
            Tag[0] = Konstanten.Day0;
            Tag[1] = Konstanten.Day1;
            Tag[2] = Konstanten.Day2;

            // Digit 0 picks the reference date modulo 3, so 4 selects Day1. Digits 9–13 give the
            // allowed number of days.
            short datum = System.Convert.ToInt16(code.Substring(0, 1));
            short Gültigkeit = System.Convert.ToInt16(code.Substring(9, 5));
            TimeSpan diff = new TimeSpan(DateTime.Today.Ticks - Tag[datum % 3].Ticks);
            // Only whole elapsed days count. With 30 allowed days, exactly 30 days still passes
            // and 31 fails.
            if (diff.Days > Gültigkeit)
            {
                Fehlermeldung = Sprache.tneueAnforderung[aktuelleSprache];
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sums the character codes, for example "Ab" gives 65+98 = 163.
        /// </summary>
        private static int AsciiWert(string s)
        {
            int zaehler = 0;
            for (int i = 0; i < s.Length; i++)
            {
                zaehler = zaehler + s[i];
            }
            return zaehler;
        }

        /// <summary>
        /// Shows the input dialog again and again until a code is accepted and saved, or the dialog
        /// is cancelled.
        /// </summary>
        public static void registrieren()
        {
            bool ok = false;
            bool noregister = false;
            frmInputBox inputBox = new frmInputBox();
            inputBox.lblFehlermeldung.Visible = true;
            while (!ok && !noregister)
            {
                inputBox.Text = Sprache.tAnmeldung[aktuelleSprache];
                inputBox.lblEingabe.Text = Sprache.tEingabe[aktuelleSprache];
                if (inputBox.ShowDialog() == DialogResult.OK)
                {
                    // Once the stored message begins with 'A', pressing OK re-shows the dialog
                    // without checking anything.
                    if (Anmeldung.Fehlermeldung == null || Anmeldung.Fehlermeldung[0] != 'A')
                    {
                        if (!Anmeldung.pruefeCode(inputBox.txtName.Text))
                        {
                            inputBox.lblFehlermeldung.Text = Anmeldung.Fehlermeldung;
                        }
                        else
                        {
                            // Fehlermeldung may still hold a message from an earlier failed
                            // attempt. A leading 'A' then disables OK instead of registering.
                            if (Anmeldung.Fehlermeldung != null && Anmeldung.Fehlermeldung[0] == 'A')// Anforderung eingeben
                            {
                                inputBox.btnOK.Enabled = false;
                            }
                            else // gültiger Code
                            {
                                MessageBox.Show(Sprache.tErfolgreich[aktuelleSprache], Sprache.tAnmeldung[aktuelleSprache]);
                                // Clearing Demo and saving User makes the next start take the
                                // registered branch of Program.chooseSplash.
                                Properties.Settings.Default.Demo = false;
                                Properties.Settings.Default.User = username;
                                Properties.Settings.Default.Save();
                                ok = true;
                            }
                        }
                    }
                }
                else
                {
                    noregister = true;
                }
            }
        }
    }
}
