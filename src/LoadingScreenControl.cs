using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreenControl : MonoBehaviour
{
    public static LoadingScreenControl load;

    public GameObject loadingScreenObj;

    void Awake()
    {
        load = this;
    }

    // The panel stays up while the scene at that build index loads.
    public void LoadScreenExample(int sceneIndex)
    {
        loadingScreenObj.SetActive(true);
        SceneManager.LoadSceneAsync(sceneIndex);
    }
}
