using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class speedUp : MonoBehaviour, IPointerDownHandler
{
	public GameObject myButton;

    public void OnPointerDown(PointerEventData eventData)
    {
    }
}
