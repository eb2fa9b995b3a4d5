/*
 * Zooms the camera in and out while G or H is held, by changing ResolutionSetter.UnitsSize and
 * sliding toward a zoom target or back to the start position. It also resets two camera animator
 * parameters on request.
 */
using UnityEngine;

public class CameraZoom_Point : MonoBehaviour {

    public GameObject ZoomPoint;
    public Vector3 camOrigin;
    public Camera cam;

    public float zoomAmount;
    public float movementSpeed;

    ResolutionSetter resSetter;


	// Use this for initialization
	void Start () {

        cam = GetComponent<Camera>();
        // This position is recorded once in Start, and zooming out moves back toward it.
        camOrigin = transform.position;
        resSetter = GetComponent<ResolutionSetter>();
	}

    // Update is called once per frame
    void Update()
    {
        // Zooming in shrinks UnitsSize by zoomAmount per second. The bound is checked before the
        // step, so the size can end slightly under 12.
        if (Input.GetKey(KeyCode.G))
            if (resSetter.UnitsSize > 12f)
            {
                resSetter.UnitsSize -= zoomAmount * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, ZoomPoint.transform.position, movementSpeed * Time.deltaTime);
                transform.position = new Vector3 (transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z,-10,0));
            }


        if (Input.GetKey(KeyCode.H))
            if (resSetter.UnitsSize < 19f)
            {
                resSetter.UnitsSize += zoomAmount * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, camOrigin, movementSpeed * Time.deltaTime);
                transform.position = new Vector3 (transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z,-10,0));
            }
    }
    public void ResetCamAnim() {
        Events._Inst.CameraAnim.SetInteger("Shake_State", 0);
    }
    public void ResetCamMenuAnimState() {
        Events._Inst.CameraAnim.SetBool("Gameplay", false);
    }
}
