/*
 * Copies its inspector text into the assigned TextMeshPro label once at Start.
 */
using TMPro;
using UnityEngine;

public class TextArea : MonoBehaviour
{
    public TextMeshProUGUI tmPro;

    [TextArea]
    public string text;

    private void Start()
    {
        tmPro.text = text;
    }
}
