/*
 * Maps one row of the form table to properties named after its columns, and apart from mandant,
 * editor and edit date every column is a string.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle form.
    /// </summary>
    public class Form : IAbbildung
    {
        public byte form_mandant { get; set; }

        public string form_form { get; set; }

        public string form_zisgrp { get; set; }

        public string form_bez { get; set; }

        public short form_editor { get; set; }

        public DateTime form_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
