/*
 * This runs the level-selection screen. Start makes sure at least one level is unlocked, hides the
 * first child of each unlocked button, and resets Level to 1. Every frame, a mouse release over a
 * collider is routed to the level, page, back and next buttons, and setButtons shows the page
 * matching pageNo. Every path that loads a level goes through nextButtonFunction, which loads
 * "Level" + levelNum only when that number is unlocked. LoadLevel is the path LevelSelectionButton
 * uses, and it parses the number from the button's name.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour
{
    public GameObject leftButton;
    public GameObject rightButton;

    public GameObject page1;
    public GameObject page2;

    public GameObject[] Levels;
    public Button[] levelButton;
    public GameObject backButton;
    public GameObject nextButton;

    public GameObject loading;

    public ScrollRect scroll;

    /// <summary>
    /// Only 1 and 2 are handled by setButtons. Any other value leaves the pages as they were last
    /// set.
    /// </summary>
    public int pageNo;

    public int levelNum=1;

    private RaycastHit hit;
    private Ray myRay;

    /// <summary>
    /// This is read from PlayerPrefs in Start only, so it does not change while the screen is open.
    /// </summary>
    private int unlockLevelNum;

    public GameObject lockDialog;
    public GameObject lockDialogOkButton;

    public bool adColonyAdShow;


    void Start()
    {

		GoogleAnalytics.instance.LogScreen ("Level Selection");

        // A stored 0, which is also what GetInt returns for a missing key, is raised to 1 so that
        // level 1 is always playable.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        else {
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }

        pageNo = 1;
        levelNum = 1;

        unlockLevels(unlockLevelNum);
        setLevelDefault();

    }


    void Update()
    {
        myRay = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(myRay, out hit) && Input.GetMouseButtonUp(0))
        {
            buttonUpFunction(hit);
        }

        setButtons();
    }


    void buttonUpFunction(RaycastHit mhit)
    {

        // Buttons are indexed from 0 and levels from 1, so the button at index 4 selects Level 5.
        // The loop keeps running after a match.
        for (int i = 0; i < levelButton.Length; i++)
        {

            if (mhit.collider.gameObject == levelButton[i].gameObject)
            {
                setLevelDefault();
                levelNum = i + 1;
                Debug.Log("Level Number " + levelNum + " is Clicked ");
                PlayerPrefs.SetInt("Level", levelNum);
                nextButtonFunction();
            }
        }

       

        if (mhit.collider.gameObject == leftButton.gameObject)
        {
            pageNo = 1;
        }
        if (mhit.collider.gameObject == rightButton.gameObject)
        {
            pageNo = 2;
        }

        if (mhit.collider.gameObject == backButton.gameObject)
        {
            Application.LoadLevel("Main Menu");
        }

        if (mhit.collider.gameObject == nextButton.gameObject)
        {
            nextButtonFunction();
        }
    }

    void nextButtonFunction()
    {
        Debug.Log("unlocked Level No = "+ unlockLevelNum+ " LevelNum = "+levelNum);
        // Locked levels are ignored: with 3 unlocked, a levelNum of 5 does nothing.
        if (unlockLevelNum >= levelNum)
        {
            GameObject.Find("WelbeVel_banner").SetActive(false);
            loading.SetActive(true);
            Application.LoadLevel("Level" + levelNum);

        }
    }

    void unlockLevels(int num)
    {
        // This hides child 0 of the first num buttons, capped at the array length. With num 3,
        // buttons 0 to 2 are changed.
        for (int i = 0; i < num && i < levelButton.Length; i++)
        {
            levelButton[i].gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }        
    }


    /// <summary>
    /// This resets the Level preference to 1 and every button's scale to 1. Callers overwrite Level
    /// with the chosen number afterwards.
    /// </summary>
    void setLevelDefault()
    {
        PlayerPrefs.SetInt("Level", 1);
        for (int i = 0; i < levelButton.Length; i++)
        {
            levelButton[i].transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public void LoadLevel(string levelName)
    {
        setLevelDefault();
        Debug.Log("Level name" + levelName);
        string levelString;
        // Names longer than six characters use their last two characters, otherwise only the last
        // one is used. "Level12" gives 12 and "Level5" gives 5. int.Parse throws a FormatException
        // if the chosen characters are not digits.
        if (levelName.Length > 6)
        {
            levelString = string.Empty + (levelName[levelName.Length - 2]) + (levelName[levelName.Length - 1]);
        }
        else
        {
            levelString = string.Empty + (levelName[levelName.Length - 1]);
        }
        levelNum = int.Parse(levelString);
        Debug.Log("Level Number " + levelNum + " is Clicked ");
        PlayerPrefs.SetInt("Level", levelNum);
        nextButtonFunction();
    }

    public void setButtons()
    {
        if (pageNo == 1)
        {
            page1.SetActive(true);
            page2.SetActive(false);
            leftButton.SetActive(false);
            rightButton.SetActive(true);
        }
        if (pageNo == 2)
        {
            page1.SetActive(false);
            page2.SetActive(true);
            leftButton.SetActive(true);
            rightButton.SetActive(false);
        }
    }

    public void OkButtonClick()
    {
    }
    
    public void BackButton() {
        GameObject.Find("WelbeVel_banner").SetActive(false);
        Application.LoadLevel("Main Menu");
    }
}
