/*
 * Moves the camera smoothly toward its target, shifted so that more of the view lies ahead of the
 * direction the target faces. The horizontal shift comes from the main target's y rotation. The
 * vertical shift comes from facing flags that the enabled yDirectionCamera writes each frame.
 */
using UnityEngine;

public class SmoothCamera2D : MonoBehaviour
{
	public Transform target;
	public GameObject mainTarget;
	public Camera myCamera;
	public float dampTime = 0.15f;

	private Vector3 velocity = Vector3.zero;

	public float predictionx;
	public float predictiony;

	public bool isFacingNord;
	public bool isFacingSud;

	void Update ()
	{
		// eulerAngles.y lies between 0 and 360. Between 10 and 170 neither branch runs, so
		// predictionx keeps its last value.
		if (mainTarget.transform.eulerAngles.y > 170)
		{
			predictionx = 1.5f;
		}
		else if (mainTarget.transform.eulerAngles.y < 10)
		{
			predictionx = -1.5f;
		}

		if (isFacingNord)
		{
			predictiony = -1.5f;
		}
		else if (isFacingSud)
		{
			predictiony = 1.5f;
		}
		else
		{
			predictiony = 0;
		}

		// delta is the distance from the viewport centre, at the target's depth, to the target, so
		// adding it would centre the target. Example: camera centre at x=3, target at x=5,
		// predictionx=1.5 gives a destination 0.5 to the right of the current camera x.
		Vector3 point = myCamera.WorldToViewportPoint(target.position);
		Vector3 delta = target.position - myCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
		Vector3 destination = transform.position - new Vector3(predictionx, predictiony, 0) + delta;
		transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);


	}
}
