namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Diese Dictionary Klasse enthält alle relevanten Tabellenverbindungen als JOIN-Statements,
    /// die sich von Mandant zu Mandant unterscheiden könnnen.
    /// </summary>
    public class FilterJoinsKasb : System.Collections.Generic.Dictionary<string, string>
    {
        private const string _FiliJoin = @"
JOIN dbo.fili
    ON fili_mandant  = kasb_mandant
   AND fili_key_fili = kasb_key_fili
";
        /// <summary>
        /// LEFT JOIN keeps kasb rows that have no kalv line. &lt;&lt;PlatzhalterWgru&gt;&gt; is not
        /// SQL and has to be replaced before the statement runs.
        /// </summary>
        private const string _KalvJoin = @"
LEFT JOIN dbo.kalv
    ON kalv_mandant  = kasb_mandant
   AND kalv_key_fili = kasb_key_fili
   AND kalv_kasse    = kasb_kasse
   AND kalv_key_kast = kasb_key_kast
   AND kalv_posart   IN (1, 5)
   <<PlatzhalterWgru>>
";
        public FilterJoinsKasb() 
        {
            _ErstelleJoins();
        }

        private void _ErstelleJoins()
        {
            // Keys are table names. Dictionary.Add throws on a repeated key, so each join is
            // registered once.
            Add("fili", _FiliJoin);
            Add("kalv", _KalvJoin);
        }
    }
}
