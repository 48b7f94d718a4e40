/*
 * Refreshes the menu's name and lifetime statistics labels every frame from GameManager's name and
 * StatTracker's totals.
 */
using UnityEngine;
using TMPro;

public class MenuSettingScript : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI nameText;
    [SerializeField] TextMeshProUGUI pointStat;
    [SerializeField] TextMeshProUGUI breadStat;
    [SerializeField] TextMeshProUGUI toolStat;
    [SerializeField] TextMeshProUGUI cutomerStat;

    void Update()
    {
        // Reading every frame means values loaded or changed elsewhere appear without any
        // notification.
        nameText.text = GameManager.instance.name;
        pointStat.text = $"Total Points Gained {StatTracker.instance.totalScore}";
        breadStat.text = $"Total Bread Served {StatTracker.instance.bread}";
        toolStat.text = $"Total Utensils cleaned {StatTracker.instance.tools}";
        cutomerStat.text = $"Total Customers Left {StatTracker.instance.customers}";
    }
}
