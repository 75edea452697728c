using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DragableController : MonoBehaviour {
	public int num;//each row has the num number
	
	RaycastHit2D aHit;
	private bool move;
	private GameObject dragableObject;
	private Vector3 start_pos; //стартовая позиция

	public Vector3 screenPoint;
	public Vector3 offset;

	public int num_dragable;

	AudioClip[] miss_click;
	// Use this for initialization
	public Sprite[] sprites;
	void Start () {
		// Captured once; reset and setNew both return the piece here. The parent must carry an
		// ObjectsController.
		start_pos = transform.position;
		miss_click = transform.parent.GetComponent<ObjectsController> ().miss_click;
		StartCoroutine ("pauseBeforeAnimate");
	}

	/// <summary>
	/// A single 0.4 s flash of sprites[1], so sprites needs at least two entries.
	/// </summary>
	IEnumerator animate()
	{
		GetComponent<SpriteRenderer>().sprite = sprites [1];
		yield return new WaitForSeconds(0.4f);
		GetComponent<SpriteRenderer>().sprite = sprites [0];
	}

	/// <summary>
	/// Every 5 s, flashes sprites[1] for 0.4 s, then restarts itself.
	/// </summary>
	IEnumerator pauseBeforeAnimate()
	{
		yield return new WaitForSeconds(5);
		GetComponent<SpriteRenderer>().sprite = sprites [1];
		yield return new WaitForSeconds(0.4f);
		GetComponent<SpriteRenderer>().sprite = sprites [0];
		StartCoroutine ("pauseBeforeAnimate");
	}

	/// <summary>
	/// Also reactivates the parent. sprite[0] is the idle frame and sprite[1] the flash frame.
	/// </summary>
	public void setNew(int num, Sprite[] sprite)
	{
		transform.parent.gameObject.SetActive (true);
		this.num = num;
		GetComponent<SpriteRenderer>().sprite = sprite [0];
		sprites = sprite;
		GetComponent<SpriteRenderer>().enabled = true;
		
		transform.position = start_pos;
		Destroy (GetComponent<BoxCollider2D> ());
		
		gameObject.AddComponent<BoxCollider2D> ().size = new Vector3 (0.5f, 0.5f);
	}
	
	public void setFalse()
	{
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<BoxCollider2D> ().enabled = false;
	}
	
	void Update () {
	
	}

	public void setColliderOff(){
		GetComponent<BoxCollider2D> ().enabled = false;
	}

	public void setColliderOn(){
		GetComponent<BoxCollider2D> ().enabled = true;
	}

	void OnMouseDown(){
		// offset keeps the grab point under the pointer, so the piece does not jump to its centre
		// when dragged.
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
	}

	void OnMouseDrag(){
		// Reuses the depth from mouse-down so the piece stays in its plane.
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);
		
		transform.position = curPosition + offset;
		Debug.Log (transform.position.ToString ());
		Debug.Log (collider2D.bounds.center.ToString ());
	}

	void OnMouseUp(){
			Debug.Log ("up");
				onClick ();
	}
	
	/// <summary>
	/// The piece hides, the face receives num and this object, and then ObjectsController learns
	/// which slot was used.
	/// </summary>
	void changeSprite(GameObject face, int num)
	{
		GetComponent<SpriteRenderer>().enabled = false;
		face.GetComponent<GranAccept> ().changeAccept (num, gameObject);
		transform.parent.gameObject.GetComponent<ObjectsController> ().DragableAction (num_dragable);
	}
	public void setOff ()
	{
	}
	
	public void setOn ()
	{
		reset ();
	}
	/// <summary>
	/// Sends the piece back to its start, re-enables it and plays a miss sound.
	/// </summary>
	void reset()
	{
		
		GetComponent<BoxCollider2D> ().enabled = true;
	   	GetComponent<SpriteRenderer>().enabled = true;
		transform.position = start_pos;
		AudioSource.PlayClipAtPoint(miss_click[Random.Range(0,miss_click.Length)], transform.position);

	}

	void onClick ()
	{
		 // Disabled first so the raycast finds what lies under the piece, not the piece itself.
		 GetComponent<BoxCollider2D> ().enabled = false;
		// position minus offset is the current pointer point. A zero direction tests only that
		// point.
		if (aHit = Physics2D.Raycast(transform.position -offset , Vector2.zero))
		{
			Debug.Log("raycast ok");
			Debug.Log(aHit.transform.tag);
			// Only objects tagged "boxObjects" accept a drop. Anything else sends the piece back.
			if (aHit.transform.tag == "boxObjects") {
				Debug.Log ("Objects");
				changeSprite (aHit.collider.gameObject, num);
			} else {
              			
				reset ();
			}

		} else
		{
			Debug.Log ("MISS CLICK");
			reset ();
		}
	}
}
