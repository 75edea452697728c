using UnityEngine;

public class BackImage : MonoBehaviour {
	public GameObject Menu;
	// Use this for initialization
	void Start () {
		setOff ();
	}
	
	/// <summary>
	/// This image and the menu are shown alternately. It starts hidden, with the menu shown.
	/// </summary>
	public void setOff(){
		gameObject.SetActive (false);
		Menu.GetComponent<MenuController>().setOn ();
	}
	
	public void setOn(){
		gameObject.SetActive (true);
		Menu.GetComponent<MenuController>().setOff ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
