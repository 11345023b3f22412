/*
 * Moves a file to its target path, replacing a file that already exists there.
 */
using System.IO;

namespace ElvoNex.Tools.Dateioperationen
{
    public class DateiBasisOperationen : IDateiBasisOperationen
    {
        public void Verschiebe(string quelle, string ziel)
        {
            File.Move(quelle, ziel, true);
        }
    }
}
