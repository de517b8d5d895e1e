// Stands in for the maker's licence server, which checked registration keys and can't be had.
// With no way to tell a good key from a bad one, this stand-in always refuses: no key passes it.
using System;

namespace Licensing
{
	/// <summary>
	/// The licence check that Register asks. It refuses every key.
	/// </summary>
	public class LicenseServer
	{
		private LicenseServer()
		{
		}

		/// <summary>
		/// Asks the licence server about key. The real server can't be reached, so the answer is
		/// always false, whatever the key.
		/// </summary>
		public static bool CheckKey(string key)
		{
			return false;
		}
	}
}
