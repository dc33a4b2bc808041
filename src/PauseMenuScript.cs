/*
 * This runs the in-level HUD countdown and the pause menu. Start calls checkLevels to set the time
 * limit and play a HUD animation for the level, and resets the pause flags kept in PlayerPrefs.
 * Update counts down, writes whole seconds to the text and to "Timeee", and loads Game Over with
 * "TimeUp" when time drops below zero. Clicks are raycast through HudCamera and routed by collider
 * name. Pausing hides the HUD and shows the dialog, and waitpause then freezes time and sets
 * "animationcomp". That flag gates the menu, restart, resume and sound buttons.
 */
using UnityEngine;
using System.Collections;

public class PauseMenuScript : MonoBehaviour
{

    /// <summary>
    /// Seconds left in the level, set only by checkLevels. A level outside 1 to 20 leaves it at 0,
    /// so the first Update already ends the level as time-up.
    /// </summary>
    private float totaltime;

    public GameObject time;
    public Camera HudCamera;

    public GameObject[] hudobjects;
    public Transform[] uiSprites;

    public GameObject pausebutton;
    public GameObject pausedialog;

    public GameObject mainMenuButton;
    public GameObject restartButton;
    public GameObject resumeButton;
    
    public static int pauseButtonClick = 0;
    private RaycastHit hit;
    private Ray myRay;
    private int flag;

    public GameObject loading;

    public GameObject soundOn;
    public GameObject soundOff;

    void Awake()
    {
        AdmobAd.Instance().LoadInterstitialAd(true);
    }

    // Use this for initialization
    void Start()
    {

		GoogleAnalytics.instance.LogScreen (Application.loadedLevelName);
        
        checkLevels();

        PlayerPrefs.SetInt("gameshouldover", 0);
        PlayerPrefs.SetInt("animationcomp", 0);

        pausebutton.SetActive(true);
        pausedialog.SetActive(false);
        
        PlayerPrefs.SetInt("TotalEarning", 0);
        PlayerPrefs.SetInt("pausemenu",0 );
        PlayerPrefs.SetInt("crossclicked", 1);

        if (AudioListener.volume == 0)
        {
            soundOn.SetActive(false);
            soundOff.SetActive(true);
        }
        if (AudioListener.volume == 1)
        {
            soundOn.SetActive(true);
            soundOff.SetActive(false);
        }

    }

