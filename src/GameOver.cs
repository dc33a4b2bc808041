/*
 * This drives the game-over scene, branching on the "GameOver" preference written before the scene
 * loads, for example "TimeUp" from PauseMenuScript. Start logs an analytics screen suffixed with
 * the level, plays a clip and shows the matching panel. On a completed level it also advances the
 * unlock counter. Menu loads the main menu at once. Next and Restart show the loading overlay,
 * then Delay waits two seconds, shows the interstitial requested in Awake and loads the scene
 * "Level" + Level.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour
{

    public GameObject crash;
    public GameObject timeUp;
    public GameObject levelComplete;

    public GameObject restartButton;
    public GameObject nextButton;

    public GameObject loading;

    public GameObject earningTxt;
    public GameObject totalEarningTxt;

    public GameObject timeTxt;

    public GameObject dialog;
    public GameObject dialogYesButton;
    public GameObject dialogNoButton;


    public AudioClip levelCompleteClip;
    public AudioClip gameoverclip;

    public int totalEarning;


    private RaycastHit hit;
    private Ray myRay;

    public GameObject close;

    void Awake() {
        // The interstitial is requested here so that it has time to load before Delay shows it.
        AdmobAd.Instance().LoadInterstitialAd(true);
    }

    void Start() {

        // The three string checks are independent. An unrecognised value shows no panel and plays
        // no clip.
        if (PlayerPrefs.GetString("GameOver") == "TimeUp") {
            GoogleAnalytics.instance.LogScreen("TimeUp" + PlayerPrefs.GetInt("Level"));
            GetComponent<AudioSource>().PlayOneShot(gameoverclip);
            earningTxt.transform.GetComponent<TextMesh>().text = "0";
            timeTxt.transform.GetComponent<TextMesh>().text= "0sec";
            timeUp.SetActive(true);
        }
        if (PlayerPrefs.GetString("GameOver") == "Crash") {
			GoogleAnalytics.instance.LogScreen("Crash" + PlayerPrefs.GetInt("Level"));
            GetComponent<AudioSource>().PlayOneShot(gameoverclip);
            earningTxt.transform.GetComponent<TextMesh>().text = "0";
            timeTxt.transform.GetComponent<TextMesh>().text="0sec";
            crash.SetActive(true);
        }
        if (PlayerPrefs.GetString("GameOver") == "LevelComplete") {
			GoogleAnalytics.instance.LogScreen("LevelComplete" + PlayerPrefs.GetInt("Level"));
            // Only finishing the newest unlocked level moves the counter on. With UnlockedLevel 3,
            // finishing level 3 makes it 4. Replaying level 2 leaves it at 3 and leaves the text
            // fields untouched.
            if (PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level")) {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);

                // The sum is kept only in this public field; nothing here writes it back to
                // PlayerPrefs.
                totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");

                // "Timeee" holds the whole seconds that were left, written every frame by
                // PauseMenuScript.
                timeTxt.transform.GetComponent<TextMesh>().text=PlayerPrefs.GetInt("Timeee")+"sec";
                earningTxt.transform.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("TotalEarning").ToString();

                totalEarningTxt.transform.GetComponent<TextMesh>().text = " $ "+ PlayerPrefs.GetInt("TotalEarning");
            }
            GetComponent<AudioSource>().PlayOneShot(levelCompleteClip);
            // Level 20 is the last level, so Next is hidden there. Any lower level shows Next.
            if (PlayerPrefs.GetInt("Level") < 20) {
                levelComplete.SetActive(true);
                nextButton.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Level") == 20) {
                levelComplete.SetActive(true);
                nextButton.SetActive(false);
            }            
        }
    }

    public void Menu() {
     
        
        loading.SetActive(true);
        Application.LoadLevel("Main Menu");
    }

    public void Next() {
        if (PlayerPrefs.GetInt("Level") < 20) {

            GameObject.Find("WelbeVel_banner").SetActive(false);
            loading.SetActive(true);
			// Level is incremented before Delay runs, so Delay loads the following scene. Level 5
			// leads to loading "Level6".
			PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
			StartCoroutine("Delay");
        }         
    }

    public void Restart() {

        GameObject.Find("WelbeVel_banner").SetActive(false);
        loading.SetActive(true);
        StartCoroutine("Delay");

    }

    /// <summary>
    /// The two-second wait keeps the loading overlay on screen before the interstitial appears and
    /// the scene named from the current Level preference loads.
    /// </summary>
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2);
        AdmobAd.Instance().ShowInterstitialAd();
        Application.LoadLevel("Level" + PlayerPrefs.GetInt("Level"));
        AdsHandler.Instance.LoadAd();
    }

}
