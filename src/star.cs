/*
 * Moves a short-lived projectile: pushed once at Start, pulled each frame toward every
 * Player-tagged object within maxSVGravityDist, and destroyed after ten seconds. On touching
 * anything other than food, bonus or OutWall, it spawns an explosion effect, blasts nearby
 * rigidbodies and destroys itself.
 */
using UnityEngine;

public class star : MonoBehaviour {

    GameObject n;
    Vector3 _pos;

    GameObject[] players;
    public Player Playerscript;
    public float maxGravDist = 0.01f;
    public float maxGravity = 2f;
    public float maxSVGravityDist = 400f;

    private float timerlife = 10.0f;


    // Use this for initialization
    void Start() {
        Vector3 fforce = new Vector3(100, -100, 0);
        if (this != null) {
            GetComponent<Rigidbody>().AddRelativeForce(fforce);
        }
        players = GameObject.FindGameObjectsWithTag("Player");
    }

    // Update is called once per frame
    void Update() {
        _pos = transform.position;
        timerlife -= Time.deltaTime;
        if (timerlife <= 0f)
            Destroy(gameObject);
        players = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject player in players) {
            float dist = Vector3.Distance(player.transform.position, transform.position);
            Playerscript = player.GetComponent<Player>();
            if (dist <= maxSVGravityDist) {
                Vector3 attForce = player.transform.position - transform.position;
                // The pull falls linearly to zero at maxSVGravityDist; with defaults, a player 200
                // units away gives 2 × 0.5 = 1.
                GetComponent<Rigidbody>().AddForce(attForce.normalized * (1 - dist / maxSVGravityDist) * maxGravity);
            }
        }
    }

    void Explosion() {
        n = (GameObject)Instantiate(Resources.Load("Small explosion"));
        n.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }

    void ExplosionBlast() {
        float radius = 10.0F;
        float power = 150.0F;
        // The position stored in the last Update is raised by 3 and flattened onto z = 0 to place
        // the blast centre.
        Vector3 explosionPos = _pos;
        explosionPos.z = 0;
        explosionPos.y += 3;

        Collider[] hitColliders = Physics.OverlapSphere(explosionPos, radius);
        foreach (Collider hit in hitColliders) {
            // The upwards modifier of 3 makes the blast also push hit bodies upward.
            if (hit && hit.GetComponent<Rigidbody>())
                hit.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3.0f);
        }
    }

    void OnTriggerEnter(Collider other) {
        if (other.name != "Food(Clone)" && other.name != "Bonus(Clone)" && other.tag != "OutWall") {
            Debug.Log("allo");
            Explosion();
            ExplosionBlast();
            Destroy(gameObject);
        }
    }
}
