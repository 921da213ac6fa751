/*
 * Holds one process-wide flag, NavigatingToMainMenu, which the static constructor sets to false
 * and any code may read or change.
 */
namespace FenmeVia.Core
{
	public class BackStackHelper
	{
		static BackStackHelper ()
		{
			NavigatingToMainMenu = false;
		}

		public BackStackHelper ()
		{
			
		}

		public static bool NavigatingToMainMenu {
			get;
			set;
		}
	}
}
