/*
 * Drives one achievement icon from the shared StatTracker totals. Each frame, Update runs
 * Conditions, which compares the stats against the inspector thresholds and records each newly met
 * condition once. UnlockCheck then sets the Image sprite to match the unlock flag. Hovering the
 * icon writes its text into the shared TextMeshPro label.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AchievementManager : MonoBehaviour, IPointerEnterHandler
{
    private Achievement achievement;
    public TextMeshProUGUI textMeshProUGUI;

    [Header("Same number as the conditions checked")]
    [SerializeField]
    private int noOfConditions = 0;

    [Header("Check all conditions to be used")]
    [SerializeField]
    private bool nameCond = false;
    [SerializeField]
    private bool pointCond = false;
    [SerializeField]
    private bool customerCond = false;
    [SerializeField]
    private bool breadCond = false;
    [SerializeField]
    private bool toolCond = false;

    [SerializeField]
    private int points = 0;
    [SerializeField]
    private float customers = 0;
    [SerializeField]
    private float bread = 0;
    [SerializeField]
    private float tools = 0;
    private StatTracker stat;

    /// <summary>
    /// Only ever receives true entries and is never cleared, so its Count is how many conditions
    /// have been met so far.
    /// </summary>
    List<bool> conditions = new List<bool>();

    [Header("Type here on what to display on text")]
    [TextArea]
    [SerializeField]
    private string text;
    [SerializeField]
    private Sprite notUnclocked;
    [SerializeField]
    private Sprite unlocked;

    // Start is called before the first frame update
    void Start()
    {
        achievement = new Achievement();
        stat = StatTracker.instance;
    }

    // Update is called once per frame
    void Update()
    {
        Conditions();
        UnlockCheck();
        Debug.Log(achievement.EarnedAchievement().ToString() + this.gameObject.name);
        Debug.Log(conditions.Count);
    }

    private void Conditions()
    {
        // Each met condition clears its own flag, so it adds exactly one entry and is skipped from
        // then on; e.g. once stat.points reaches points, pointCond becomes false and later frames
        // ignore it.
        if (nameCond is true && stat.name is not "")
        {
            conditions.Add(true);
            nameCond = false;
        }
        if (pointCond is true && stat.points >= points)
        {
            conditions.Add(true);
            pointCond = false;
        }
        if (customerCond is true && stat.customers >= customers)
        {
            conditions.Add(true);
            customerCond = false;
        }
        if (breadCond is true && stat.bread >= bread)
        {
            conditions.Add(true);
            breadCond = false;
        }
        if (toolCond is true && stat.tools >= tools)
        {
            conditions.Add(true);
            toolCond = false;
        }
        // noOfConditions must match the number of checked flags. With pointCond and breadCond
        // checked and 2 entered, meeting both makes Count 2 and unlocks. With 0 entered, it
        // unlocks on the first frame.
        if (noOfConditions == conditions.Count)
            achievement.unlocked = true;
    }

    public void UnlockCheck()
    {
        // Runs every frame, so the sprite always follows the current flag.
        if (achievement.EarnedAchievement())
        {

            this.gameObject.GetComponent<Image>().sprite = unlocked;
        }
        else
        {
            this.gameObject.GetComponent<Image>().sprite = notUnclocked;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        textMeshProUGUI.text = text;
    }
}
