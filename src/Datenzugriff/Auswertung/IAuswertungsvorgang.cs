/*
 * Defines one evaluation step that yields SQL text pieces: create and select statements, column
 * lists, filter, having clause and column prefix. It also covers period handling and the
 * adjustment of filters, columns and grouping levels. ErmittleSqlStatement assembles a full
 * statement from parts handed in by the caller.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAuswertungsvorgang
    {
        #region Methoden

        string ErmittleCreateStatement();

        string ErmittleSelectFuerInsert();

        string ErmittleSelectFuerHolenDerDaten();

        string ErmittleErgebnisspaltenliste();

        string ErmittleFilter();

        string ErmittleSpaltenpraefix();

        string ErmittleHavingKlausel();

        /// <summary>
        /// Periods are added one at a time; LiesZeitraeume returns the collected periods as a list.
        /// </summary>
        void FuegeZeitraumHinzu(IZeitraum zeitraum);

        void SetzeZeitraumFilter();

        string LiesZeitraumStatement();

        /// <summary>
        /// Returns the named values as a string-to-object dictionary, the same form that
        /// IAuswertungsMapper.ErmittleAuswertungsdaten accepts.
        /// </summary>
        Dictionary<string, object> LiesZeitraumParameter();
        
        bool WerdenSpaltenBeruecksichtigt();

        IList<Filterkriterium> PasseFilterkriterienAn(IList<Filterkriterium> filter);
        IList<Ergebnisspalte> Spaltenliste { get; }
        void PasseSpaltenlisteAn(string zuErsetzen, string neuerWert);
        bool SpaltenImCreateBeruecksichtigen { get; set; }
        bool SpaltenBeruecksichtigen { get; }
        bool VorzeichenUmdrehen { get; }
        bool HavingBeruecksichtigen { get; set; }

        IList<Auswertungsgruppierungsebene> EntferneGruppierungNichtFuerAnzeige(IList<Auswertungsgruppierungsebene> gruppierungsebenen);

        bool VorgangMonatsfrequenz { get; set; }

        IList<IZeitraum> LiesZeitraeume();

        string ErmittleVorgangspraeFix();

        /// <summary>
        /// Takes the statement's parts as nine separate strings and returns one string.
        /// </summary>
        string ErmittleSqlStatement(string dateFirstFuerWochentag, string insertStatementErsterTeil, string zielSpaltenliste, string quellSpaltenliste, string fromClause, string whereClause, string groupByClause, string havingClause, string gruppierungsSpaltenFuerErgebnis);

        #endregion Methoden
    }
}
