/*
 * Ramps the player's Animator speed while the up or down flag is set. The flags are raised and
 * cleared through the public methods that buttons call. Each frame, speed rises by 0.01 up to a
 * cap of 1.3, or falls by 0.01 until it is 0.1 or below and then snaps to 0. If both flags are
 * set, the two changes cancel out.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainCharatcherSpeed : MonoBehaviour
{
	public Animator anim;
	public bool speedUp;
	public bool speedDown;
	public float mySpeed;
	public float slowing_speed = 0.01f;

	public void SpeedUp()
	{
		speedUp = true;
	}
	public void StopSpeedUp()
	{
		speedUp = false;
	}

	public void SpeedDown()
	{
		speedDown = true;
	}
	public void StopSpeedDown()
	{
		speedDown =false;
	}
	void Start()
	{
		speedUp = false;
		speedDown = false;
	}

	void Update()
	{
		if(speedUp)
		{
			if(anim.speed < 1.3f)
			{
				anim.speed += slowing_speed;
			}
			else
			{
				anim.speed = 1.3f;
			}
		}
		if(speedDown)
		{
			if(anim.speed > 0.1)
			{
				anim.speed -= slowing_speed;
			}
			else
			{
				anim.speed = 0;
			}
		}
		// anim is read on every frame, so it has to be assigned before the first Update.
		mySpeed = anim.speed;
	}
}
