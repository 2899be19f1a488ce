using UnityEngine;

public class MonsterMovement : MonoBehaviour {
	
	private float maxSpeed = 1f;
	private Rigidbody rb;
	private Vector3 movementForce;
	private GameObject player;
	private bool grounded;
	private bool mustJump;
	private bool canJump;
	private bool handle = true;
	
	// set variables
	void Start () {
		rb = GetComponent<Rigidbody>();
		// The player is looked up by name once, so an object named "Haydar" must exist when this
		// monster starts.
		player = GameObject.Find("Haydar");
	}
	
	// add forces
	void Update () {
		// handle is false while touching another Monster; movementForce is reset only in HandleAI,
		// so the last force, jump included, keeps being applied.
		if (handle) {
			HandleAI();
		}

		rb.AddForce(movementForce);
		
		// Dividing by the absolute value keeps the sign, and it only runs when |x| > maxSpeed, so
		// it never divides by zero.
		if (Mathf.Abs(rb.velocity.x) > maxSpeed) {
			rb.velocity = new Vector3(rb.velocity.x / Mathf.Abs(rb.velocity.x) * maxSpeed, rb.velocity.y, rb.velocity.z);
		}
		if (rb.velocity.y > maxSpeed * 7) {
			rb.velocity = new Vector3(rb.velocity.x, 7 * maxSpeed, rb.velocity.z);
		}
	}
	
	private void HandleAI () {
		movementForce = Vector3.zero;
		
		Vector3 v = player.transform.position - transform.position; // direction vector of player
		
		if (v.x < 0) {
			movementForce += Vector3.left * 40;
		} else {
			movementForce += Vector3.right * 40;
		}
		
		if (rb.velocity.x >= 0) { // x velocity determines direction of the monster (not its orientation)
			transform.rotation = Quaternion.Euler(new Vector3(0, 180f, 0)); // sit left-to-right
		} else {
			transform.rotation = Quaternion.Euler(Vector3.zero); // sit right-to-left
		}
		
		if (grounded) {
			// Horizontal braking proportional to speed, applied only on the ground.
			rb.AddForce(new Vector3(-rb.velocity.x*8, 0 ,0));
		}
		
		if (mustJump && grounded) { // jump when there are obstacles but only if it is on the ground
			if (rb.velocity.y <= 0) {
				// Scaling by mass gives the same jump height for any monster mass.
				movementForce += Vector3.up * 400 * rb.mass;	
				grounded = false;
				mustJump = false;
			}
		}
	}
	
	void OnTriggerEnter (Collider col) {
		if (col.tag == "Ground") {
			grounded = true;
		}
		
		if (col.tag == "Obstacle") { // if there is an obstacle in front of us we need to jump
			Vector3 v = player.transform.position;
			
			// The product is non-negative when the player and the obstacle lie on the same side of
			// the monster.
			if ((v.x - transform.position.x)*(col.transform.position.x - transform.position.x) >= 0) { // isn't the obstacle following us?
				if (transform.position.y - col.transform.position.y < 0.74f) {
					mustJump = true;
				}
			}
		}
		
		if (col.tag == "kalkan") {
			dead();
			print(GameObject.Find("box").transform.position.y);
			GameObject.Find("box").transform.position = new Vector3(0, 100, 0);
		}
	}
	
	void OnTriggerStay (Collider col) {
		if (col.tag == "Obstacle") {
			if (rb.velocity.magnitude < 0.5) { // if we are not moving that means we cannot jump we need to on when there is an obstacle behind us
				mustJump = true;	
			}
		}
		
		if (col.tag == "Ates") {
			dead();
			Destroy(col.gameObject);
		}
	}
	
	void OnTriggerExit (Collider col) {
		if (col.tag == "Ground") {
			grounded = false;
		}
	}
	
	void OnCollisionStay(Collision col) {
		if (col.gameObject.tag == "Obstacle") {
			grounded = true;
		}	
		
		if (col.gameObject.tag == "Monster") {
			handle = false;
		}
	}

	void OnCollisionExit(Collision col) {
		if (col.gameObject.tag == "Obstacle") {
			grounded = false;
		}
		
		if (col.gameObject.tag == "Monster") {
			handle = true;
		}
	}
	
	/// <summary>
	/// Destroy takes effect at the end of the frame, so the monster is first moved 1200 units away
	/// on every axis.
	/// </summary>
	void dead () {
		transform.position += Vector3.one * 1200;
		Destroy(gameObject);
	}
}
