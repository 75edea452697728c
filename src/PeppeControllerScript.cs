using UnityEngine;

public class PeppeControllerScript : MonoBehaviour {

	/// <summary>
	/// Called by BoxController 1.2 s into the end-of-round celebration.
	/// </summary>
	public void StartPeppa () {
		GetComponent<Animation> ().Play ();
	}
}
