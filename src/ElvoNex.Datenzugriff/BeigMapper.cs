using System;
using System.Data;
using System.Globalization;
using ElvoNex.Datenzugriff.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Maps dbo.beig rows and proposes the next free numeric property code per mandant.
    /// </summary>
    public class BeigMapper: DatenMapper<GlobaleDefinitionen.Beig>, IBeigMapper
    {
        #region Members
        private string _SqlSelectMaxKennzeichen;
        #endregion

        #region Protected Methodes
        /// <summary>
        /// Die Statements erstellen, die manuell erstellt (d.h. in letzter Instanz von Hand überarbeitet) wurden.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT beig_mandant FROM dbo.beig WHERE beig_mandant = @Mandant";

            // Finds the smallest code that has only digits and no letters, is below 999, and whose
            // successor is not taken. The successor is looked up in its plain decimal form, so
            // "02" does not count as 2. For codes 1, 2 and 4 the candidates are 2 and 4, MIN is 2,
            // and the caller returns "3". With no numeric codes the result is 0. A gap below the
            // smallest code is not filled. Capping candidates below 999 keeps the result within
            // three characters.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, beig_eigenschaft)), 0)     
  FROM dbo.beig   
 WHERE beig_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', beig_eigenschaft) = 0  
   AND (PATINDEX('%[A-Za-z]%', beig_eigenschaft) > 0 OR CONVERT(INT, beig.beig_eigenschaft) < 999)
   AND NOT EXISTS(SELECT beig_mandant from dbo.beig A where A.beig_mandant = beig.beig_mandant AND A.beig_eigenschaft = CONVERT(VARCHAR(3), CONVERT(INT, beig.beig_eigenschaft) + 1))";

        }

        public string HoleNeuesKennzeichen(GlobaleDefinitionen.ServerParameter serverParameter)
        {
            IDataParameter[] parameter =
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
            };

            // ISNULL makes the value an int and never DBNull, so this unboxing cast holds.
            var max = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, CommandType.Text);
            
            // The query returns the last code before a gap, so the new code is the next number.
            max++;

            // The invariant culture gives the plain digit form that the query compares against.
            return max.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Statements, die erzeugt werden müssen.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // SELECT * is used, so every column read in ErzeugeDatenObjektAus must exist in
            // dbo.beig.
            _SqlSelectAlle = "SELECT * FROM dbo.beig WHERE beig_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.beig WHERE beig_mandant = @BeigMandant   AND beig_eigenschaft = @BeigEigenschaft";
            _SqlDelete = "DELETE FROM dbo.beig WHERE beig_mandant = @BeigMandant   AND beig_eigenschaft = @BeigEigenschaft";
            _SqlUpdate = " UPDATE dbo.beig    SET beig_bez = @BeigBez,        beig_editor = @BeigEditor,        beig_editdat = @BeigEditdat WHERE beig_mandant = @BeigMandant   AND beig_eigenschaft = @BeigEigenschaft";
            _SqlInsert = "INSERT dbo.beig (beig_mandant, beig_eigenschaft, beig_bez, beig_editor,   beig_editdat) VALUES (@BeigMandant, @BeigEigenschaft, @BeigBez, @BeigEditor,   @BeigEditdat)";
        }

        /// <summary>
        /// Die Schlüssel-Felder müssen korrekt gefüllt sein. Diese Methode wirft eine Exception, wenn die Schlüsselfelder nicht ok sind.
        /// </summary>
        /// <param name="element">mögliche Schlüsselfelder des konkreten Elements</param>
        protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Beig element)
        {
            // Both key parts are required: the mandant must be greater than zero, and the property
            // code must not be blank.
            if (element.beig_mandant <= 0 ||
                string.IsNullOrWhiteSpace(element.beig_eigenschaft)) {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Es wird ein Datenbankelement vom Typ dieses Mappers aus den Werten des übergebenen Datensatzes erzeugt und
        /// zurück gebeben.
        /// </summary>
        /// <param name="datensatz">
        /// Der Datensatz mit den Datenbankinhalten, anhand derer ein neues Objekt des Mappertyps erstellt wird.
        /// </param>
        /// <returns>Ein neues Datenbankobjekt.</returns>
        public override GlobaleDefinitionen.Beig ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            GlobaleDefinitionen.Beig element = new GlobaleDefinitionen.Beig();
            element.beig_mandant = _ErmittleWert<byte>(datensatz, "beig_mandant");
            element.beig_eigenschaft = _ErmittleWert<string>(datensatz, "beig_eigenschaft");
            element.beig_bez = _ErmittleWert<string>(datensatz, "beig_bez");
            element.beig_editor = _ErmittleWert<short>(datensatz, "beig_editor");
            element.beig_editdat = _ErmittleWert<DateTime>(datensatz, "beig_editdat");
            element.Status = ElementStatus.Aktuell;

            return element;
        }

        /// <summary>
        /// Ein Array mit Parametern, die zur Speicherung (Einfügen oder Ändern) benötigt werden, wird erstellt
        /// und zurück gegeben.
        /// </summary>
        /// <param name="element">Das Element, anhand dessen die Parameterliste erstellt wird.</param>
        /// <returns>Das Array mit Parametern für die Speicherung.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Beig element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@BeigMandant", element.beig_mandant), 
                Abfragen.ErzeugeParameter("@BeigEigenschaft", element.beig_eigenschaft), 
                Abfragen.ErzeugeParameter("@BeigBez", element.beig_bez), 
                Abfragen.ErzeugeParameter("@BeigEditor", element.beig_editor), 
                Abfragen.ErzeugeParameter("@BeigEditdat", element.beig_editdat)
            };
        }

        /// <summary>
        /// Liste der Parameter erstellen und zurück geben
        /// </summary>
        /// <param name="element">Element, dessen Parameter erstellt werden soll</param>
        /// <returns>Parameter für den SQL-Befehl</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Beig element)
        {
            return new IDataParameter[] 
            {
                Abfragen.ErzeugeParameter("@BeigMandant", element.beig_mandant), 
                Abfragen.ErzeugeParameter("@BeigEigenschaft", element.beig_eigenschaft)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Beig element)
        {
            AktuelleFehlermeldungen = new BeigPruefung().Pruefe(element);
        }
        #endregion Public Methodes

    }
}
