namespace Railway
{
	/// <summary>
	///	 Abbruchbedingung des Brettspiels
	/// </summary>
	internal enum Spielabbruch
	{
		/// <summary>
		/// Sentinel for "no end condition yet"; it is the only negative member, so it can never be
		/// confused with a real game-ending value from zero upward.
		/// </summary>
		keinAbbruch = -1,			 // nur temporär, gibt es nicht dauerhaft
		Kollision = 0,				// Zügekollision endet Spiel
		RoyalRueckwaerts =1,		// königlicher Zug geht rückwärts, endet Spiel
		/// <summary>
		/// Unlike reversing, stopping only ends the game once the royal train has built up a run.
		/// </summary>
		RoyalStoppt = 2,			// königlicher Zug stoppt, endet Spiel, muss sich bei späterem Start aber noch aufgebaut haben
	}



	/// <summary>
	///	 Winkel des Bogens im hörizontalen Brettspiel
	/// </summary>
	internal enum Bogen
	{
		/// <summary>
		/// Zero means straight track with no curve corner.
		/// </summary>
		ohne = 0,
		ObenLinks=1,
		ObenRechts=2,
		UntenLinks=3,
		UntenRechts=4
	};

	/// <summary>
	///	 Richtung des Fahrtrichtungspfeils, die mit der Maus gesetzt werden kann
	/// </summary>
	internal enum Fahrtrichtung
	{
		rechts=0,
		oben=1,
		links=2,
		unten=3,
		/// <summary>
		/// Members from four upward are the diagonal arrows; zero to three are the axis directions.
		/// </summary>
		ObenLinks=4,
		ObenRechts=5,
		UntenLinks=6,
		UntenRechts=7
	};

	/// <summary>
	///	 Orientierung des Gleiselements
	/// </summary>
	internal enum GleisRichtung
	{
		Kurve,
		Horizontal,
		Vertikal
	};

	/// <summary>
	///	 Art des Übergangs zwischen Gleisabschnitten
	/// </summary>
	internal enum Uebergang
	{
		GeradeInGerade = 0,		// Gerade
		GeradeInKreis = 1,		// Gerade --> Schräg
		KreisInGerade = 2,		// Schräg --> Gerade
		KreisEindrehend = 3,	// negativ gedrehter Zug (Gleis einwärts: im Uhrzeiger, im Kurvenbogen links)
		KreisWegdrehend = 4		// positiv (auswärtsfahrend) gedrehter Bogen
	}


	internal enum Sprachen
	{
		Deutsch = 0,
		Englisch = 1
	}
}
