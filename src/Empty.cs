/*
 * Loads the "Splash" scene as soon as this starts.
 */
using UnityEngine;

public class Empty : MonoBehaviour
{

	private void Start()
	{
		Application.LoadLevel("Splash");
	}
}
