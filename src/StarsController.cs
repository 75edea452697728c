using UnityEngine;

public class StarsController : MonoBehaviour {

	// The box's GameObject, set by BoxController.setStar on each copy.
	public GameObject parentController;

	/// <summary>
	/// A clicked star counts like a solve, then goes.
	/// </summary>
	void OnMouseDown () {
		parentController.GetComponent<BoxController> ().StarClick ();
		Destroy (gameObject);
	}
}
