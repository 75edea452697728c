using UnityEngine;
using System.Collections;

public class Babochkacontroller : MonoBehaviour {

	public Sprite[] sprites;
	public float min_speed;
	public float max_speed;
	public float speed;
	public Vector3 smechenie;
	public int smechenie_max;
	private int current_smechenie;
	public float changeSpeed;
	public float end_x;

	public int currentNumSprites;
	private Vector3 pos;

	// Use this for initialization
	void Start () {
		// Start needs a scene object tagged "babochkiContainer" and moves this butterfly under it.
		transform.parent = GameObject.FindGameObjectWithTag ("babochkiContainer").transform;
		pos = new Vector3(0,0,0);
		// By the time Start runs, BabochkiGenerator has already set min_speed and max_speed for
		// this butterfly.
		speed = Random.Range (min_speed, max_speed);
		current_smechenie = smechenie_max;
		StartCoroutine ("changeSprite");
	}

	/// <summary>
	/// Steps to the next frame every changeSpeed seconds and wraps to 0 after the last. It restarts
	/// itself, so it loops for the object's whole life.
	/// </summary>
	IEnumerator changeSprite() {
		yield return new WaitForSeconds(changeSpeed);
		if (currentNumSprites!=sprites.Length - 1)
		{
			currentNumSprites++;
		} else
		{ 
			currentNumSprites=0;
		}
		GetComponent<SpriteRenderer>().sprite =  sprites[currentNumSprites];
		StartCoroutine ("changeSprite");
	}

	// Update is called once per frame
	void Update () {
		// The sign of speed is the direction. Rightward flights end at end_x or beyond, leftward
		// ones at end_x or below.
		if (speed>0)
		{
			if (transform.position.x>=end_x)
			{
				Destroy(gameObject);
			}
		}else
		{
			if (transform.position.x<=end_x)
			{
				Destroy(gameObject);
			}
		}

		pos.x = speed * Time.deltaTime;

		// Frame-counted zigzag: with smechenie_max 30 the vertical drift flips every 31 frames.
		if (current_smechenie == 0 )
		{
			current_smechenie = smechenie_max;

			smechenie =new Vector3(smechenie.x,-smechenie.y,0);
		} else
		{
			current_smechenie--;
		}

		transform.position += pos;

		Vector3 sPos = new Vector3 (smechenie.x * Time.deltaTime * speed, smechenie.y * Time.deltaTime * speed, 0);
		transform.position += sPos;
	}
}
