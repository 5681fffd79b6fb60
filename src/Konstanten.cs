using System;

namespace Railway
{
    internal static class Konstanten
    {
        /// <summary>
        /// Reference days of the registration codes; the code's first digit picks one.
        /// </summary>
        public static readonly DateTime Day0 = new DateTime(2017, 1, 1);
        public static readonly DateTime Day1 = new DateTime(2017, 5, 1);
        public static readonly DateTime Day2 = new DateTime(2017, 9, 1);

        /// <summary>
        /// Names of the entries A to E (start tracks 0 to 4), per language.
        /// </summary>
        public static readonly string[,] Einfahrt = {
            {"Gleis A", "Gleis B", "Gleis C", "Gleis D", "Gleis E"},
            {"track A", "track B", "track C", "track D", "track E"}
        };

        /// <summary>
        /// Towns of the built-in stations: left, right bottom, right top.
        /// </summary>
        public static readonly string[] StandardStations = { "Dessau", "Leipzig", "Halle" };
    }
}
