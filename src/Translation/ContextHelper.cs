/*
 * Reports the current thread's UI culture name, a tag in the "en-US" form.
 */
using System.Threading;

namespace Translation
{
	using UnityEngine;

	

	[NotConvertedAttribute]
	[NotRenamedAttribute]
	public class ContextHelper
	{
		public static string GetContextLanguage()
		{
			return Thread.CurrentThread.CurrentUICulture.Name;
		}
	}
}
