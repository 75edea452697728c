using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class BoxController : MonoBehaviour {

	public  AudioClip[]  normal_coin;
	public  AudioClip[] final_coin;

	public Sprite[] sprite_false_top;
	public Sprite[] sprite_true_top;
	
	public Sprite[] sprite_false_left;
	public Sprite[] sprite_true_left;
	
	public Sprite[] sprite_false_right;
	public Sprite[] sprite_true_right;

	public ObjectsController objectsController;

	//Sprite List

	public struct spriteElement{
		public Sprite sprite_left;
		public Sprite sprite_right;
		public float num;
		public spriteElement(Sprite sprite_left, Sprite sprite_right, float num)
		{
			this.sprite_left = sprite_left;
			this.sprite_right = sprite_right;
			this.num = num;
		}
	}
	public List<GranAccept.spriteElement> sprites;

	public GameObject top;
	public GameObject left;
	public GameObject right;

	public GameObject[] star_left_prefab;
	public GameObject[] star_right_prefab;
	public GameObject[] star_top_prefab;

	public AnimationClip[] Animations;

	public bool stars; //нужно ли отображать звезды, при перезагрузке страницы заново

	private int countAccept;

	private bool gameStarted;
	GameObject star;

	public int stars_count;
	public BackgroundController BackgroundController;

	public GameObject Buttons;

	public PeppeControllerScript Peppa;
	// Use this for initialization
	void Start () {
		sprites = new List<GranAccept.spriteElement> ();
		startNewGame ();
	}
	/// <summary>
	/// stars_count starts at 3 each round. Once it drops below 1, the celebration and the next
	/// round begin.
	/// </summary>
	public void StarClick() {
		stars_count --;
		if (stars_count < 1)
		{
			StartCoroutine("AnimationNewGame");
		}
	}
	/// <summary>
	/// Plays the final clip when countAccept is 2 and a normal clip otherwise, then counts the
	/// match.
	/// </summary>
	public void AddOne(int num_dragable){
		Debug.Log ("ADDONE");
		if (countAccept==2)
		{ 
			AudioSource.PlayClipAtPoint(final_coin[Random.Range(0,final_coin.Length)], transform.position,1);

		} else
		{
			AudioSource.PlayClipAtPoint(normal_coin[Random.Range(0,normal_coin.Length)], transform.position,1);

		}
		countAccept++;
		
		StarClick ();
	}
	
	/// <summary>
	/// Makes up to 10 random tries for an index not in positionsIsset. If all ten collide, it
	/// returns the last try, even though that index is already taken.
	/// </summary>
	private int getPosition(List<int> positionsIsset){
		
		 int index = 0;
		
		for (int i = 0; i < 10; i++) {
			bool taken = false;
			
			index = Random.Range (0, sprite_false_top.Length);
			
			for (int j = 0; j < positionsIsset.Count; j++) {
				
				if (positionsIsset[j] == index)
				{  
					taken = true;
					break;
				}
			}
			
			if (!taken)
				break;
		}
		
		return index;
	}

	/// <summary>
	/// Hides the buttons and plays Animations[0]. Peppa starts after 1.2 s. At 7 s the buttons
	/// return, a new round starts and Animations[1] plays.
	/// </summary>
	IEnumerator AnimationNewGame (){
		Buttons.SetActive (false);

		GetComponent<Animation> ().clip = Animations [0];
		GetComponent<Animation> ().Play ();
		Debug.Log (Time.deltaTime * 25);
		yield return new WaitForSeconds(1.2f);
		Peppa.StartPeppa ();
		yield return new WaitForSeconds(5.8f);

		Buttons.SetActive (true);
		startNewGame ();
		GetComponent<Animation> ().clip = Animations [1];
		GetComponent<Animation> ().Play ();
	}

	public void startObjectAnimate(){
		objectsController.setObjectAnimate ();
	}

	/// <summary>
	/// Each pick is removed from positions, so the three faces always get different indexes. This
	/// needs at least three entries, with the top and right arrays at least as long as the left
	/// ones.
	/// </summary>
	public void startNewGame(){
		    BackgroundController.ChangeSprite ();
				List<int> positions = new List<int>();
				
				for (int i = 0;i<sprite_false_left.Length; i++)
				{
					positions.Add(i);
				}
				
				int[] indexes = new int[3];
				
				
				int n1 = Random.Range (0, positions.Count);
				indexes[0] = positions[n1];
				positions.RemoveAt(n1);
				
				top.GetComponent<GranAccept>().sprite = 
					new GranAccept.spriteElement (sprite_false_top [indexes [0]], sprite_true_top [indexes [0]],indexes [0]);
				int n2 = Random.Range (0, positions.Count);
				indexes [1] = positions [n2];
				positions.RemoveAt(n2);
				
				left.GetComponent<GranAccept>().sprite = 
					new GranAccept.spriteElement (sprite_false_left [indexes [1]], sprite_true_left [indexes [1]],indexes [1]);
				
				int n3 = Random.Range (0, positions.Count);
				indexes [2] = positions [n3];
				positions.RemoveAt(n3);
				
				right.GetComponent<GranAccept>().sprite = 
					new GranAccept.spriteElement (sprite_false_right [indexes [2]], sprite_true_right [indexes [2]],indexes [2]);
				
				top.GetComponent<GranAccept> ().setLeftSprite ();
				left.GetComponent<GranAccept> ().setLeftSprite ();
				right.GetComponent<GranAccept> ().setLeftSprite ();
				
				countAccept = 0;
		        stars_count = 3;
				Debug.Log (string.Format ("{0} \\ {1} \\ {2}", indexes [0], indexes [1], indexes [2]));
				
				List<int > sortedIndexes = new List<int>();
				sortedIndexes.Add(indexes[0]);
				sortedIndexes.Add(indexes[1]);
				sortedIndexes.Add(indexes[2]);
				
				// Sorted so ObjectsController receives the indexes in ascending order, whichever
				// face got which.
				sortedIndexes.Sort();
		      objectsController.startNewGame(sortedIndexes[0],sortedIndexes[1], sortedIndexes[2]);
		// The first call skips this because gameStarted is still false. Later rounds destroy the
		// last star only while stars is false.
		if (gameStarted && !stars && star!=null)
			Destroy (star);
		gameStarted = true;
	}
	
	/// <summary>
	/// 0, 1 and 2 select left, right and top star prefabs. Any other value falls back to
	/// star_left_prefab[0]. Only the newest star is kept in `star`.
	/// </summary>
	public void setStar(int num_dragable)
	{
		GameObject prefab = star_left_prefab[0];

		switch (num_dragable)
		{
		case 0:
			prefab = star_left_prefab[Random.Range(0, star_left_prefab.Length)];
			break;
		case 1:
			prefab = star_right_prefab[Random.Range(0, star_right_prefab.Length)];
			break;
		case 2:
			prefab = star_top_prefab[Random.Range(0, star_top_prefab.Length)];
			break;
		}

		star = Instantiate (prefab,
		                          prefab.transform.position,
		                          Quaternion.identity)as GameObject;
		
		star.transform.parent = transform.parent;
		star.GetComponent<StarsController>().parentController = gameObject;
		stars = true;
		
	}
	// Update is called once per frame
	void Update () {
		
	}
}
