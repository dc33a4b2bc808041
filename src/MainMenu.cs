/*
 * This runs the main menu. Start logs the screen, keeps the display awake, resets several
 * preferences (Vehicle goes back to 1), and matches the sound icons to AudioListener.volume. Play
 * shows the loading overlay, then Delay waits two seconds, shows the interstitial requested in
 * Awake and loads "Level Selection". The sound handlers switch the global volume between 0 and 1,
 * and holding Escape opens the exit dialog.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {

    public GameObject loading;

    public GameObject playButton;
    public GameObject moreappsButton;

    public GameObject exitDialog;
    public GameObject exitDialogYesButton;
    public GameObject exitDialogNoButton;

    public GameObject soundOn;
    public GameObject soundOff;

    private RaycastHit hit;
    private Ray myRay;


    void Awake() {
        AdmobAd.Instance().LoadInterstitialAd(true);
    }
    // Use this for initialization
    void Start () {

		GoogleAnalytics.instance.LogScreen ("Main Menu");

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        PlayerPrefs.SetInt("check", 0); 

        // Vehicle is reset to 1 on every visit to the menu, whatever was chosen before.
        PlayerPrefs.SetInt("Vehicle", 1);

        // After this block "start" is 1, whatever value it had before.
        if (PlayerPrefs.GetInt("start") != 1)
        {
            PlayerPrefs.SetInt("start", 1);
        }

        // Only volumes of exactly 0 or 1, the only values these handlers write, update the icons.
        // Any other volume leaves both icons as the scene set them.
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
	
	// Update is called once per frame
	void Update () {
        myRay = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(myRay, out hit) && Input.GetMouseButtonUp(0)) {
            buttonFunctions(hit);
        }

        // GetKey is true on every frame the key is held, so the dialog is activated repeatedly and
        // simply stays shown.
        if(Input.GetKey(KeyCode.Escape)){
            exitDialog.SetActive(true);

        }
    }

    void buttonFunctions(RaycastHit mhit)
    {
    }


    /// <summary>
    /// This calls a Java class through AndroidJavaClass, so it can work only in Android builds.
    /// </summary>
    public void SendFeedbackMail()
    {
        string packageName = "com.galbenia.garbagetrucksimulator";
        AndroidJavaClass ajc = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
        AndroidJavaObject jo = ajc.CallStatic<AndroidJavaObject>("instance");

        jo.Call("sendEmail", "Garbage Truck Simulator", packageName, " 1, 1.0 ", "support@mail.example");
    }

    public void Play() {
        GameObject.Find("WelbeVel_banner").SetActive(false);
        loading.SetActive(true);
        StartCoroutine("Delay");
       
    }

    public void MoreApps() {
        Application.OpenURL("https://store.example/apps/developer?id=Example+Studio");

    }

    /// <summary>
    /// This is called from the "on" icon: it mutes the sound and swaps to the "off" icon. soundoff
    /// does the reverse and restores full volume.
    /// </summary>
    public void soundon()
    {
        soundOn.SetActive(false);
        soundOff.SetActive(true);
        AudioListener.volume = 0;
    }

    public void soundoff()
    {
        soundOn.SetActive(true);
        soundOff.SetActive(false);
        AudioListener.volume = 1;
    }

    public void exitYesButton()
    {
       if (Application.platform == RuntimePlatform.Android)
        {
            Application.Quit();
        }
        else
        {
            Application.Quit();
        }

    }

    public void exitNoButton()
    {
        exitDialog.SetActive(false);
    }

    /// <summary>
    /// This is the same two-second wait, interstitial and ad reload sequence as GameOver.Delay, but
    /// it loads the level-selection scene.
    /// </summary>
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2);
        AdmobAd.Instance().ShowInterstitialAd();
        Application.LoadLevel("Level Selection");
        AdsHandler.Instance.LoadAd();
    }

}
