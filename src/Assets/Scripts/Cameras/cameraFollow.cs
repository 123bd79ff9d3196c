/*
 * In Start, picks the object to follow by looking up the tag that matches mezzo. Every frame it
 * then snaps to that object's x and y at z=-10. If mezzo matches none of the four names, target
 * keeps the value set in the inspector.
 */
using UnityEngine;


public class cameraFollow : MonoBehaviour
{
	public string mezzo;
	
	public GameObject target;
	void Start()
	{
			if(mezzo == "bici")
			{
				target = GameObject.FindGameObjectWithTag("bike");
			}
			else if(mezzo == "macchina")
			{
				target = GameObject.FindGameObjectWithTag("car");
			}
			else if(mezzo == "moto")
			{
				target = GameObject.FindGameObjectWithTag("motorbike");
			}
			else if(mezzo == "piedi")
			{
				target = GameObject.FindGameObjectWithTag("man");
			}
	}
	void Update()
	{
		transform.position = new Vector3(target.transform.position.x, target.transform.position.y, -10);
	}
}
