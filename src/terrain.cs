using UnityEngine;

/// <summary>
/// Only holds public values; Start and Update do nothing.
/// </summary>
public class terrain : MonoBehaviour {

    public Color col;
    public float colortmp = 6.5f;
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
}
