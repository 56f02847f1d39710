/*
 * Spins this transform around its own y axis: while the left mouse button is held it turns with
 * each frame's drag, otherwise it turns sensitivity degrees per frame.
 */
using UnityEngine;

public class rotateCar : MonoBehaviour {
    public float sensitivity;
    private Vector3 mouseReference;
    private Vector3 mouseOffset;
    private Vector3 rotation;
    // Start is called before the first frame update
    void Start() {
        rotation = Vector3.zero;
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            mouseReference = Input.mousePosition;
        }
        if (Input.GetMouseButton(0)) {
            mouseOffset = (Input.mousePosition - mouseReference);
            // Horizontal and vertical drags both feed y. For example, a move of 3 right and 2 up
            // at sensitivity 0.5 gives -2.5 degrees. The reference then resets, so each frame uses
            // only that frame's movement.
            rotation.y = -(mouseOffset.x + mouseOffset.y) * sensitivity;
            transform.Rotate(rotation);
            mouseReference = Input.mousePosition;
        } else {
            transform.Rotate(Vector3.up * sensitivity);
        }
    }
}
