/*
 * Seeds the starting coins and hearts on the first launch. The play button stops the music, shows
 * a loading overlay and loads the girl selection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeSceneController : MonoBehaviour
{
    public AudioSource audioS;
    public GameObject loadingScene;

    void Start()
    {
        loadingScene.SetActive(false);
        FirstPoint();

    }

    void FirstPoint()
    {
        // "FirstPlay" defaults to 1, so only a device with no saved flag gets 100 coins and 5
        // hearts; the flag is then cleared.
        int first = PlayerPrefs.GetInt("FirstPlay",1);
        if(first == 1){
            PlayerPrefs.SetInt("FirstPlay",0);
            PlayerPrefs.SetInt("GoldCoins",100);
            PlayerPrefs.SetInt("HeartTotal",5);
        }
    }

    //testing data
    void ConfigDataForTesting()
    {
        PlayerPrefs.SetInt("GoldCoins",0);
        PlayerPrefs.SetInt("HeartTotal",0);
        PlayerPrefs.SetInt("UnlockModel2",0);
        PlayerPrefs.SetInt("UnlockModel3",0);
        PlayerPrefs.SetInt("UnlockModel4",0);
    }

    public void GotoGamePlayScene()
    {
        audioS.Stop();
        loadingScene.SetActive(true);
        SceneManager.LoadScene("GirlSelectionScene");
    }


}
