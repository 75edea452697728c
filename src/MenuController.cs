using UnityEngine;

public class MenuController : MonoBehaviour
{
    public GameObject backImg;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Shows the backdrop together with the menu; setOff hides both.
    /// </summary>
    public void setOn()
    {
        backImg.SetActive(true);
        gameObject.SetActive(true);
    }

    public void setOff()
    {
        backImg.SetActive(false);
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
