using GlobaleDefinitionen;
using ElvoNex.Basis;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Klasse für den Datenbankzugriff auf den Sammeldruck für die HomeControl
    /// </summary>
    public class SammeldruckMapper : DatenMapper<Sammeldruck>, ISammeldruckMapper
    {
        #region Methoden

        #region nicht implementierte Funktionen aus 'DatenMapper'

        /// <summary>
        /// Definiert alle SqlStatements für die Allgemeinen Funktionen Insert, Update,
        /// Delete und Select für Einzeldaten und Collections. Wird im Konstruktor aufgerufen.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
        }

        #endregion

        #endregion // Methoden
    }
}
