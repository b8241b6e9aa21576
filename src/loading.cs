/*
 * Loads a scene by name through Application.LoadLevel, adding nothing else.
 */
using UnityEngine;

public class loading
{
	public static void LoadTheLevel (string name)
	{
		Application.LoadLevel (name);
	}
}
