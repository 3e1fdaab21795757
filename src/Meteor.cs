using UnityEngine;

public class Meteor : MonoBehaviour {
	GameObject Instancex;
	private Vector3 _pos;	//world transform position (current)
	/// <summary>
	/// Counts frames, not seconds. At 60 fps, 5000 frames is about 83 s, so the 20 s timerlife
	/// usually removes the meteor first.
	/// </summary>
	private int life = 5000;
	private float timerlife = 20;
	// Use this for initialization
	void Start () {
		// Pushed once at start, relative to the meteor's own axes, so its rotation decides the
		// fall direction.
		var direction = new Vector3(-100, -100, 0);	
		if (this != null)
		{
			GetComponent<Rigidbody>().AddRelativeForce(direction);
		}

	}
	
	// Update is called once per frame
	void Update () {
		timerlife -= Time.deltaTime;
		if (timerlife <= 0) {
			Destroy (this.gameObject);
		}
		_pos = transform.position;
		life--;
		// Reached only once, because life keeps decreasing past zero.
		if (life == 0) {
			DestroyImmediate(this.gameObject);
		}
	}
	private void Explosion()	//create prefab explosion at transform
	{
		Instancex = Instantiate (Resources.Load ("Small explosion")) as GameObject;
		Instancex.transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);//instantiate explosion at correct position
	}
	private void ExplosionBlast() {
		float radius = 10f;
		float power = 150f;
		// _pos is refreshed each Update, so the blast centres on the last frame's position, lifted
		// 3 units and flattened to z = 0.
		Vector3 pos = _pos;
		pos.z = 0f;
		pos.y = pos.y + 3f;  //explosion be out from seat height
		Collider[] colliders = Physics.OverlapSphere (pos, radius);
		foreach (Collider hit in colliders) {
			if (hit && hit.GetComponent<Rigidbody> ()) {	//add force on all explosion item
				hit.GetComponent<Rigidbody>().AddExplosionForce(power, pos, radius, 3.0F);
			}
		}
	}
	/// <summary>
	/// Food, bonus and the outer wall pass through. Anything else explodes the meteor and pushes
	/// nearby rigidbodies.
	/// </summary>
	void OnTriggerEnter (Collider other) {	//OnTriggerEnter tells us when we have collided with another gameObject. 
		//collide with anything but food, bonus or outer wall
		if (other.name != "Food(Clone)" && other.name != "Bonus(Clone)" && other.tag != "OutWall")
		{
			Explosion ();
			ExplosionBlast ();
			Destroy (this.gameObject);
		}
	}
}
