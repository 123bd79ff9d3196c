/*
 * Copies this object's north and south facing flags into the camera's SmoothCamera2D every frame,
 * where they set the vertical look-ahead.
 */
using UnityEngine;

public class yDirectionCamera : MonoBehaviour
{
	public Camera myCamera;

	public bool isFacingNord;
	public bool isFacingSud;

	void Update()
	{
		myCamera.GetComponent<SmoothCamera2D>().isFacingNord = isFacingNord;
		myCamera.GetComponent<SmoothCamera2D>().isFacingSud = isFacingSud;
	}
}
