/*
 * Shows this object's description in a shared label when a pointer presses on it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class DescriptionScript : MonoBehaviour, IPointerDownHandler
{
    [SerializeField]TextMeshProUGUI text;
    [TextArea]
    [SerializeField]string description;
    public void OnPointerDown(PointerEventData eventData)
    {
        text.text = description;
    }
}
