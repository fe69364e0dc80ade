/*
 * Resolves file names against the application's data folder and checks whether the result exists;
 * an absolute filename passes through Path.Combine unchanged.
 */
using System.IO;

namespace Translation
{
	using UnityEngine;
	
	

	[NotConvertedAttribute]
	[NotRenamedAttribute]
	internal static class FileHelper
	{
		public static string GetPath(string filename)
		{
			return Path.Combine(Application.dataPath, filename);
		}
		
		public static bool Exists(string filename)
		{
			return File.Exists(GetPath(filename));
		}
	}
}
