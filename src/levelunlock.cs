/*
 * Shows the level-selection screen from values stored in PlayerPrefs: padlock overlays for levels
 * 2 to 21, star icons for levels 1 to 21, and a button handler per level that either opens a
 * "locked" popup or loads that level's scene. Awake registers the static Instance and lights the
 * stars, then Start resets the three panels and syncs the padlocks, so both displays reflect
 * PlayerPrefs as they stand when the scene loads. Each level's state lives in its own keys:
 * "levelunlock{n}" for access and a star key holding 1, 2 or 3. The class only reads those keys,
 * apart from the "levels" flags written just before a scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class levelunlock : MonoBehaviour
{
    /// <summary>
    /// Made visible in Start, so the level list is always showing when the scene opens, whatever
    /// its saved state in the scene.
    /// </summary>
    public GameObject levelpanel;
    /// <summary>
    /// Popup shown when a button for a level whose unlock key is 0 is pressed; crosspopup is the
    /// only method here that hides it again.
    /// </summary>
    public GameObject lockedpanel;
    /// <summary>
    /// Enabled just before each SceneManager.LoadScene call in the level methods and hidden again
    /// in Start.
    /// </summary>
    public GameObject loadingpanel;
    /// <summary>
    /// Padlock overlays, where index i belongs to level i + 2 (index 0 is level 2, index 19 is
    /// level 21). checklevellocks indexes 0 through 19, so the array needs at least 20 entries or
    /// it throws an IndexOutOfRangeException.
    /// </summary>
    public GameObject[] levellock;
    /// <summary>
    /// Star icons in groups of three per level: level n uses indices 3(n-1) to 3(n-1)+2. starsystem
    /// reaches index 62 for level 21, so 63 entries are needed.
    /// </summary>
    public GameObject[] stars;

    /// <summary>
    /// Static handle to the most recently awakened instance, assigned in Awake and never cleared
    /// here.
    /// </summary>
    public static levelunlock Instance { get; set; }
    /// <summary>
    /// Awake runs before any Start in the scene, so Instance is already set when other scripts
    /// start. The stars are drawn here, before the first frame.
    /// </summary>
    void Awake()
    {
        Instance = this;

        starsystem();
    }
    // Start is called before the first frame update
    void Start()
    {
        levelpanel.SetActive(true);
        lockedpanel.SetActive(false);
        loadingpanel.SetActive(false);
        checklevellocks();

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Level 1 has no unlock check and always loads. It writes "levels" as 0, while the other level
    /// methods write their own "levels{n}" key as 1.
    /// </summary>
    public void level1()
    {
        PlayerPrefs.SetInt("levels", 0);
        loadingpanel.SetActive(true);
        SceneManager.LoadScene("level01");
    }
    /// <summary>
    /// Same pattern used by level2 through level21. PlayerPrefs.GetInt returns 0 for a key that was
    /// never saved, so an untouched level counts as locked and shows the popup. Only exactly 1
    /// loads the scene; any other stored value, such as 2 or -1, makes the button do nothing. The
    /// scene name here is "level02", while levels 3 to 21 use "level{n}" with no leading zero.
    /// </summary>
    public void level2()
    {
        if (PlayerPrefs.GetInt("levelunlock2") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock2") == 1)
        {
            PlayerPrefs.SetInt("levels2", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level02");
        }
    }
    /// <summary>
    /// "levelunlock3" is the key level2manager sets to 1 when the player reaches the Finish trigger
    /// in any time band. So finishing level 2 once is enough to open this level, whatever the star
    /// count.
    /// </summary>
    public void level3()
    {
        if (PlayerPrefs.GetInt("levelunlock3") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock3") == 1)
        {
            PlayerPrefs.SetInt("levels3", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level3");
        }
    }
    /// <summary>
    /// Loading by name needs "level4" to be in the build's scene list; LoadScene fails for a name
    /// that is not in it.
    /// </summary>
    public void level4()
    {
        if (PlayerPrefs.GetInt("levelunlock4") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock4") == 1)
        {
            PlayerPrefs.SetInt("levels4", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level4");
        }
    }
    /// <summary>
    /// Same unlock rule as level2. Pressing a locked button again while the popup is already open
    /// just sets it active again.
    /// </summary>
    public void level5()
    {
        if (PlayerPrefs.GetInt("levelunlock5") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock5") == 1)
        {
            PlayerPrefs.SetInt("levels5", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level5");
        }
    }
    public void level6()
    {
        if (PlayerPrefs.GetInt("levelunlock6") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock6") == 1)
        {
            PlayerPrefs.SetInt("levels6", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level6");
        }
    }
    public void level7()
    {
        if (PlayerPrefs.GetInt("levelunlock7") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock7") == 1)
        {
            PlayerPrefs.SetInt("levels7", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level7");
        }
    }
    public void level8()
    {
        if (PlayerPrefs.GetInt("levelunlock8") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock8") == 1)
        {
            PlayerPrefs.SetInt("levels8", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level8");
        }
    }
    public void level9()
    {
        if (PlayerPrefs.GetInt("levelunlock9") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock9") == 1)
        {
            PlayerPrefs.SetInt("levels9", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level9");
        }
    }
    /// <summary>
    /// The "levels10" key is written only when the unlock check passes, so a press while locked
    /// writes nothing.
    /// </summary>
    public void level10()
    {
        if (PlayerPrefs.GetInt("levelunlock10") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock10") == 1)
        {
            PlayerPrefs.SetInt("levels10", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level10");
        }
    }
    public void level11()
    {
        if (PlayerPrefs.GetInt("levelunlock11") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock11") == 1)
        {
            PlayerPrefs.SetInt("levels11", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level11");
        }
    }
    public void level12()
    {
        if (PlayerPrefs.GetInt("levelunlock12") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock12") == 1)
        {
            PlayerPrefs.SetInt("levels12", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level12");
        }
    }
    public void level13()
    {
        if (PlayerPrefs.GetInt("levelunlock13") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock13") == 1)
        {
            PlayerPrefs.SetInt("levels13", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level13");
        }
    }
    public void level14()
    {
        if (PlayerPrefs.GetInt("levelunlock14") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock14") == 1)
        {
            PlayerPrefs.SetInt("levels14", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level14");
        }
    }
    public void level15()
    {
        if (PlayerPrefs.GetInt("levelunlock15") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock15") == 1)
        {
            PlayerPrefs.SetInt("levels15", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level15");
        }
    }
    public void level16()
    {
        if (PlayerPrefs.GetInt("levelunlock16") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock16") == 1)
        {
            PlayerPrefs.SetInt("levels16", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level16");
        }
    }
    public void level17()
    {
        if (PlayerPrefs.GetInt("levelunlock17") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock17") == 1)
        {
            PlayerPrefs.SetInt("levels17", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level17");
        }
    }
    public void level18()
    {
        if (PlayerPrefs.GetInt("levelunlock18") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock18") == 1)
        {
            PlayerPrefs.SetInt("levels18", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level18");
        }
    }
    public void level19()
    {
        if (PlayerPrefs.GetInt("levelunlock19") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock19") == 1)
        {
            PlayerPrefs.SetInt("levels19", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level19");
        }
    }
    /// <summary>
    /// The locked branch only shows the popup; nothing about level 20 is changed.
    /// </summary>
    public void level20()
    {
        if (PlayerPrefs.GetInt("levelunlock20") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock20") == 1)
        {
            PlayerPrefs.SetInt("levels20", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level20");
        }
    }
    /// <summary>
    /// Highest level handled here; its padlock is levellock[19] and its stars are stars[60] to
    /// stars[62].
    /// </summary>
    public void level21()
    {
        if (PlayerPrefs.GetInt("levelunlock21") == 0)
        {
            lockedpanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelunlock21") == 1)
        {
            PlayerPrefs.SetInt("levels21", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("level21");
        }
    }
    /// <summary>
    /// Padlocks are hidden only for a stored value of exactly 1; a missing key (read as 0) or any
    /// other value keeps the padlock shown. Both branches call SetActive, so each overlay is forced
    /// to the saved state whatever it was set to in the scene. Example: if only "levelunlock3" is
    /// 1, levellock[1] is hidden and indices 0 and 2 through 19 stay visible.
    /// </summary>
    public void checklevellocks()
    {
        // Level 2 maps to levellock[0]; the index is always the level number minus 2.
        if (PlayerPrefs.GetInt("levelunlock2") == 1)
        {
            levellock[0].SetActive(false);
        }
        else
            levellock[0].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock3") == 1)
        {
            levellock[1].SetActive(false);
        }
        else
            levellock[1].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock4") == 1)
        {
            levellock[2].SetActive(false);
        }
        else
            levellock[2].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock5") == 1)
        {
            levellock[3].SetActive(false);
        }
        else
            levellock[3].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock6") == 1)
        {
            levellock[4].SetActive(false);
        }
        else
            levellock[4].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock7") == 1)
        {
            levellock[5].SetActive(false);
        }
        else
            levellock[5].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock8") == 1)
        {
            levellock[6].SetActive(false);
        }
        else
            levellock[6].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock9") == 1)
        {
            levellock[7].SetActive(false);
        }
        else
            levellock[7].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock10") == 1)
        {
            levellock[8].SetActive(false);
        }
        else
            levellock[8].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock11") == 1)
        {
            levellock[9].SetActive(false);
        }
        else
            levellock[9].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock12") == 1)
        {
            levellock[10].SetActive(false);
        }
        else
            levellock[10].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock13") == 1)
        {
            levellock[11].SetActive(false);
        }
        else
            levellock[11].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock14") == 1)
        {
            levellock[12].SetActive(false);
        }
        else
            levellock[12].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock15") == 1)
        {
            levellock[13].SetActive(false);
        }
        else
            levellock[13].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock16") == 1)
        {
            levellock[14].SetActive(false);
        }
        else
            levellock[14].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock17") == 1)
        {
            levellock[15].SetActive(false);
        }
        else
            levellock[15].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock18") == 1)
        {
            levellock[16].SetActive(false);
        }
        else
            levellock[16].SetActive(true);
        if (PlayerPrefs.GetInt("levelunlock19") == 1)
        {
            levellock[17].SetActive(false);
        }
        else
            levellock[17].SetActive(true);
        // Level 20 uses levellock[18], following the same minus-2 mapping.
        if (PlayerPrefs.GetInt("levelunlock20") == 1)
        {
            levellock[18].SetActive(false);

        }
        else
            levellock[18].SetActive(true);
        // Last check: level 21 uses levellock[19], the highest index read.
        if (PlayerPrefs.GetInt("levelunlock21") == 1)
        {
            levellock[19].SetActive(false);
        }
        else
            levellock[19].SetActive(true);
    }
    /// <summary>
    /// Closes the locked-level popup; the level buttons keep their state, so pressing another
    /// locked level shows it again.
    /// </summary>
    public void crosspopup()
    {
        lockedpanel.SetActive(false);
    }
    /// <summary>
    /// Stored star values are inverse ranks: 1 turns on all three icons, 2 turns on the first two,
    /// 3 turns on only the first, and any other value, including a missing key read as 0, turns
    /// none on. Icons are only ever activated, never deactivated, so every star must start inactive
    /// in the scene for the count to show correctly. Running this again later never removes a star.
    /// </summary>
    public void starsystem()
    {
        // Level 1 uses the key "levelstar3" without a level suffix; every later level uses
        // "levelstar3_forlevel{n}".
        if (PlayerPrefs.GetInt("levelstar3") == 1)
        {
            stars[0].SetActive(true);
            stars[1].SetActive(true);
            stars[2].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3") == 2)
        {
            stars[0].SetActive(true);
            stars[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3") == 3)
        {
            stars[0].SetActive(true);
        }
        // level2manager writes this key: 1 for a finish under 25 seconds, and 2 or 3 for slower
        // finishes only when the stored value is at least that number, so a saved 1 is not
        // lowered. Example: a 27-second run on a fresh save reads the default 3, writes 2, and
        // stars[3] and stars[4] light here.
        if (PlayerPrefs.GetInt("levelstar3_forlevel2") == 1)
        {
            stars[3].SetActive(true);
            stars[4].SetActive(true);
            stars[5].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel2") == 2)
        {
            stars[3].SetActive(true);
            stars[4].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel2") == 3)
        {
            stars[3].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel3") == 1)
        {
            stars[6].SetActive(true);
            stars[7].SetActive(true);
            stars[8].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel3") == 2)
        {
            stars[6].SetActive(true);
            stars[7].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel3") == 3)
        {
            stars[6].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel4") == 1)
        {
            stars[9].SetActive(true);
            stars[10].SetActive(true);
            stars[11].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel4") == 2)
        {
            stars[9].SetActive(true);
            stars[10].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel4") == 3)
        {
            stars[9].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel5") == 1)
        {
            stars[12].SetActive(true);
            stars[13].SetActive(true);
            stars[14].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel5") == 2)
        {
            stars[12].SetActive(true);
            stars[13].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel5") == 3)
        {
            stars[12].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel6") == 1)
        {
            stars[15].SetActive(true);
            stars[16].SetActive(true);
            stars[17].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel6") == 2)
        {
            stars[15].SetActive(true);
            stars[16].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel6") == 3)
        {
            stars[15].SetActive(true);
        }
        // Worked index: level 7 starts at 3 × (7 − 1) = 18, so a stored 2 lights stars[18] and
        // stars[19], and a stored 3 lights only stars[18].
        if (PlayerPrefs.GetInt("levelstar3_forlevel7") == 1)
        {
            stars[18].SetActive(true);
            stars[19].SetActive(true);
            stars[20].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel7") == 2)
        {
            stars[18].SetActive(true);
            stars[19].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel7") == 3)
        {
            stars[18].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel8") == 1)
        {
            stars[21].SetActive(true);
            stars[22].SetActive(true);
            stars[23].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel8") == 2)
        {
            stars[21].SetActive(true);
            stars[22].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel8") == 3)
        {
            stars[21].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel9") == 1)
        {
            stars[24].SetActive(true);
            stars[25].SetActive(true);
            stars[26].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel9") == 2)
        {
            stars[24].SetActive(true);
            stars[25].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel9") == 3)
        {
            stars[24].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel10") == 1)
        {
            stars[27].SetActive(true);
            stars[28].SetActive(true);
            stars[29].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel10") == 2)
        {
            stars[27].SetActive(true);
            stars[28].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel10") == 3)
        {
            stars[27].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel11") == 1)
        {
            stars[30].SetActive(true);
            stars[31].SetActive(true);
            stars[32].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel11") == 2)
        {
            stars[30].SetActive(true);
            stars[31].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel11") == 3)
        {
            stars[30].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel12") == 1)
        {
            stars[33].SetActive(true);
            stars[34].SetActive(true);
            stars[35].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel12") == 2)
        {
            stars[33].SetActive(true);
            stars[34].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel12") == 3)
        {
            stars[33].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel13") == 1)
        {
            stars[36].SetActive(true);
            stars[37].SetActive(true);
            stars[38].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel13") == 2)
        {
            stars[36].SetActive(true);
            stars[37].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel13") == 3)
        {
            stars[36].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel14") == 1)
        {
            stars[39].SetActive(true);
            stars[40].SetActive(true);
            stars[41].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel14") == 2)
        {
            stars[39].SetActive(true);
            stars[40].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel14") == 3)
        {
            stars[39].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel15") == 1)
        {
            stars[42].SetActive(true);
            stars[43].SetActive(true);
            stars[44].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel15") == 2)
        {
            stars[42].SetActive(true);
            stars[43].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel15") == 3)
        {
            stars[42].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel16") == 1)
        {
            stars[45].SetActive(true);
            stars[46].SetActive(true);
            stars[47].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel16") == 2)
        {
            stars[45].SetActive(true);
            stars[46].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel16") == 3)
        {
            stars[45].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel17") == 1)
        {
            stars[48].SetActive(true);
            stars[49].SetActive(true);
            stars[50].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel17") == 2)
        {
            stars[48].SetActive(true);
            stars[49].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel17") == 3)
        {
            stars[48].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel18") == 1)
        {
            stars[51].SetActive(true);
            stars[52].SetActive(true);
            stars[53].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel18") == 2)
        {
            stars[51].SetActive(true);
            stars[52].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel18") == 3)
        {
            stars[51].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel19") == 1)
        {
            stars[54].SetActive(true);
            stars[55].SetActive(true);
            stars[56].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel19") == 2)
        {
            stars[54].SetActive(true);
            stars[55].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel19") == 3)
        {
            stars[54].SetActive(true);
        }
        if (PlayerPrefs.GetInt("levelstar3_forlevel20") == 1)
        {
            stars[57].SetActive(true);
            stars[58].SetActive(true);
            stars[59].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel20") == 2)
        {
            stars[57].SetActive(true);
            stars[58].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel20") == 3)
        {
            stars[57].SetActive(true);
        }
        // Final group, level 21 at 3 × 20 = 60, using the top three indices 60, 61 and 62.
        if (PlayerPrefs.GetInt("levelstar3_forlevel21") == 1)
        {
            stars[60].SetActive(true);
            stars[61].SetActive(true);
            stars[62].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel21") == 2)
        {
            stars[60].SetActive(true);
            stars[61].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("levelstar3_forlevel21") == 3)
        {
            stars[60].SetActive(true);
        }
    }
    /// <summary>
    /// Leaves level selection for the "carselection" scene, where the car choice is made that
    /// loadselectedcar later reads from the "selectedcar" key.
    /// </summary>
    public void backbutton()
    {
        SceneManager.LoadScene("carselection");
    }
}
