/*
 * Scrolls two background tiles in one direction every physics step, wrapping them to make an
 * endless backdrop. Start must run first: it reads the x gap between the tiles, sets end_x and
 * start_x one gap either side of left_x, and scales speed. FixedUpdate then hands each step to
 * moveBackgroundLeft or moveBackgroundRight, depending on right.
 */
using UnityEngine;

/// <summary>
/// Loops two background tiles: both slide by the same amount each fixed step, and a tile past
/// end_x jumps to start_x at the far end.
/// </summary>
public class CameraController : MonoBehaviour
{
    public GameObject bcg1;
    public GameObject bcg2;
    public float speed;
    private bool current_bcg1;
    /// <summary>
    /// Replaced in Start by the x distance from bcg1 to bcg2, so any inspector value is lost.
    /// </summary>
    public float scale_x;
    public bool right;
    private Vector3 transform_bcg1;
    private Vector3 transform_bcg2;
    private float end_x;
    private float start_x;
    private float pos_translate;
    public float left_x = 0.4f;
    public float bcg_z = 6;

    // Use this for initialization
    void Start()
    {
        current_bcg1 = true;
        // Within FixedUpdate, Time.deltaTime equals fixedDeltaTime, so each step moves speed times
        // fixedDeltaTime squared: speed 5 at 0.02 gives 0.002.
        speed *= Time.fixedDeltaTime;

        if (!right)
        {
            // Tiles at 0 and 20 with left_x 0.4 give scale_x 20, end_x -19.6, start_x 20.4.
            scale_x = bcg2.transform.position.x - bcg1.transform.position.x;
            end_x = left_x - scale_x;
            start_x = left_x + scale_x;
        }
        else
        {
            // Tiles at 0 and 20 give scale_x 20, end_x 20.4, start_x -19.6.
            scale_x = bcg2.transform.position.x - bcg1.transform.position.x;
            // Negated so that subtracting pos_translate in moveBackgroundRight moves the tiles
            // toward larger x.
            speed *= -1;
            end_x = left_x + scale_x;
            start_x = left_x - scale_x;
        }
        // Only z is set here, and later writes replace only x and y, so every repositioned tile
        // stays at bcg_z.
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

        pos_translate = speed * Time.deltaTime;
        // Skipped while the other tile already sits at start_x, so the two never share it.
        if (bcg1.transform.position.x <= end_x && bcg2.transform.position.x != start_x)
        {
            // The shared shift below subtracts pos_translate again, so a recycled tile ends this
            // step at start_x minus twice pos_translate.
            transform_bcg1.x = start_x - pos_translate;
            transform_bcg1.y = bcg1.transform.position.y;
            bcg1.transform.position = transform_bcg1;
        }
        else if(bcg2.transform.position.x <= end_x)
        {
            if (bcg1.transform.position.x != start_x)
            {
                transform_bcg2.x = start_x - pos_translate;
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

        // These checks run in order, so at most one tile jumps per step, and neither tile moves in
        // a step that has a jump.
        if (bcg1.transform.position.x > end_x)
        {
            transform_bcg1.x = start_x;
            transform_bcg1.y = bcg1.transform.position.y;
            bcg1.transform.position = transform_bcg1;
        }
        else if (bcg2.transform.position.x > end_x)
        {
            transform_bcg2.x = start_x;
            transform_bcg2.y = bcg2.transform.position.y;
            bcg2.transform.position = transform_bcg2;
        }
        else
        {

            // Both tiles shift only when neither is past end_x, and with the negated speed this
            // adds to x.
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
