using UnityEngine;

public class TouchLogicV3 : MonoBehaviour {
    /// <summary>
    /// Static, so every instance shares it; it holds the index of the touch now being dispatched
    /// and only means something inside the handlers called from the loop below.
    /// </summary>
    public static int currTouch = 0;
    [HideInInspector]
    public int touch2Watch = 64;

    public virtual void Update() {
        if (Input.touches.Length <= 0) {
            OnNoTouches();
        }else {   // Input.touches.Length > 0
            // for every touch make sure this script is aware if the event lies within it's collider bounds, if multiple scripts set multiple versions of this variable
            // but globaly currTouch is always getting overwritten, this is a silly work around but works...
            // This variable is meant to be accessed only within Start, Stay and End calls (or if only a few casses exist in the other functions)
            for (int i = 0; i < Input.touchCount; i++) {
                currTouch = i;
                // Objects without a GUITexture get only the Anywhere callbacks; Began, Ended and
                // Moved need a hit inside its bounds.
                if (gameObject.GetComponent<GUITexture>() != null) {

                    if (gameObject.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)) { // only touches within the boundries of the guitexture
                        if (Input.GetTouch(i).phase == TouchPhase.Began) { // were back in business
                            OnTouchBegan();
                            touch2Watch = currTouch; // which finger were watching
                        }

                        if (Input.GetTouch(i).phase == TouchPhase.Ended)
                            OnTouchEnded();

                        if (Input.GetTouch(i).phase == TouchPhase.Moved)
                            OnTouchMoved();
                    }
                }
                // Anywhere callbacks fire for every touch in that phase, hit or not; Stationary
                // has no hit-tested counterpart.
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                    OnTouchBeganAnywhere();

                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    OnTouchEndedAnywhere();

                if (Input.GetTouch(i).phase == TouchPhase.Moved)
                    OnTouchMovedAnywhere();

                if (Input.GetTouch(i).phase == TouchPhase.Stationary)
                    OnTouchStayedAnywhere();
            }
        }
    }

    public virtual void OnNoTouches() {
    }

    public virtual void OnTouchBegan() {
        // Overrides need not call base; this only prints a reminder.
        print(transform.name + " is not using OnTouchBegan");
    }

    public virtual void OnTouchEnded() {
    }

    public virtual void OnTouchMoved() {
    }

    public virtual void OnTouchBeganAnywhere() {
    }

    public virtual void OnTouchEndedAnywhere() {
    }

    public virtual void OnTouchMovedAnywhere() {
    }

    public virtual void OnTouchStayedAnywhere() {
    }
}
