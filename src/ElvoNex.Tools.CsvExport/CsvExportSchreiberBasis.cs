/*
 * Writes a CSV export in three phases that must run in order. BereiteCsvExportVor fixes the target
 * and a fresh temporary file. SchreibeCsvZeile converts each source object with the ICsvWandler
 * and the ICsvExportSatzErsteller and buffers the line. SchreibeVorhandeneRestzeilen appends the
 * rest and moves or zips the temporary file to the target. Lines go to disk in appended batches,
 * so a header a subclass writes through _DateiSchreiber to _TempExportdatei before the first batch
 * stays on top.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ElvoNex.Tools.Dateioperationen;

namespace ElvoNex.Tools.CsvExport
{
    /// <summary>
    /// Schreibt einen CSV-Export: <see cref="BereiteCsvExportVor"/>, der Dateikopf der Unterklasse in die
    /// temporäre Datei, je Objekt <see cref="SchreibeCsvZeile"/>, zuletzt <see cref="SchreibeVorhandeneRestzeilen"/>,
    /// das die übrigen Zeilen schreibt und die temporäre Datei an ihr Ziel bringt (bei Endung .zip gepackt).
    /// </summary>
    public abstract class CsvExportSchreiberBasis<TQ, TZ>
    {
        /// <summary>
        /// The 500th buffered line triggers an append of all 500 lines and empties the buffer.
        /// </summary>
        private const int _ZeilenJeSchreibvorgang = 500;

        private readonly ICsvWandler<TQ, TZ> _ExportWandler;
        private readonly ICsvExportSatzErsteller<TZ> _SatzErsteller;
        private readonly IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;
        private readonly IDateiBasisOperationen _DateiBasisOperationen;
        private readonly IDateiZipper _DateiZipper;
        private readonly List<string> _Zeilen = new List<string>();
        private string _Zieldatei;

        protected IDateiSchreiber _DateiSchreiber;
        protected string _TempExportdatei;

        protected CsvExportSchreiberBasis(ICsvWandler<TQ, TZ> exportWandler, ICsvExportSatzErsteller<TZ> csvExportSatzErsteller)
            : this(exportWandler, csvExportSatzErsteller, new VerzeichnisBasisOperationen(), new DateiBasisOperationen(), new DateiSchreiber(), new DateiZipper())
        {
        }

        protected CsvExportSchreiberBasis(ICsvWandler<TQ, TZ> exportWandler, ICsvExportSatzErsteller<TZ> csvExportSatzErsteller,
            IVerzeichnisBasisOperationen verzeichnisBasisOperationen, IDateiBasisOperationen dateiBasisOperationen,
            IDateiSchreiber dateiSchreiber, IDateiZipper dateiZipper)
        {
            _ExportWandler = exportWandler;
            _SatzErsteller = csvExportSatzErsteller;
            _VerzeichnisBasisOperationen = verzeichnisBasisOperationen;
            _DateiBasisOperationen = dateiBasisOperationen;
            _DateiSchreiber = dateiSchreiber;
            _DateiZipper = dateiZipper;
        }

        public void BereiteCsvExportVor(string datei)
        {
            _Zieldatei = Path.GetFullPath(datei);
            _VerzeichnisBasisOperationen.ErstelleVerzeichnis(Path.GetDirectoryName(_Zieldatei));
            // A new GUID directory per export keeps exports apart; ToString("N") gives 32 hex
            // digits without hyphens.
            string tempVerzeichnis = Path.Combine(Path.GetTempPath(), "ElvoNexExport", Guid.NewGuid().ToString("N"));
            _VerzeichnisBasisOperationen.ErstelleVerzeichnis(tempVerzeichnis);
            // The temp file keeps the target's base name with .csv. For example, target
            // out\daten.zip gives <temp>\ElvoNexExport\<guid>\daten.csv, which is also the entry
            // name inside the zip.
            _TempExportdatei = Path.Combine(tempVerzeichnis, Path.GetFileNameWithoutExtension(_Zieldatei) + ".csv");
            // Drops lines left over from an earlier export on the same instance.
            _Zeilen.Clear();
        }

        public void SchreibeCsvZeile(TQ export)
        {
            _Zeilen.Add(_SatzErsteller.ErstelleZeileAus(_ExportWandler.Wandle(export)));
            if (_Zeilen.Count >= _ZeilenJeSchreibvorgang)
            {
                _SchreibeZeilen();
            }
        }

        public void SchreibeVorhandeneRestzeilen()
        {
            _SchreibeZeilen();
            // The comparison ignores case, so .ZIP also packs. Any other extension moves the file,
            // replacing an existing target.
            if (string.Equals(Path.GetExtension(_Zieldatei), ".zip", StringComparison.OrdinalIgnoreCase))
            {
                _DateiZipper.Zippe(_TempExportdatei, _Zieldatei);
            }
            else
            {
                _DateiBasisOperationen.Verschiebe(_TempExportdatei, _Zieldatei);
            }
            // Skipped when zipping or moving throws, so the temp directory then remains.
            _VerzeichnisBasisOperationen.LoescheVerzeichnis(Path.GetDirectoryName(_TempExportdatei));
        }

        private void _SchreibeZeilen()
        {
            _DateiSchreiber.Schreibe(_Zeilen, _TempExportdatei, Encoding.Default);
            _Zeilen.Clear();
        }
    }
}
