/*
 * A locomotive subtype that records which of three stations it has reached and recounts them
 * whenever the whole flag array is replaced.
 */
using System.Drawing;

namespace Railway
{
    class RoyalLok : Lok
    {
        public int erreichteStations;
        private bool[] InStation;
        public int ZeitImBahnhof;

        public RoyalLok(int startgleis) : base(startgleis, 7, Color.Sienna)
        {
            erreichteStations = 0;
            ZeitImBahnhof = 0;
            InStation = new bool[3];
            InStation[0] = InStation[1] = InStation[2] = false;
        }

        public bool[] inStation     // setter -> Anzahl ankommender Bahnhöfe
        {
            get { return InStation; }
            // The count is recomputed only on assignment; changing elements of the returned array
            // leaves erreichteStations unchanged. Example: assigning {true, false, true} gives 2.
            set 
            {
                InStation           = value;
                erreichteStations   = 0;
                for (int i = 0; i<3; i++ ) { if (InStation[i]) {erreichteStations++;}}
            }
        }
    }
}
