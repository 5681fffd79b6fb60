/*
 * Opens protokoll.txt for appending, in a Weichensteller folder under the user's temp path that is
 * created as needed.
 */
using System.IO;

namespace Railway
{
    class Protokoll
    {
        public StreamWriter protokoll;
        private DirectoryInfo diProtokoll;
        private DirectoryInfo diWeichensteller;

        public Protokoll()
        {
            diProtokoll = new DirectoryInfo(Path.GetTempPath());
            diWeichensteller = diProtokoll.CreateSubdirectory("Weichensteller");
            try
            {
                // If opening fails the exception is dropped and protokoll stays null.
                protokoll = File.AppendText(Path.Combine(diWeichensteller.FullName, "protokoll.txt"));
            }
            catch
            {

            }
        }
    }

}
