using UnityEngine;

/// <summary>
/// Counts down the day, then scores it once, shows the win or lose panel, and adds the day's
/// numbers to lifetime stats.
/// </summary>
public class CompleteDay : MonoBehaviour
{
    private Time_Manager tm;

    [Header("Texts/Panels in Canvas")]
    public TMPro.TextMeshProUGUI winTotalScoreText;
    public TMPro.TextMeshProUGUI loseTotalScoreText;
    private float duration;
    public GameObject endDayPanel;
    public GameObject winPanel;
    public GameObject losePanel;
    private DifficultyScript difficulty;

    [Header("Saving score to a Scriptable Object")]
    [SerializeField]
    private ScriptableObjectCreation scoreSO;

    [Header("Audio Clips")]
    [SerializeField]
    private AudioClip winClip = null;
    [SerializeField]
    private AudioClip loseClip = null;

    private bool complete;


    // Start is called before the first frame update
    void Start()
    {
        tm = FindObjectOfType<Time_Manager>();
        duration = tm._dayDuration;

        difficulty = FindObjectOfType<DifficultyScript>();
        complete = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Uses scaled time, so a paused timeScale also pauses this countdown.
        duration -= Time.deltaTime;

        //Stats game when the timer is up
        if (duration <= 0 && complete == false)
        {
            complete = true;
            CompleteDayCalculation();
        }
    }

    //Calculates score to check for win or lose state
    public void CompleteDayCalculation()
    {
        // Must run before totalScore is read below. The stats grow before a win saves them.
        GameManager.instance.ScoreCalculation(difficulty.value);
        UpdateStats();

        //Win state
        if (GameManager.instance.totalScore >= difficulty.scoreClear)
        {
            Debug.Log("end day");
            winTotalScoreText.text = GameManager.instance.totalScore.ToString();
            winPanel.SetActive(true);

            AudioManager.instance.PauseBGM();
            AudioManager.instance.PlayOneShot(winClip);

            // Only a higher score replaces the stored best.
            if (GameManager.instance.totalScore > scoreSO.score)
            {
                scoreSO.score = GameManager.instance.totalScore;
            }

            // Freezing time happens before saving; the save is only made on a win.
            Time.timeScale = 0;

            DataPersistenceManager.Instance.SaveGame();
        }
        //Lose state
        else
        {
            Debug.Log("end day");
            loseTotalScoreText.text = GameManager.instance.totalScore.ToString();
            losePanel.SetActive(true);

            AudioManager.instance.PauseBGM();
            AudioManager.instance.PlayOneShot(loseClip);

            Time.timeScale = 0;
        }

    }

    //Updates Stats to claim achievements
    public void UpdateStats()
    {
        StatTracker stat = StatTracker.instance;
        GameManager gm = GameManager.instance;

        stat.totalScore = stat.totalScore + gm.totalScore;
        stat.points = stat.points + (int)gm.points;
        stat.bread = stat.bread + gm.bread;
        stat.tools = stat.tools + gm.tools;
        stat.customers = stat.customers + gm.leftCustomers;
    }
}
