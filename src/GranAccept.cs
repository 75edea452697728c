/*
 * A drop target that flips between an open sprite and a filled sprite. changeAccept compares the
 * dragged object's number with sprite.num. On a match it shows sprite_right, disables the
 * BoxCollider2D so nothing else can drop there, reports to the parent's BoxController through
 * AddOne, and calls setOff on the dragged piece. Otherwise it calls setOn on the piece. reset
 * restores the open state.
 */
using UnityEngine;
using System.Collections;

public class GranAccept : MonoBehaviour {
    public spriteElement sprite;
    public int num;

    public bool Accept = true;
    public struct spriteElement {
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

	// Use this for initialization
	void Start () {
    
	}

    public void setLeftSprite() {
        Accept = true;
        transform.GetComponent<BoxCollider2D>().enabled = true;
        transform.GetComponent<SpriteRenderer>().sprite = sprite.sprite_left;
    }

    /// <summary>
    /// Needs a BoxController on the parent object, and forwards the dragged piece's own number
    /// rather than this target's.
    /// </summary>
    public void setRightSprite(int num_dragable)
    {
        transform.GetComponent<SpriteRenderer>().sprite = sprite.sprite_right;
        
        Accept = false;
        transform.GetComponent<BoxCollider2D>().enabled=false;

        transform.parent.gameObject.GetComponent<BoxController>().AddOne(num_dragable);
    }

    void setNum() { 
    }

    
    IEnumerator animation() {
        yield return new WaitForSeconds(0.5f);
    }

    public void reset() {
        setLeftSprite();
    }

    public void changeAccept(int num, GameObject dragableObject) {
        DragableController dragable = dragableObject.GetComponent<DragableController>();

        Debug.Log(string.Format("your log:{0}  change:{1}", num, sprite.num));
        // The int is widened to float before comparing, so num 3 matches a sprite.num of 3.0.
        if(sprite.num == num ){
            Accept = true;
            setRightSprite(dragable.num_dragable);

            dragable.setOff();
        }
        else
            dragable.setOn();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
