/*
 * Recognises an algorithm by checking its dotted OID string against a fixed static table.
 * IsGostAlgorithm reads that table and never changes it.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace com.aldalin.brasalor.CryptoCore.Checking
{
	public static class GostAlgorithms
	{
		/// <summary>
		/// Entries are matched only on Value, so the friendly names play no part in a match. An OID
		/// listed twice, once with a name and once without, matches the same way both times.
		/// </summary>
		private static readonly Oid[] algorithms = new[] 
		{
			new Oid("1.3.6.1.4.1.6801.1.5.13", "GOST R 34.10-2001, GT 192-384F"),
			new Oid("1.3.6.1.4.1.6801.1.5.9", "GOST R 34.10-2001, GT 256-512F"),
			new Oid("1.3.6.1.4.1.6801.1.5.8", "GOST R 34.10-2001, GT 256-512G"),
			new Oid("1.3.6.1.4.1.6801.1.5.14", "GOST R 34.10-2001, GT 256-512G-B"),
			new Oid("1.3.6.1.4.1.6801.1.5.15", "GOST R 34.10-2001, GT 256-512G-C"),
			new Oid("1.3.6.1.4.1.6801.1.5.10", "GOST R 34.10-2001, GT 384-768F"),
			new Oid("1.3.6.1.4.1.6801.1.5.11", "GOST R 34.10-2001, GT 521-1042F"),
			new Oid("1.3.6.1.4.1.6801.1.2.2", null),
			new Oid("1.2.643.2.2.19", null),
			new Oid("1.2.643.2.2.3", null),
			new Oid("1.2.643.7.1.1.1.2", null),
			new Oid("1.2.643.7.1.1.3.3", null),
			new Oid("1.3.6.1.4.1.6801.1.5.13", null),
			new Oid("1.3.6.1.4.1.6801.1.5.9", null),
			new Oid("1.3.6.1.4.1.6801.1.5.8", null),
			new Oid("1.3.6.1.4.1.6801.1.5.14", null),
			new Oid("1.3.6.1.4.1.6801.1.5.15", null),
			new Oid("1.3.6.1.4.1.6801.1.5.10", null),
			new Oid("1.3.6.1.4.1.6801.1.5.11", null),
			new Oid("1.3.6.1.4.1.6801.1.2.2", null),
			new Oid("1.2.398.3.10.1.1.1.2")
		};

		public static bool IsGostAlgorithm(Oid algorithmOid)
		{
			// Any stops at the first entry whose Value equals the argument's Value by ordinal
			// string equality. A null argument throws here. An argument whose Value is null
			// matches nothing and so returns false.
			return algorithms.Any(t => t.Value.Equals(algorithmOid.Value));
		}
	}
}
