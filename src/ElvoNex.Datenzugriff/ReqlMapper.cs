/*
 * Maps table dbo.reql, whose rows are identified by the client number alone. The single save and
 * delete statements bind the client of the element as @ReqlMandant, while the select and the
 * delete by filter use the client of the server parameters as @Mandant. Before key-based writes,
 * the client of the element must be greater than zero.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper-Klasse für das Reql-Objekt.
    /// </summary>
    public class ReqlMapper : DatenMapper<Reql>, IReqlMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT reql_mandant FROM dbo.reql WHERE reql_mandant = @Mandant";
            // The short list is the same statement as the full list.
            _SqlSelectKurzliste = _SqlSelectAlle;
            _SqlInsert = @"INSERT dbo.reql (reql_mandant) VALUES (@ReqlMandant)";
            _SqlUpdate = @"UPDATE dbo.reql SET reql_mandant = @ReqlMandant WHERE reql_mandant = @ReqlMandant";
            _SqlDelete = @"DELETE FROM dbo.reql WHERE reql_mandant = @ReqlMandant";
            // Binds the client of the server parameters, not that of an element, so it works on
            // the rows of the current client.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.reql WHERE reql_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Reql element)
        {
            // The client is a byte, so only 0 fails this check: 0 raises an ArgumentException,
            // while 1 passes.
            if (element.reql_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        public override Reql ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Reql
            {
                reql_mandant = _ErmittleWert<byte>(datensatz, "reql_mandant"),
                Status = ElementStatus.Unveraendert
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Reql element)
        {
            return new[] { Abfragen.ErzeugeParameter("@ReqlMandant", element.reql_mandant) };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Reql element)
        {
            // The client number is both the only value and the key, so deletion reuses the save
            // list.
            return _ErstelleParameterListeFuerSpeicherung(element);
        }
    }
}
