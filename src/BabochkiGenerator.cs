using UnityEngine;
using System.Collections;

public class BabochkiGenerator : MonoBehaviour {
	public GameObject[] prefabs;
	public float time;
	public float y_distance;
	public float end_x;
	public float prefab_speed;

	public float min_speed;
	public float max_speed;

	public Vector3[] smecheniya;
	public float smechenie_min;
	public float smechenie_max;
	// Use this for initialization
	void Start () {
		StartCoroutine ("generator");
	}
	
	/// <summary>
	/// Spawns one butterfly every `time` seconds, forever, by restarting itself.
	/// </summary>
	IEnumerator generator () {
		yield return new WaitForSeconds(time);
		
		// The spawn height is random within y_distance above this object.
		Vector3 newPos = new Vector3 (transform.position.x,Random.Range(transform.position.y,transform.position.y+y_distance), transform.position.z);
		
		GameObject butterfly = Instantiate (prefabs[Random.Range(0,prefabs.Length)])as GameObject;
		butterfly.transform.position = newPos;

		// The nested ranges favour higher values. The inner pick a lies in [min, max] and the
		// outer pick in [a, max]. The result is truncated to whole frames.
		float smechenieFrames = Random.Range ( Random.Range(smechenie_min, smechenie_max), smechenie_max);
		Vector3 currentSmechenie = smecheniya[Random.Range(0,smecheniya.Length)];

		float curMinSpeed = Random.Range (min_speed, max_speed);
		// curMaxSpeed is never below curMinSpeed.
		float curMaxSpeed = Random.Range (curMinSpeed, max_speed);

		Babochkacontroller butterflyScript = butterfly.GetComponent<Babochkacontroller>();
		butterflyScript.min_speed = curMinSpeed;
		butterflyScript.max_speed = curMaxSpeed;
		butterflyScript.smechenie =currentSmechenie;
		butterflyScript.smechenie_max =(int) smechenieFrames;
		butterflyScript.end_x = end_x;
		// The fields are assigned before SetActive(true) so the butterfly's Start reads them.
		butterfly.SetActive(true);
		StartCoroutine("generator");
	}
	void Update () {
	}
}
