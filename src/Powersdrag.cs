/*
 * Scrolls the power-up strip sideways with mouse or touch drags that begin in the bottom eighth of
 * the screen. While pressed, the strip follows each frame's horizontal movement; after release it
 * keeps sliding with the last speed, shrinking 5% per frame. Past x ±4.6 it eases back toward the
 * edge rather than stopping hard.
 */
using UnityEngine;

public class Powersdrag : MonoBehaviour {
    public GameObject Powespack;
    public static Powersdrag Mee;
    float Pos1;
    float Pos2;

    bool ishold = false;
    public float diff = 0;

    private float xdiff;
    private float initx;
    private float offset;
    private float Maxlimit;
    private float Minlimit;
    public bool onpress = false;
    private float limit1 = 4.6f;
    private float limit2 = -4.6f;

    public bool isMoving = false;
    void Start() {
        Mee = this;
    }

    void Update() {
        // Screen.height / 8 is integer division, so the band is rounded down.
        if (Input.mousePosition.y < Screen.height / 8 && Input.GetMouseButtonDown(0)) {
            onpress = true;
            initx = Input.mousePosition.x;
        }

        if (Input.GetMouseButtonUp(0)) {
            onpress = false;
        }

        if (onpress) {      
            xdiff = Input.mousePosition.x - initx;
            initx = Input.mousePosition.x;
            // Offset is applied times 5 below, so a 100-pixel move shifts the strip 2.65 units.
            offset = xdiff * 0.0053f;
            // isMoving only changes while pressed and keeps its last value after release.
            if(xdiff < 0.1f && xdiff > (-0.1f))
            {
                isMoving = false;
            }
            else
            {
                isMoving = true;
            }
        }
        else {
            // Coasting decays per frame, so the distance depends on frame rate.
            offset = offset*0.95f;
        }

        Powespack.transform.position = new Vector3(offset * 5 + Powespack.transform.position.x,
                                                        Powespack.transform.position.y,Powespack.transform.position.z);

        // Each frame covers 10 * deltaTime of the gap to the edge, about a sixth at 60 fps.
        if (Powespack.transform.position.x >= limit1) {
            Powespack.transform.position = Vector3.Lerp(Powespack.transform.position, 
                                                        new Vector3(limit1, Powespack.transform.position.y,Powespack.transform.position.z), 10 * Time.deltaTime);
        }

        if (Powespack.transform.position.x <= limit2) {
            Powespack.transform.position = Vector3.Lerp(Powespack.transform.position,
                                                        new Vector3(limit2, Powespack.transform.position.y,Powespack.transform.position.z), 10 * Time.deltaTime);
        }


    }
}
