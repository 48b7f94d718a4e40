/*
 * Persistent singleton holding lifetime totals across runs, loaded from and saved to GameData. The
 * Update methods add to the totals on the shared instance, truncating float arguments toward zero.
 * At Start it triggers a load and copies the player's name from GameManager.
 */
using UnityEngine;

public class StatTracker :MonoBehaviour, IDataPersistence
{
    public static StatTracker instance;
    public string name;
    public int points, totalScore, customers, bread, tools;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;

            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        DataPersistenceManager.Instance.LoadGame();
        name = GameManager.instance.name;
    }
    public void LoadData(GameData data)
    {
        instance.tools = data.tools;
        instance.totalScore = data.totalScore;
        // Saved points are truncated to an int on load.
        instance.points = (int) data.points;
        instance.bread = data.bread;
        instance.customers = data.customers;
    }

    public void SaveData(ref GameData data)
    {
        data.points = instance.points;
        data.totalScore = instance.totalScore;
        data.customers = instance.customers;
        data.bread = instance.bread;
        data.tools = instance.tools;
    }

    public void UpdatePoints(float score)
    {
        // The value is cast before adding, so 12.9 adds 12. All these methods change instance, not
        // necessarily this object.
        instance.points += (int)score;
    }
    public void UpdateTotalScore(float score)
    {
        instance.totalScore += (int)score;
    }
    public void UpdateCustomers(float customers)
    {
        instance.customers += (int) customers;
    }
    
    public void UpdateBread(float bread)
    {
        instance.bread += (int) bread;
    }
    public void UpdateTools(float tools)
    {
        instance.tools += (int) tools;
    }
}
