/*
 * Wraps a string-to-string dictionary; Get throws when the key is absent, Set adds or overwrites,
 * and Remove ignores missing keys.
 */
using System.Collections.Generic;

namespace Translation
{
	using UnityEngine;


	

	[NotConvertedAttribute]
	[NotRenamedAttribute]
	public class Dict
	{
		Dictionary<string, string> _values;

		public Dict()
		{
			_values = new Dictionary<string, string>();
		}
		
		public int GetCount()
		{
			return _values.Count;
		}
		
		public string Get(string key)
		{
			return _values[key];
		}
		
		public void Set(string key, string val)
		{
			_values[key] = val;
		}
		
		public void Remove(string key)
		{
			_values.Remove(key);
		}
		
		public bool ContainsKey(string key)
		{
			return _values.ContainsKey(key);
		}
		
		/// <summary>
		/// Keys and values enumerate in the same order, so GetKeys()[i] pairs with GetValues()[i]
		/// while nothing changes in between.
		/// </summary>
		public string[] GetKeys()
		{
			string[] ret = new string[this.GetCount()];
			
			int i=0;
			foreach(string key in _values.Keys)
				ret[i++] = key;
			
			return ret;
		}
		
		public string[] GetValues()
		{
			string[] ret = new string[this.GetCount()];
			
			int i=0;
			foreach(string val in _values.Values)
				ret[i++] = val;
			
			return ret;
		}
	}
	
}
