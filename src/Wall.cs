/*
 * Drives a wall segment that Start links to one of four player objects by its clone name, and
 * whose life is a count of physics steps. Each FixedUpdate lowers life and a tail timer,
 * deactivates the segment at zero, shakes it while its player is dead or fakedeath is set, and
 * pulls it toward nearby players while the timer runs. OnEnable clears motion and replays the
 * scale animation.
 */
using UnityEngine;

public class Wall : MonoBehaviour {

    Player PlayerScript;
    GameObject joueur;
    public string n;
    public bool fakedeath = false;
    GameObject[] players;
    public bool loosetail = false;
    public int loosetailtimer = 0;
    public Rigidbody _rigidbody;
    Color lerpedColor;
    Renderer rend;
    public int life = 50;

    void Start() {
        n = name;
        if (n == "Wall1(Clone)") {
            joueur = GameObject.Find("Joueur1");
        } else if (n == "Wall2(Clone)") {
            joueur = GameObject.Find("Joueur2");
        } else if (n == "Wall3(Clone)") {
            joueur = GameObject.Find("Joueur3");
        } else if (n == "Wall4(Clone)") {
            joueur = GameObject.Find("Joueur4");
        }
        PlayerScript = joueur.GetComponent<Player>();
    }

    void OnEnable() {
        if (PlayerScript != null) {
            // Unity calls OnEnable before Start, so on the first enable PlayerScript is still null
            // and life keeps its field value; later enables give 50 plus 10 per food, e.g. 3 foods
            // give 80 steps.
            life = 50 + 10 * PlayerScript.foodeaten;
        }
        _rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
        _rigidbody.angularVelocity = new Vector3(0.0f, 0.0f, 0.0f);
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        GetComponent<Animation>().PlayQueued("scale cube");
    }
    void FixedUpdate() {
        life -= 1;
        loosetailtimer -= 1;
        if (loosetailtimer > 0) {
            loosetail = true;
        }
        else {
            loosetail = false;
        }
        if (life <= 0) {
            gameObject.SetActive(false);
        }
        if (PlayerScript.alive == false || fakedeath == true) {
            // Integer Random.Range excludes the upper bound, so each axis is -1, 0 or 1; the large
            // life below keeps the segment from expiring meanwhile.
            Vector3 fforce = new Vector3(Random.Range(-1, 2), Random.Range(-1, 2), 0);

            if (this != null) {
                GetComponent<Rigidbody>().AddRelativeForce(fforce);
            }

            life = 50000;
        }
        if (loosetail == true) {
            players = GameObject.FindGameObjectsWithTag("Player");
            foreach (GameObject player in players) {
                float dist = Vector3.Distance(player.transform.position, transform.position);
                if (dist <= 3) {
                    Vector3 attForce = player.transform.position - transform.position;
                    // The pull is 2 at contact and falls to 1 at the 3-unit edge.
                    GetComponent<Rigidbody>().AddForce(attForce.normalized * (1 - dist / 6) * 2);
                }
            }
        }
        if (this && !GetComponent<Animation>().IsPlaying("scale cube")) {
            transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        }
    }
    public void uplife(int foodeaten) {
        life = life + (10 * foodeaten);
    }

    void OnTriggerEnter(Collider other) {
        if (other.tag == "OutWall") {
            life = 50;
            fakedeath = false;
            loosetail = false;
            loosetailtimer = 0;

            gameObject.SetActive(false);
        }
    }
}
