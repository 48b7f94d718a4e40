using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene named in the Inspector, for buttons and scripts.
/// </summary>
public class SceneUIManager : MonoBehaviour
{
    [SerializeField]
    private string sceneName;

    public void LoadScene()
    {
        SceneManager.LoadScene(sceneName);
    }
}
