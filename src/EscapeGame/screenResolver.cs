using UnityEngine;
namespace EscapeGame
{
	/// <summary>
	/// Converts values laid out for the reference class XDPI (980 by 640) to the level's resolution
	/// class, GameClass.ResolutionType on the main camera, with the factors GameClass.Align scales
	/// positions and colliders by. Without a GameClass the values stay as they are.
	/// </summary>
	public static class screenResolver
	{
		private static string resolutionType ()
		{
			GameClass gameClass = Camera.main != null ? Camera.main.GetComponent<GameClass> () : null;
			return gameClass != null ? gameClass.ResolutionType : "XDPI";
		}

		public static float resolverX (float x)
		{
			string type = resolutionType ();
			if (type == "MDPI")
			{
				return x / 2.0f;
			}
			else if (type == "HDPI")
			{
				return x / 980.0f * 800.0f;
			}
			else if (type == "LDPI")
			{
				return x / 980.0f * 320.0f;
			}
			return x;
		}

		public static float resolverY (float y)
		{
			string type = resolutionType ();
			if (type == "MDPI")
			{
				return y / 2.0f;
			}
			else if (type == "HDPI")
			{
				return y / 640.0f * 480.0f;
			}
			else if (type == "LDPI")
			{
				return y / 640.0f * 240.0f;
			}
			return y;
		}

		public static Vector2 resolver (Vector2 v)
		{
			return new Vector2 (resolverX (v.x), resolverY (v.y));
		}

		/// <summary>
		/// z is left as it is, as Align leaves it.
		/// </summary>
		public static Vector3 resolverVector3 (Vector3 v)
		{
			return new Vector3 (resolverX (v.x), resolverY (v.y), v.z);
		}

		/// <summary>
		/// Destroys the 2D collider of the object and of all its descendants, inactive ones included,
		/// so nothing under it can be tapped; a collider added afterwards is kept.
		/// </summary>
		public static void RemoveAllCollider (Transform target)
		{
			foreach (Collider2D col in target.GetComponentsInChildren<Collider2D> (true))
			{
				Object.Destroy (col);
			}
		}
	}
}