    /// <summary>
    /// This waits three seconds of scaled time while timeScale is still 1, so the pause animation
    /// plays, and only then freezes the game.
    /// </summary>
    IEnumerator waitpause()
    {

        yield return new WaitForSeconds(3);
        PlayerPrefs.SetInt("animationcomp", 1);
        Time.timeScale = 0;
        StopCoroutine("waitpause");
    }
    // Update is called once per frame
    void Update()
    {
        // While timeScale is 0, deltaTime is 0, so the countdown holds during the pause.
        totaltime = totaltime - Time.deltaTime;
        if (totaltime < 0)
        {

            PlayerPrefs.SetString("GameOver", "TimeUp");
            Application.LoadLevel("Game Over");
        }

        // The cast truncates toward zero, so 12.9 seconds shows as "12".
        time.GetComponent<TextMesh>().text = string.Empty + (int)totaltime;
        PlayerPrefs.SetInt("Timeee", (int)totaltime);
        myRay = HudCamera.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(myRay, out hit) && Input.GetMouseButtonUp(0))
        {
            buttonFunctions(hit);
        }

    }

    void buttonFunctions(RaycastHit mhit)
    {
        // A pause is accepted only when "crossclicked" is 1 and the game is not already paused.
        // Setting "pausemenu" to 1 blocks a second waitpause until resume, menu or restart clears
        // it.
        if(PlayerPrefs.GetInt("crossclicked")==1 && PlayerPrefs.GetInt("pausemenu")==0 && mhit.collider.name == "pause")
        {
            PlayerPrefs.SetInt("pausemenu",1);
            for (int i = 0; i < hudobjects.Length; i++) {
               hudobjects[i].SetActive(false);
            }
            pausedialog.SetActive(true);
            StartCoroutine("waitpause");
        }
        // Every other button is ignored until waitpause sets this flag, which happens three
        // seconds after pausing.
        if (PlayerPrefs.GetInt("animationcomp") == 1) {

            if (mhit.collider.name == "menu") {

                PlayerPrefs.SetInt("pausemenu", 0);
                PlayerPrefs.SetFloat("speed", 0);
                PlayerPrefs.SetInt("animationcomp", 0);
                // timeScale is global and persists across scene loads, so it must be set back to 1
                // first or the next scene would start frozen.
                Time.timeScale = 1;
                Application.LoadLevel("Main Menu");
            }

            if (mhit.collider.name == "restart") {

                PlayerPrefs.SetInt("pausemenu", 0);
                PlayerPrefs.SetFloat("speed", 0);
                PlayerPrefs.SetInt("animationcomp", 0);
                PlayerPrefs.SetInt("scenee", 0);
                // This has to run before Delay starts, because WaitForSeconds uses scaled time and
                // would never finish at a timeScale of 0.
                Time.timeScale = 1;
                loading.SetActive(true);
                StartCoroutine("Delay");
            }

            if (mhit.collider.name == "resume") {

                PlayerPrefs.SetInt("pausemenu", 0);
                PlayerPrefs.SetInt("animationcomp", 0);
                for (int i = 0; i < hudobjects.Length; i++) {
                    hudobjects[i].SetActive(true);
                }
                Time.timeScale = 1;
                pausedialog.SetActive(false);
            }

            // The sound toggles are matched by GameObject reference rather than by name. Like the
            // buttons above, they only work after the pause animation finishes.
            if (mhit.collider.gameObject == soundOn) {
                soundOn.SetActive(false);
                soundOff.SetActive(true);
                AudioListener.volume = 0.0f;
            }

            if (mhit.collider.gameObject == soundOff) {
                soundOn.SetActive(true);
                soundOff.SetActive(false);
                AudioListener.volume = 1.0f;
            }
        }

    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2);
        AdmobAd.Instance().ShowInterstitialAd();
        // This reloads the current scene by its index.
        Application.LoadLevel(Application.loadedLevel);
        AdsHandler.Instance.LoadAd();
    }

    /// <summary>
    /// The table this keeps is: levels 1–2 get 250 s with sprite 0; 3–5 get 250 s with sprite 1;
    /// 6–9 get 350 s with sprite 2; 10–13 get 400 s with sprite 3; 14 gets 400 s and 15–17 get 450
    /// s with sprite 4; 18, 19 and 20 get 680, 670 and 650 s with sprite 5. uiSprites needs at
    /// least six entries with Animation components.
    /// </summary>
    public void checkLevels() {
        Debug.Log("levels");
        if (PlayerPrefs.GetInt("Level") == 1) {
            totaltime = 250;
            uiSprites[0].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            totaltime = 250;
            uiSprites[0].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            totaltime = 250;
            uiSprites[1].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            totaltime = 250;
            uiSprites[1].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            totaltime = 250;
            uiSprites[1].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            totaltime = 350;
            uiSprites[2].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            totaltime = 350;
            uiSprites[2].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            totaltime = 350;
            uiSprites[2].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            totaltime = 350;
            uiSprites[2].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 10)
        {
            totaltime = 400;
            uiSprites[3].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 11)
        {
            totaltime = 400;
            uiSprites[3].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 12)
        {
            totaltime = 400;
            uiSprites[3].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 13)
        {
            totaltime = 400;
            uiSprites[3].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 14)
        {
            totaltime = 400;
            uiSprites[4].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 15)
        {
            totaltime = 450;
            uiSprites[4].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 16)
        {
            totaltime = 450;
            uiSprites[4].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 17)
        {
            totaltime = 450;
            uiSprites[4].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 18)
        {
            totaltime = 680;
            uiSprites[5].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 19)
        {
            totaltime = 670;
            uiSprites[5].transform.animation.Play();
        }
        if (PlayerPrefs.GetInt("Level") == 20)
        {
            totaltime = 650;
            uiSprites[5].transform.animation.Play();
        }
    }
}
