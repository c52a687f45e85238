/*
 * Drives the end-of-level and pause screens: Success, GameOver and Pause each try to show an ad,
 * freeze the game by setting the time scale to zero and turn on their panel. PlayAgain closes only
 * the pause panel and restores time, while Retry, Next and Home leave through scene loads, with
 * Next first advancing the stored level index. The instance publishes itself in the static gm
 * field at Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using  AppAdvisory.Ads;

public class GameManager : MonoBehaviour
{
    public static GameManager gm;
   
    public GameObject SuccessPanel;
    public GameObject GameOverPanel;
    public GameObject TimeoverPanel;
    public GameObject PausePanel;

    private int ink;

    // Use this for initialization
    void Start()
    {
        gm = this;
        // Time scale is global and outlasts scene loads, so this clears the freeze left by a panel
        // before a retry or next level.
        Time.timeScale = 1;
        if (!PlayerPrefs.HasKey("INK"))
        {
            PlayerPrefs.SetInt("INK", 0);
        }
    }

   public void Success()
    {
        ShowUnityAds();
        Time.timeScale = 0;
        SuccessPanel.SetActive(true);
        


    }


    public void GameOver()
    {
        ShowUnityAds();
        Time.timeScale = 0;
        GameOverPanel.SetActive(true);

    }
  

    public void Pause()
    { 
        ShowUnityAds();
        Time.timeScale = 0;
        PausePanel.SetActive(true);
    }

    public void Retry()
    {
            LoadingScreenControl.load.LoadScreenExample(1);
    }
    public void Next()
    {
        
        // Moves to the following level, and from the last one back to the first; LevelLoad writes
        // this same LS key when a level is picked.
        PlayerPrefs.SetInt("LS", (PlayerPrefs.GetInt("LS") + 1) % MissionLoader.instance.Mission.Length);

        LoadingScreenControl.load.LoadScreenExample(1);
    }
    public void Home()
    {
        SceneManager.LoadScene(0);
    }

    public void PlayAgain()
    {
        PausePanel.SetActive(false);
        Time.timeScale = 1;
    }

    public void ShowUnityAds()
    {
        // Unity Ads is tried first and the AdsManager interstitial is only a fallback; if neither
        // is ready, nothing is shown.
        if (Advertisement.IsReady())
            Advertisement.Show();
        else if (AdsManager.instance.IsReadyInterstitial())
            AdsManager.instance.ShowInterstitial();

    }

    public void ShowAdmobAds()
    {
        if (AdsManager.instance.IsReadyInterstitial())
            AdsManager.instance.ShowInterstitial();
       
    }

    //More Games
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    //Rate US
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stickman.draw.line");
    }

}
