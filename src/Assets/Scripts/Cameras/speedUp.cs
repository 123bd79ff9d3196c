/*
 * Raises the speed-up flag on mainCharacterSpeed when the button is pressed. Nothing in this class
 * clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class speedUp : MonoBehaviour, IPointerDownHandler
{
	public GameObject myButton;
	public GameObject GameManager;

    public void OnPointerDown(PointerEventData eventData)
    {
		GameManager.GetComponent<mainCharatcherSpeed>().SpeedUp();
    }
}
