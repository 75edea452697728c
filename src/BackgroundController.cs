using UnityEngine;

public class BackgroundController : MonoBehaviour {

	public Sprite[] sprites;
	private int current;

	private SpriteRenderer render;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Advances to the next background and wraps at the end. current starts at 0, so the first call
	/// shows sprites[1].
	/// </summary>
	public void ChangeSprite(){

		if (current == sprites.Length - 1)
		{
			current = 0;
		} else
		{
			current ++;
		}

		render.sprite = sprites[current];
		return;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
