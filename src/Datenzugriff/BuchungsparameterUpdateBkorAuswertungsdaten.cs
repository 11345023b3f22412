/*
 * Input for AusfuehrerUpdateBkorAuswertungsdaten: the same two keys plus AbDatum, which is passed
 * as @vdAbDatum.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class BuchungsparameterUpdateBkorAuswertungsdaten : IBuchungsparameterUpdateBkorAuswertungsdaten
	{
		public int KeyAgru { get; set; }
		public byte KeyAaus { get; set; }
		public System.DateTime AbDatum { get; set; }
	}
}
