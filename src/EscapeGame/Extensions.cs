using UnityEngine;
namespace EscapeGame
{
	/// <summary>
	/// Transform helpers shared by the scene scripts.
	/// </summary>
	public static class Extensions
	{
		/// <summary>
		/// Depth-first search of the descendants (not the transform itself) for the first one with
		/// the given name, inactive ones included; null when none has it.
		/// </summary>
		public static Transform Search (this Transform target, string name)
		{
			for (int i = 0; i < target.childCount; i++) 
			{
				Transform child = target.GetChild (i);
				if (child.name == name)
				{
					return child;
				}
				Transform found = Search (child, name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
