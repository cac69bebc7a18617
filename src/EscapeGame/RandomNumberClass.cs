using UnityEngine;
using System.Collections.Generic;
namespace EscapeGame
{
	/// <summary>
	/// Random codes for the puzzles, as strings.
	/// </summary>
	public static class RandomNumberClass
	{
		/// <summary>
		/// Returns binaryVal distinct numbers, min inclusive and max exclusive, e.g. (3, 1, 4) gives
		/// "2", "3", "1" in some order. binaryVal must not exceed max - min, or the redraw loop
		/// never ends.
		/// </summary>
		public static List<string> getRandomNumberList (int binaryVal, int min, int max)
		{
			List<string> list = new List<string> ();
			for (int i = 0; i < binaryVal; i++) 
			{
				int number = Random.Range (min, max);
				// Redraw until the value is not already in the list.
				while (list.Contains (number.ToString ()))
				{
					number = Random.Range (min, max);
				}
				list.Add (number.ToString ());
			}
			return list;
		}
	}
}
