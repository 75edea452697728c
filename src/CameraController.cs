using UnityEngine;

/// <summary>
/// Loops two background tiles: both slide by the same amount each fixed step, and a tile past sp
/// jumps to sp_up at the far end.
/// </summary>
public class CameraController : MonoBehaviour
{
    public GameObject bcg1;
    public GameObject bcg2;
    public float speed;
    private bool current_bcg1;
    public float scale_x;
    public bool right;
    private Vector3 transform_bcg1;
    private Vector3 transform_bcg2;
    private float sp;
    private float sp_up;
    private float pos_translate;
    public float left_x = 0.4f;
    public float bcg_z = 6;

    // Use this for initialization
    void Start()
    {
        current_bcg1 = true;
        speed *= Time.fixedDeltaTime;

        if (!right)
        {
            // Tiles at 0 and 20 with left_x 0.4 give scale_x 20, sp -19.6, sp_up 20.4.
            scale_x = bcg2.transform.position.x - bcg1.transform.position.x;
            sp = left_x - scale_x;
            sp_up = left_x + scale_x;
        }
        else
        {
            // Tiles at 0 and 20 give scale_x 20, sp 20.4, sp_up -19.6.
            scale_x = bcg2.transform.position.x - bcg1.transform.position.x;
            // Negated so the shared "x - pos_translate" moves the tiles rightward.
            speed *= -1;
            sp = left_x + scale_x;
            sp_up = left_x - scale_x;
        }
        // Each move writes these z values, so both tiles are held at depth bcg_z.
        transform_bcg1 = new Vector3(0, 0, bcg_z);
        transform_bcg2 = new Vector3(0, 0, bcg_z);
    }

    void FixedUpdate()
    {
        moveBackground();
    }

    void moveBackground()
    {
        if (right)
        {
            moveBackgroundRight();
        }
        else
        {
            moveBackgroundLeft();
        }
    }

    void moveBackgroundLeft()
    {
        transform_bcg1.x = 0;
        transform_bcg1.y = 0;
        transform_bcg2.x = 0;
        transform_bcg2.y = 0;

        // Inside FixedUpdate, Time.deltaTime is the fixed timestep, so every step moves equally.
        pos_translate = speed * Time.deltaTime;
        // Skipped while the other tile already sits at sp_up, so the two never share it.
        if (bcg1.transform.position.x <= sp && bcg2.transform.position.x != sp_up)
        {
            transform_bcg1.x = sp_up - pos_translate;
            transform_bcg1.y = bcg1.transform.position.y;
            bcg1.transform.position = transform_bcg1;
        }
        else if(bcg2.transform.position.x <= sp)
        {
            if (bcg1.transform.position.x != sp_up)
            {
                transform_bcg2.x = sp_up - pos_translate;
                transform_bcg2.y = bcg2.transform.position.y;
                bcg2.transform.position = transform_bcg2;
            }
        }
        transform_bcg1.x = bcg1.transform.position.x - pos_translate;
        transform_bcg1.y = bcg1.transform.position.y;
        bcg1.transform.position = transform_bcg1;

        transform_bcg2.x = bcg2.transform.position.x - pos_translate;
        transform_bcg2.y = bcg2.transform.position.y;
        bcg2.transform.position = transform_bcg2;
    }

    void moveBackgroundRight()
    {

        transform_bcg1.x = 0;
        transform_bcg1.y = 0;
        transform_bcg2.x = 0;
        transform_bcg2.y = 0;

        // On a wrap step neither tile slides.
        if (bcg1.transform.position.x > sp)
        {
            transform_bcg1.x = sp_up;
            transform_bcg1.y = bcg1.transform.position.y;
            bcg1.transform.position = transform_bcg1;
        }
        else if (bcg2.transform.position.x > sp)
        {
            transform_bcg2.x = sp_up;
            transform_bcg2.y = bcg2.transform.position.y;
            bcg2.transform.position = transform_bcg2;
        }
        else
        {

            pos_translate = speed * Time.deltaTime;
            transform_bcg1.x = bcg1.transform.position.x - pos_translate;
            transform_bcg1.y = bcg1.transform.position.y;
            bcg1.transform.position = transform_bcg1;

            transform_bcg2.x = bcg2.transform.position.x - pos_translate;
            transform_bcg2.y = bcg2.transform.position.y;
            bcg2.transform.position = transform_bcg2;
        }
    }
}
