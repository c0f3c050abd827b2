/*
 * Builds a fixed dictionary of nine BaseItem entries keyed "0" to "8", and records the first three
 * in PlayerPrefs each time it is requested.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DataProvider
{

	/// <summary>
	/// The key joins both arguments with an underscore, so ("2","2") stores "True" under "2_2";
	/// Save writes to storage on every call.
	/// </summary>
	public static void SaveDataToPrefs (string name, string imageName)
		{
				PlayerPrefs.SetString (name + "_" + imageName, "True");
				PlayerPrefs.Save ();
		}
		
		public static Dictionary<string,BaseItem> GetFruitsDictionary ()
		{
				
		// These three saves match items 0 to 2, the entries whose last constructor argument is
		// false; items 3 to 8 pass true.
		SaveDataToPrefs("0","0");
		SaveDataToPrefs("1","1");
		SaveDataToPrefs("2","2");
		
				// Add throws on a repeated key, so each key must stay unique.
				Dictionary<string,BaseItem> _dc = new Dictionary<string,BaseItem> ();
				_dc.Add ("0", new BaseItem ("0", "0", "0", true, false, 0.0f, false));
				_dc.Add ("1", new BaseItem ("1", "1", "1", true, false, 0.0f, false));
				_dc.Add ("2", new BaseItem ("2", "2", "2", true, false, 0.0f, false));
				_dc.Add ("3", new BaseItem ("3", "3", "3", true, false, 0.0f, true));
				_dc.Add ("4", new BaseItem ("4", "4", "4", true, false, 0.0f, true));
				_dc.Add ("5", new BaseItem ("5", "5", "5", true, false, 0.0f, true));
				_dc.Add ("6", new BaseItem ("6", "6", "6", true, false, 0.0f, true));
				_dc.Add ("7", new BaseItem ("7", "7", "7", true, false, 0.0f, true));
				_dc.Add ("8", new BaseItem ("8", "8", "8", true, false, 0.0f, true));
				return _dc;
		}
}
