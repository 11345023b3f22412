/*
 * Holds only the public integer field RetoureKey as a booking return value and defines no equality
 * of its own.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsrueckgabewertZugangFuerRetoure : IBuchungsrueckgabewert
    {
        public Int32 RetoureKey;
    }
}
