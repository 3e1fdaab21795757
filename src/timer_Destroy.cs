using UnityEngine;

public class timer_Destroy : MonoBehaviour {

    float timer_tmp = 2.5f;


    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        timer_tmp -= Time.deltaTime;
        // About 2.5 s after the first Update it is deactivated, not destroyed.
        if (timer_tmp <= 0)
            gameObject.SetActive(false);
    }
}
