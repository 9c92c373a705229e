/*
 * Runs the level-selection menu. On Start it hides purchase buttons whose content the stored prefs
 * already show as unlocked, refreshes the money label, animates the menu in and syncs the lock
 * icons with the stored unlock string. Choosing an unlocked level goes through SelectLevel and
 * ThemeLoad, which write the level and theme into StaticVariables and open the loading scene.
 * StoreIn and StoreOut swap the level grid for the store panel using scale, slide and fade tweens.
 * Both grid tweens end in StateSet, which sets the menu state to LevelSelection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionManager : MonoBehaviour
{

    /// <summary>
    /// The first enabled instance registers here; SelectLevel, StateSet and other scripts reach the
    /// menu through it, and OnDisable clears it.
    /// </summary>
    public static LevelSelectionManager staticscript;
    [Header("Slide UI scripts")]
    public SlideUI script_back;
    [Header("Slide UI scripts")]
    public SlideUI script_watchVideo;
    [Header("Slide UI scripts")]
    public SlideUI script_storeBtn;
    public SlideUI script_UnlockLevels;
    public SlideUI script_more;
    public SlideUI script_select;
    public SlideUI script_panel;
    public SlideUI script_store;
    public SlideUI script_storeItems;


    [Header("Slide UI scripts")]
    public Vector2 mv_backPosi;
    [Header("Slide UI scripts")]
    public Vector2 m_watchVideoBtnPos;
    [Header("Slide UI scripts")]
    public Vector2 storeBtnPos;
    public Vector2 mv_UnlockLevelsPosi;
    public Vector2 mv_morePosi;
    public Vector2 mv_selectPosi;
    public Vector2 mv_panelPosi;
    public Vector2 mv_store;
    public Vector2 mv_storeItems;
    public GameObject mg_levelSelectionParent;
    public bool mb_userLevelSwipe = false;
    public Image mImg_badge;
    public Sprite sprite_bronze;
    public Sprite sprite_silver;
    public Sprite sprite_gold;


    public BuyUnlockAnimation script_unlockAnim;
    public Text mtext_playerMoney;
    public GameObject store_NoadsBtn;
    public GameObject store_unlockAllCarsBtn;
    public GameObject store_unlockAllLevelsBtn;
    public GameObject store_unlockAllCarsAndLevelsBtn;
    public GameObject restorebtn;
    public string WatchVideoValue;
    public Image mImg_storeAlpha;
    public Image mImg_closeStore;
    public GameObject BottomStip;
    /// <summary>
    /// Holds one lock image per level, indexed by level minus 1; ValidationOfUnlock needs at least
    /// 15 entries.
    /// </summary>
    public GameObject[] LockImgs;
    public Text[] PriceTexts;
    /// <summary>
    /// Cached copy of the stored unlock string, one character per level, where '1' means unlocked.
    /// </summary>
    private string LevelSelectionArray;
    private int CurrentLevel;


    void OnEnable()
    {
        if (staticscript == null)
        {
            staticscript = this;
        }
    }
    void OnDisable()
    {
        if (staticscript != null)
        {
            staticscript = null;
        }
    }
    void Start()
    {
        Debug.Log(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) + "levels:::" + PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray));
        // Both stored values must agree: the highest unlocked level is 15 and all 15 characters
        // are '1'. Only then is every level-purchase control hidden.
        if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) == 15 && PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray).Equals("111111111111111"))
        {
            PurchaseSuccess_Levels();

        }
        // Ten '1' characters mark all vehicles as bought, so only the unlock-all-cars store button
        // is hidden here.
        if (PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought).Equals("1111111111"))
        {
            store_unlockAllCarsBtn.SetActive(false);

        }
        // The combined offer is hidden only when both the level condition and the vehicle
        // condition above hold.
        if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) == 15 && PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray).Equals("111111111111111") && PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought).Equals("1111111111"))
        {
            store_unlockAllCarsAndLevelsBtn.gameObject.SetActive(false);
        }

        UpdateMoneyText();
        StaticVariables.mCurrentScene = e_SCENE_STATE.LevelSelection;
        StartCoroutine(UiAllIn(0.5f));
        if (SoundManager.staticscript != null)
        {
            SoundManager.staticscript.LevelSelectionPage();
        }
        // This runs after the checks above, so any raise it makes to the stored highest level is
        // not seen by them until the next Start.
        ValidationOfUnlock();

    }
    /// <summary>
    /// Walks levels 1 to 15, showing or hiding each lock icon from the unlock string and raising
    /// the stored highest level to the largest unlocked index. For example, the string
    /// "111000000000000" with 1 stored sets it to 2 and then 3. The string must be at least 15
    /// characters long.
    /// </summary>
    public void ValidationOfUnlock()
    {
        LevelSelectionArray = PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray);
        for (int i = 1; i <= 15; i++)
        {
            CurrentLevel = i;
            char _current = LevelSelectionArray[CurrentLevel - 1];
            if (_current == '1')
            {
                LockImgs[i - 1].SetActive(false);
                // Because of >=, the value is rewritten even when equal, while a level unlocked
                // below the stored value leaves it unchanged.
                if (CurrentLevel >= PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels))
                {
                    PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, CurrentLevel);

                }

            }
            else
            {
                LockImgs[i - 1].SetActive(true);

            }
        }


    }

    public void UpdateMoneyText()
    {
        // Shows the stored money total; call it again after anything changes that value.
        mtext_playerMoney.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString();
    }
    /// <summary>
    /// Runs in two stages. The panel moves first; after _delay the back, video, store and unlock
    /// buttons move with 0.45 as the second argument, and the more and select buttons with 0.60.
    /// After a further 0.25 seconds the level grid scales from its current size to full.
    /// </summary>
    public IEnumerator UiAllIn(float _delay)
    {
        script_panel.SetSlideValue(1f, 0.30f, mv_panelPosi);
        yield return new WaitForSeconds(_delay);
        script_back.SetSlideValue(1f, 0.45f, mv_backPosi);
        script_watchVideo.SetSlideValue(1f, 0.45f, m_watchVideoBtnPos);
        script_storeBtn.SetSlideValue(1f, 0.45f, storeBtnPos);
        script_UnlockLevels.SetSlideValue(1f, 0.45f, mv_UnlockLevelsPosi);

        script_more.SetSlideValue(1f, 0.60f, mv_morePosi);
        script_select.SetSlideValue(1f, 0.60f, mv_selectPosi);
        yield return new WaitForSeconds(0.25f);
        // On completion iTween sends StateSet to this object by name.
        iTween.ScaleTo(mg_levelSelectionParent, iTween.Hash("Scale", Vector3.one, "Time", 1, "easetype", iTween.EaseType.easeOutBack, "OnComplete", "StateSet", "OnCompleteTarget", this.gameObject));

    }
    public void UiAllOut()
    {
        print("out");
        // Shrinks the grid to zero. It also ends in StateSet, so the menu state is set to
        // LevelSelection even while the menu is leaving.
        iTween.ScaleTo(mg_levelSelectionParent, iTween.Hash("Scale", Vector3.zero, "Time", 1, "easetype", iTween.EaseType.easeOutBack, "OnComplete", "StateSet", "OnCompleteTarget", this.gameObject));

    }
    public void StateSet()
    {
        staticscript.InitialCheck();
        StaticVariables.enum_MenuState = e_MenuState.LevelSelection;

    }
    /// <summary>
    /// Tweens from 0 to _value over 0.5 seconds after a 0.12 second delay. Each intermediate value
    /// goes to the method named _funcName on this GameObject, which must take a float.
    /// </summary>
    public void BarInfo(string _funcName, float _value)
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", _value, "time", 0.5f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", _funcName, "easeType", iTween.EaseType.linear));
    }


    /// <summary>
    /// Maps sv_iInitialLevel to the level to load and its theme, then opens the loading scene.
    /// Every case from 1 to 25 picks theme 1 and the same level number, so 7 gives level 7. A value
    /// outside 1 to 25 changes neither, and the previous theme then decides the scene.
    /// </summary>
    public void ThemeLoad()
    {
        Debug.Log("ThemeLoad initialLevel=" + StaticVariables.sv_iInitialLevel);
        switch (StaticVariables.sv_iInitialLevel)
        {
            case 1:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 1;
                break;
            case 2:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 2;
                break;
            case 3:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 3;
                break;
            case 4:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 4;
                break;
            case 5:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 5;
                break;
            case 6:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 6;
                break;
            case 7:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 7;
                break;
            case 8:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 8;
                break;
            case 9:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 9;
                break;
            case 10:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 10;
                break;
            case 11:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 11;
                break;
            case 12:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 12;
                break;
            case 13:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 13;
                break;
            case 14:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 14;
                break;
            case 15:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 15;
                break;
            case 16:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 16;
                break;
            case 17:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 17;
                break;
            case 18:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 18;
                break;
            case 19:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 19;
                break;
            case 20:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 20;
                break;
            case 21:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 21;
                break;
            case 22:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 22;
                break;
            case 23:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 23;
                break;
            case 24:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 24;
                break;
            case 25:
                StaticVariables.sv_iThemeNumber = 1;
                StaticVariables.sv_ilevelSelected = 25;
                break;
        }
        if (StaticVariables.sv_iThemeNumber == 1)
        {
            // Loading goes through the intermediate "LoadScene". The real target name is left in
            // sv_sLoadScene, which LoadingPage reads before it loads asynchronously.
            StaticVariables.sv_sLoadScene = "Game_Theme_1";
            SceneManager.LoadScene("LoadScene");
        }
        else if (StaticVariables.sv_iThemeNumber == 2)
        {
            StaticVariables.sv_sLoadScene = "Game_Theme_2";
            SceneManager.LoadScene("LoadScene");
        }
    }

    void InitialCheck()
    {
    }

    public void MedalDisplay()
    {
    }
    //Badge Animation
    public void BadgeEffect()
    {
        // Grows the badge image to full size with a bouncing ease over one second.
        iTween.ScaleTo(mImg_badge.gameObject, iTween.Hash("Scale", Vector3.one, "Time", 1, "easeType", iTween.EaseType.easeOutBounce));
    }
    public void ButtonUnlockAnim()
    {
        script_unlockAnim.UnlockLevelBtn();
    }
    /// <summary>
    /// Uses the same 0.12 second delay as BarInfo but runs over 0.35 seconds, and applies only to
    /// the store backdrop image through FadeValue.
    /// </summary>
    private void Fade(float _fromvalue, float _toValue)
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
    }
    void FadeValue(float _value)
    {
        mImg_storeAlpha.color = new Color(mImg_storeAlpha.color.r, mImg_storeAlpha.color.g, mImg_storeAlpha.color.b, _value);
    }

    /// <summary>
    /// The grid shrinks out, the backdrop fades in and the store slides to mv_store. The close
    /// button pops in after 0.75 seconds, so it appears once the store is in place.
    /// </summary>
    public void StoreIn()
    {
        UiAllOut();
        Fade(0f, 1f);
        script_store.SetSlideValue(1f, 0, mv_store);
        iTween.ScaleTo(mImg_closeStore.gameObject, iTween.Hash("Scale", Vector3.one, "Time", 1, "delay", 0.75f, "easetype", iTween.EaseType.easeOutElastic));

    }
    public void StoreOut()
    {
        StartCoroutine(UiAllIn(0.5f));
        // Starts from 0.75 rather than 1, so the backdrop first jumps to that alpha and then fades
        // out.
        Fade(0.75f, 0f);
        // Moves the store 1000 units up on Y to take it out of view.
        script_store.SetSlideValue(1f, 0, new Vector2(0, 1000));
        iTween.ScaleTo(mImg_closeStore.gameObject, iTween.Hash("Scale", Vector3.zero, "Time", 1, "delay", 0f, "easetype", iTween.EaseType.easeOutElastic));
    }
    public void PurchaseSuccess_Levels()
    {
        Debug.Log("unlock all levels  suc");
        script_watchVideo.gameObject.SetActive(false);
        script_UnlockLevels.gameObject.SetActive(false);
        BottomStip.SetActive(false);
        store_unlockAllLevelsBtn.gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides the combined offer on this screen and on the car-selection screen together, so
    /// CarSelectionUIHandler.staticscript must be registered when this is called.
    /// </summary>
    public void DisableCarsAndLevelsBtn()
    {
        store_unlockAllCarsAndLevelsBtn.gameObject.SetActive(false);
        CarSelectionUIHandler.staticscript.store_unlockAllCarsAndLevelsBtn.gameObject.SetActive(false);
    }
    /// <summary>
    /// A level is playable when its number is at most the stored highest unlocked level. With 3
    /// stored, level 3 loads and level 4 only logs.
    /// </summary>
    public void SelectLevel(int levelNo)
    {
        if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) >= levelNo)
        {
            StaticVariables.sv_iInitialLevel = levelNo;
            staticscript.ThemeLoad();
        }
        else
        {
            Debug.Log("------- Open BuyPage");
        }
    }
    public void LockClick()
    {
        Debug.Log("------- Locked Level Clicked Open BuyPage");
    }

}
