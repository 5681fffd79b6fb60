/*
 * Holds the game's texts in two languages and decides which one to use: every table is indexed
 * first by the static indexSprache, with row 0 German and row 1 English. The constructor sets that
 * index through SpracheNachLCID, which takes the stored setting or, when it is negative, derives
 * the language from the current culture and checks for a matching installed speech voice. CultInfo
 * fixes number formatting separately from the chosen text language.
 */
using System.Globalization;
using System.IO;
using System.Speech.Synthesis;

namespace Railway
{
    class Sprache
    {
        /// <summary>
        /// Matches the number of rows in each text table; a language index of 2 or more would fall
        /// outside them.
        /// </summary>
        public const int AnzahlSprachen = 2;
        public CultureInfo CultInfo;

        /// <summary>
        /// Static, so the value set by any Sprache instance is the one every static table is read
        /// with.
        /// </summary>
        public static int indexSprache;
        /// <summary>
        /// Set only on the detection path of SpracheNachLCID; with a stored language setting it
        /// keeps its previous value, false on a new instance.
        /// </summary>
        public bool SpeakerVorhanden;

        /// <summary>
        /// Rows are languages and columns five sound resources; each cell holds one stream object
        /// captured at type initialisation, so reading it moves the position that every later
        /// reader sees.
        /// </summary>
        public static readonly UnmanagedMemoryStream[,] umsZug = new UnmanagedMemoryStream[2, 5] {
           {Properties.Resources.dga, Properties.Resources.dgb, Properties.Resources.dgc, Properties.Resources.dgd, Properties.Resources.dge},
           {Properties.Resources.eha, Properties.Resources.ehb, Properties.Resources.ehc, Properties.Resources.ehd, Properties.Resources.ehe}
        };
        /// <summary>
        /// Same layout as umsZug, with the same resource in each cell.
        /// </summary>
        public static readonly UnmanagedMemoryStream[,] umsSonderZug = new UnmanagedMemoryStream[2, 5] {
           {Properties.Resources.dga, Properties.Resources.dgb, Properties.Resources.dgc, Properties.Resources.dgd, Properties.Resources.dge},
           {Properties.Resources.eha, Properties.Resources.ehb, Properties.Resources.ehc, Properties.Resources.ehd, Properties.Resources.ehe}
        };

        /// <summary>
        /// The second index selects a control caption in a fixed order; column 9, the game title,
        /// is identical in both rows.
        /// </summary>
        public static readonly string[,] tControl = {
		    {"Score", "Highscore", "Highscore Tabelle", "Start", "Pause", "Weiter", "Ende", "Optionen", "Hilfe", "Anhalter Weichensteller"},
		    {"Score", "Highscore", "Highscores", "Start", "Pause", "Continue", "End",   "Options",  "Help",  "Anhalter Weichensteller" }
        };

        /// <summary>
        /// One-dimensional tables take indexSprache directly, e.g. tStart[1] is the English prompt.
        /// </summary>
        public static readonly string[]  tStart            = {"Spiel beginnt mit Klick auf <Start>.",
                                                              "To begin, click on <Start>."};
        public static readonly string[]  tWillkommen       = {"Willkommen im Stellwerk", "Welcome to the Railway Control Center"};
        /// <summary>
        /// Trailing spaces in texts like this one and tNeuerZug keep a directly appended word
        /// separated.
        /// </summary>
        public static readonly string[]  tAbschied         = {"Auf Wiedersehen ", "Good bye "};
        public static readonly string[]  tRoyalZug         = {"Sonderzug von ", "Royal Train from "};
        public static readonly string[]  tNeuerZug         = {"Zug von ", "Train from "};
        public static readonly string[]  tSpielendeKollision = {"Kollision! Das Spiel ist vorbei. ", "Game over due to collision."};
        public static readonly string[]  tSpielendeRTdrehen = {"Richtungswechsel beim Sonderzug! Das Spiel ist vorbei. ", "Royal Train: change of direction. Game over."};
        public static readonly string[]  tSpielendeRTstoppt = {"Der Sonderzug stoppt! Das Spiel ist vorbei. ", "Royal Trian stops. Game over."};
        public static readonly string[]  tWeiter           = {"Fortsetzen mit Klick auf <Weiter>. ",
                                                              "To resume, click on <Continue>."};
        public static readonly string[]  tRegistrieren     = {"Jetzt registrieren ?","Register now ?"};
        public static readonly string[]  tRegistration     = {"Jetzt registrieren","Register now"};
        public static readonly string[]  tDemoStarten      = {"Demo starten","Start Demo"};
        public static readonly string[]  tVersion          = {"Demoversion","Demo Version"};
        public static readonly string[]   tVollversion      = {"(Nur in der Vollversion)","(available in full version, only)"};
        public static readonly string[]  tDemo             = {"Anhalter Weichensteller\r\n\r\nDemoversion", "Anhalter Weichensteller\r\n\r\nDemo Version"};
        public static readonly string[]  tWidmung          = {"Anhalter Weichensteller\r\nlizensiert für\r\n", "Anhalter Weichensteller\r\nlicensed for\r\n"};
        public static readonly string[]  tDemoEnde         = { "Ende der Demoversion", "End of Demo" };
        public static readonly string[]  tHighscores       = {"Highscores wirklich löschen?", "Do you really want to clear all Highscores ?"};
        public static readonly string[]  tHSloeschen       = {"Highscore Tabelle löschen","Clear Highscores"};
        public static readonly string[]  tHSTabelle        = {"Highscore Tabelle","Highscores"};
        public static readonly string[]  tHSTopTen         = {"Top 10 Scores","Top 10 Scores"};
        public static readonly string[]  tOptionen         = {"Optionen","Options"};

