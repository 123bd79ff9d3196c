/*
 * Slows another vehicle to a stop while any traveller with a different tag is inside this trigger,
 * then speeds it back up once the trigger is clear. The slowing and speeding happen by changing
 * `car`'s Animator speed in fixed steps, one step per call, not scaled by time.
 */
using UnityEngine;

public class carSpeed : MonoBehaviour
{
	public GameObject car;
	public bool isEntered = false;
	public float speed;
	/// <summary>
	/// Each call changes the speed by this amount. With the default 0.05, slowing from 1 takes
	/// about eighteen steps before the speed snaps to 0.
	/// </summary>
	public float slowing_speed = 0.05f;
	public string mainCharName;
	/// <summary>
	/// Colliders carrying this tag are ignored, so a vehicle's own collider does not stop it.
	/// </summary>
	public string thisTag;

	void Update()
	{
		speed = car.GetComponent<Animator>().speed;
		// When the trigger is clear, the speed rises by slowing_speed each frame until it reaches
		// 0.9, then it is set to 1.
		if (isEntered == false) {
			if (car.GetComponent<Animator> ().speed < 0.9) {
				car.GetComponent<Animator> ().speed += slowing_speed;
			} else {
				car.GetComponent<Animator> ().speed = 1;
			}
		}
	}

	void OnTriggerEnter2D (Collider2D col){
		if(col.tag != thisTag)
		{
			if (col.tag == "man" || col.tag == "car" || col.tag == "bike" || col.tag == "motorbike") {
				this.isEntered = true;
			}
		}
	}
	void OnTriggerStay2D (Collider2D col){
		if(col.tag != thisTag)
		{
			if (col.tag == "man" || col.tag == "car" || col.tag == "bike" || col.tag == "motorbike") {
				this.isEntered = true;
				// Runs every physics step while a traveller is inside. Once the speed is 0.1 or
				// below, it is set to 0.
				if (car.GetComponent<Animator> ().speed > 0.1) {
					car.GetComponent<Animator> ().speed -= slowing_speed;
				} else {
					car.GetComponent<Animator> ().speed = 0;
				}
			}
		}
	}
	void OnTriggerExit2D (Collider2D col){
		if(col.tag != thisTag)
		{
			if (col.tag == "man" || col.tag == "car" || col.tag == "bike" || col.tag == "motorbike") {
				// A single flag covers all travellers, so the first one to leave resumes
				// acceleration even if another is still inside.
				this.isEntered = false;
			}
		}
	}
}
