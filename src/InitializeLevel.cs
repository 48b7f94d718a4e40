/*
 * Prepares a level at Start: starts level music, restores normal time after any pause, and zeroes
 * points, score and counters on the persistent GameManager.
 */
using UnityEngine;

public class InitializeLevel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        AudioManager.instance.PlayLevelBackground();

        Time.timeScale = 1;
        GameManager gameManager = GameManager.instance;
        gameManager.points = 0;
        gameManager.totalScore = 0;
        gameManager.leftCustomers = 0;
        gameManager.bread = 0;
        gameManager.tools = 0;
    }
}