        public static readonly string[]  tSpeichern        = {"Speichern","Save"};
        public static readonly string[]  tEinmalSpeichern  = {"Einmalig ändern","Set (Session only)"};
        public static readonly string[]  tSchliessen       = {"Schliessen","Close"};
        public static readonly string[]  tAbbruch          = {"Abbruch","Cancel"};
        public static readonly string[]  tSprache          = {"Sprache","Language"};
        public static readonly string[]  tFarbe            = {"Farben","Colours"};
        public static readonly string[]  tBahnhof          = {"Bahnhöfe","Stations"};
        public static readonly string[]  tStandard         = {"Standard","Standard"};
        public static readonly string[]  tGalerie          = {"Galerie","Gallery"};
        public static readonly string[]  tGalerieWechseln  = {"Galerie wechseln","Change Gallery"};
        public static readonly string[]  tZuerstGalerieSuchen = {"zuerst Galerie suchen","First locate Gallery"};
        public static readonly string[]  tGalerieAuswahl   = {"Bitte wähle den Galerie Ordner aus.","Please select Gallery Folder."};
        /// <summary>
        /// The first index is the display language and the second the offered choice, so
        /// tSprachauswahl[0,1] yields the German word for English.
        /// </summary>
        public static readonly string[,] tSprachauswahl    = {
			    {"Deutsch","Englisch"},
			    {"German","English"}
		    };
        public static readonly string[]  tHilfe            = {"Hilfe","Help"};
        public static readonly string[]  tErfolgreich      = {"Registrierung war erfolgreich.","Registration completed."};
        public static readonly string[]  tEingabefehler    = {"Fehlerhafte Eingabe, bitte korrigieren.","Faulty Entry, please correct."};
        public static readonly string[]  tFormatfehler     = {"Formatfehler! Korrekt: 18 Ziffern>Text<", "Format error! Correct: 18 digits>text<"};
        public static readonly string[]  tneueAnforderung  = {"Anmeldung zu spät, neuen Code anfordern.","Registration too late, please request new code."};
        public static readonly string[]  tFehler           = {"Fehler","Incorrect entry"};
        public static readonly string[]  tkeinKomma		   = {"Komma fehlt, bitte Eingabe korrigieren.","Comma is missing, please correct the input."};
        public static readonly string[]  tvieleKommas	   = {"Zu viele Kommas, bitte Eingabe korrigieren.","Too many commas, please correct the input."};
        public static readonly string[]  tEingabe          = {"Bitte hier den Registrierungscode eingeben", "Please insert registration code"};
        public static readonly string[]  tAnmeldung        = {"Anmeldung","Registration"};
        public static readonly string[]  tGratulation      = {"Gratulation !", "Congratulations !"};
        /// <summary>
        /// Starts with a space so that a number placed in front of it stays separated.
        /// </summary>
        public static readonly string[]  tZiel              = {" Züge haben sicher ihre Ziele erreicht."," trains arrived safely at their rail destinations."};
        public static readonly string[]  tHSEintrag        = {" Highscore Eintrag"," Highscore Entry"};
        public static readonly string[]  tEingabeName      = {"Bitte gib deinen Namen (max. 20 Zeichen) ein.","Please insert your name (max. 20 characters)."};

