/*
 * Sets up three draggable pieces (top, left and right) for a new round. startNewGame gives each
 * piece's DragableController a number and a pair of sprites taken at that number from sprites1 and
 * sprites2, so both arrays need an entry at every number passed in. It also builds a list of
 * position indices and removes one random entry from it per piece. setObjectAnimate then starts
 * each piece's pauseBeforeAnimate coroutine.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectsController : MonoBehaviour {
    public AudioClip[] miss_click;
    public BoxController box;
    public GameObject top;
    public GameObject left;
    public GameObject right;

    public Sprite[] sprites1;
    public Sprite[] sprites2;

    public Vector3[] positions;

    public struct test {
        public int first;
        public int second;

        public test(int first ,int second )
        {
            this.first = first;
            this.second = second;
        }
    }

    public test[] testArray;

    // Use this for initialization
	void Start () {
	    
	}

    /// <summary>
    /// Draws up to ten random indices into positions and returns the first one not listed in
    /// positionsIsset. If all ten draws hit listed indices, the last draw is returned even though
    /// it is listed.
    /// </summary>
    int getPosition(List<int> positionsIsset) {
        int index = 0;

        for(int i  = 0 ; i<10; i++)
        {
            bool taken = false;
            // Range with int arguments excludes the upper bound, so index is always in range.
            index =  Random.Range(0,positions.Length);
            for (int j = 0; j < positionsIsset.Count; j++){
                if (positionsIsset[j] == index ) {
                    taken = true;
                    break;
                }
            }

            if (!taken) break;
        }
        return index;
    }

    public void startNewGame(int num_sprite,int num_sprite2,int num_sprite3)
    {
        Debug.Log(positions.ToString());
        // Starts with every index into positions, for example [0,1,2,3,4] when there are five
        // positions.
        List<int> positionsIsset = new List<int>(); 
        for (int i = 0; i < positions.Length; i++) {
            positionsIsset.Add(i);
        }

        int p = Random.Range(0, positionsIsset.Count-1);
        positionsIsset.RemoveAt(p);

        //set top
        if (Random.Range(0, 1) == 0)
            top.GetComponent<DragableController>().setNew(num_sprite, new[] { sprites1[num_sprite], sprites2[num_sprite] } );
        else
            top.GetComponent<DragableController>().setNew(num_sprite,new[] { sprites1[num_sprite],sprites2[num_sprite]  });

        p = Random.Range(0, positionsIsset.Count - 1); 
        positionsIsset.RemoveAt(p);

        //set left
        if (Random.Range(0, 1) == 0)
            left.GetComponent<DragableController>().setNew(num_sprite2, new[] { sprites1[num_sprite2], sprites2[num_sprite2] });
        else
            left.GetComponent<DragableController>().setNew(num_sprite2,  new[] { sprites1[num_sprite2], sprites2[num_sprite2] });

        p = Random.Range(0, positionsIsset.Count - 1); 
        positionsIsset.RemoveAt(p);
        //set right
        if (Random.Range(0, 1) == 0)
            right.GetComponent<DragableController>().setNew(num_sprite3, new[] { sprites1[num_sprite3], sprites2[num_sprite3] } );
        else
            right.GetComponent<DragableController>().setNew(num_sprite3, new[] { sprites1[num_sprite3], sprites2[num_sprite3] } );
    }

    public void setObjectAnimate() {

        // The coroutine is looked up by its method name on that component, so the string is
        // checked only at run time and must match the method's name exactly.
        top.GetComponent<DragableController>().StartCoroutine("pauseBeforeAnimate");
        left.GetComponent<DragableController>().StartCoroutine("pauseBeforeAnimate");
        right.GetComponent<DragableController>().StartCoroutine("pauseBeforeAnimate");

    }

    public void DragableAction(int num ){

    }

	// Update is called once per frame
	void Update () {
	   
	}
}
