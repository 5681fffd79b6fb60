using System.Drawing;

namespace Railway
{
    /// <summary>
    /// One puff of smoke above a train. Phase runs 0 to 4; 0 means no puff is drawn.
    /// </summary>
    internal class Rauch
    {
        public int frequenz;
        public int Phase;
        public Point Position;
        public Color farbe = Color.WhiteSmoke;
        public int groesse = 10;

        public Rauch(int frequenz)
        {
            this.frequenz = frequenz;
        }
    }
}