        public static readonly string[]   tGruss = {"Die Stadt feiert den Präsidenten.", "The town cheers the Royals." };
        public static readonly string[]   tNochEinmal = {"Oh, waren wir hier nicht schon?", "Oops, haven't we been here before?" };
        /// <summary>
        /// Multi-line dialog text; the embedded CR LF pairs break the lines where they stand
        /// instead of relying on word wrap.
        /// </summary>
        public static readonly string[]   tSonderzug = {
            "Deine gute Arbeit ist an höchster Stelle aufgefallen. Zur \r\n"
           + "Belohnung fährt nun ein Sonderzug mit dem Präsidenten\r\n"
           + "ein, der alle drei Bahnhöfe besuchen soll. \r\n\r\n"
           + "Aber Vorsicht, der Sonderzug hat immer Vorfahrt, also stopp \r\n"
           + "ihn nicht auf freier Strecke und stelle sicher, dass kein "
           + "Getränk verschüttet wird, weil der Zug plötzlich die Fahrt-\r\n"
           + "richtung wechselt. Die Gäste mögen so etwas garnicht und\r\n"
           + "es könnte deine Karriere vorzeitig beenden.\r\n\r\n"
           + "Angrenzende Stationen werden alle Züge so lange zurück-\r\n"
           + "halten, bis der Besuch vorbei ist.\r\n\r\n"
           + "Viel Glück !",
            "Your good work has been noticed at the top level. As a\r\n"
           + "reward the Royal Family will visit their subjects in your \r\n"
           + "area. They want to see them at all three stations. \r\n\r\n"
           + "But be aware, the Royal train always has the right of way, \r\n"
           + "so do not stop them on route and do not spill their tea \r\n"
           + "by a sudden change of direction. One will not be amused \r\n"
           + "by such things and it could prematurely end your career. \r\n\r\n"
           + "Neighbouring stations will delay any trains to your area \r\n"
           + "for the duration of the visit.\r\n\r\n"
           + "Good luck !"
         };

        /// <summary>
        /// Created with each instance; SprecherVorhanden queries it for the installed voices.
        /// </summary>
        public SpeechSynthesizer speaker = new SpeechSynthesizer();           // Sprachausgabe des Betriebssystems

        public Sprache()                                                      // Konstruktor
        {
            // The value set here is overwritten by SpracheNachLCID, which resets CultInfo on every
            // call.
            CultInfo         = new CultureInfo(2057);                         // britische Kultur für Zahlendarstellung
            indexSprache     = SpracheNachLCID();
        }

        public int SpracheNachLCID()
        /*------------- Spracheinstellung: braucht die LCID-Zahl zur Identifizierung -------*/
        /*LCID    Sprachname
               1031   Deutsch (Deutschland)
               2055   Deutsch (Schweiz)
               3079   Deutsch (Österreich)
            */
        {
            // A stored value of 0 or 1 is returned unchanged and leaves CultInfo British; only a
            // negative value triggers detection from the operating system culture.
            indexSprache = Properties.Settings.Default.Sprache;
            CultInfo = new CultureInfo(2057);                   // britische Kultur für Zahlendarstellung
            if (indexSprache < 0)
            {
                // Example: on a Swiss German system lcid is 2055, which gives index 0, German
                // number formatting and a voice check for German (Germany).
                int lcid = CultureInfo.CurrentCulture.LCID;     // lcid identifiziert das Windows 'Display-Language', DateTime...
                switch (lcid)
                {
                    case 1031:
                    case 2055:
                    case 3079:
                            indexSprache = 0;
                            // The voice check uses 1031 for all three German variants, so only a
                            // voice whose culture is exactly German (Germany) counts.
                            SpeakerVorhanden = SprecherVorhanden(1031);
                            CultInfo = new CultureInfo (1031);
                            break;
                    // Every other culture falls back to English, and no voice check is made, so
                    // speech stays marked as unavailable.
                    default:
                            indexSprache = 1;
                            SpeakerVorhanden = false;
                            break;
                }
            }
            // The constructor also assigns the returned value to indexSprache, which this method
            // has already set.
            return indexSprache;
        }

        /// <summary>
        /// Returns true as soon as one installed voice has exactly the given LCID; with no voices
        /// installed the loop never runs and false is returned.
        /// </summary>
        private bool SprecherVorhanden (int lcid)
        {
            bool   Ergebnis   = false;
            foreach (InstalledVoice voice in speaker.GetInstalledVoices())
            {
                if (voice.VoiceInfo.Culture.LCID == lcid)
                {
                    Ergebnis  = true;
                    break;
                }
            }
            return Ergebnis;
        }
    }
}
