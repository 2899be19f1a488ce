/*
 * Moves a Rigidbody character from keyboard input and drives its Animator. Each frame HandleInput
 * rebuilds movementForce from A/D and W, and Update then applies it and clamps horizontal speed to
 * maxSpeed. The grounded flag is set by touching "Ground" triggers or "Obstacle" collisions and
 * cleared on exit. It gates jumping and horizontal damping, and is mirrored into the Animator's
 * "Grounded" and "Jumping" parameters.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	
	private float maxSpeed = 3f;
	private Rigidbody rb;
	private Animator animator;
	private Vector3 movementForce;
	private bool grounded;
	
	void Start () {
		rb = GetComponent<Rigidbody>();
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		HandleInput();
 
		rb.AddForce(movementForce);
		
		if (Mathf.Abs(rb.velocity.x) > maxSpeed) {
			// Dividing velocity.x by its absolute value gives its sign, so -4.5 becomes -3 while y
			// and z are kept.
			rb.velocity = new Vector3(rb.velocity.x / Mathf.Abs(rb.velocity.x) * maxSpeed, rb.velocity.y, rb.velocity.z); // limits maximum speed
		}
	}
	
	/*
	 * controls walking/jump animations
	 */
	private void HandleInput () {
		movementForce = Vector3.zero;
		
		animator.SetBool("Moving", false);
		
		if (Input.GetKey(KeyCode.A)) {
			movementForce += Vector3.left * 40;
			if (Input.GetKeyDown(KeyCode.A)) {
				transform.LookAt(transform.position + Vector3.forward); // look left
			}
			animator.SetBool("Moving", true);
		}
		if (Input.GetKey(KeyCode.D)) {
			movementForce += Vector3.right * 40;
			if (Input.GetKeyDown(KeyCode.D)) {
				transform.LookAt(transform.position + Vector3.back); // look right
			}
			animator.SetBool("Moving", true);
		}
		
		if (grounded) {
			rb.AddForce(new Vector3(-rb.velocity.x*6, 0 ,0)); // stop horizontal velocity after key is realesed
		}
		
		if (Input.GetKeyDown(KeyCode.W) && grounded) { // jump
			if (rb.velocity.y <= 0) {
				// movementForce is zeroed on the next call, so the jump is a single-frame push;
				// velocity.y <= 0 blocks jumping while still rising.
				movementForce += Vector3.up * 500;	
				grounded = false;
				animator.SetBool("Jumping", true);
			}
		}
	}
	
	void OnTriggerStay(Collider col) {
		string tag = col.tag;
		
		if (tag == "Ground") {
			grounded = true;
			animator.SetBool("Grounded", true);
			animator.SetBool("Jumping", false);
		}
	}
	
	void OnTriggerExit(Collider col) {
		if (col.tag == "Ground") {
			grounded = false;
			animator.SetBool("Grounded", false);
		}
	}
	
	void OnCollisionStay(Collision col) {
		string tag = col.gameObject.tag;
		
		if (tag == "Obstacle") {
			grounded = true;
			animator.SetBool("Grounded", true);
			animator.SetBool("Jumping", false);
		}
	}

	void OnCollisionExit(Collision col) {
		string tag = col.gameObject.tag;
		
		if (tag == "Ground" || tag == "Obstacle") {
			grounded = false;
			animator.SetBool("Grounded", false);
		}	
	}
}
