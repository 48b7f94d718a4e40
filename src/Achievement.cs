/*
 * Holds one achievement's goal values and an unlocked flag; the constructor zeroes the goals, and
 * EarnedAchievement only reports that flag, which starts false.
 */
using TMPro;
using UnityEngine;

public class Achievement {
    
    public Achievement()
    {
        name = string.Empty;
        points = 0;
        customers = 0;
        tools = 0;
        bread = 0;
    }
    public string name;
    public int points;
    public float customers;
    public float bread;
    public float tools;
    public bool unlocked;

    public bool EarnedAchievement()
    {
        if(unlocked is true)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
