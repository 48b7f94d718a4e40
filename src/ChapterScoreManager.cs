using UnityEngine;

public class ChapterScoreManager : MonoBehaviour
{
    /// <summary>
    /// Copies the saved score once at Start; later changes to the asset are not picked up.
    /// </summary>
    public ScriptableObjectCreation scoreSO;
    public int score;

    // Start is called before the first frame update
    void Start()
    {
        score = scoreSO.score;
    }

}
