/*
 * Runs the car-selection screen UI. Start reads the saved purchase string, level progress, per-car
 * video counters and money. It hides store buttons whose content is already owned and slides the
 * UI in after 1 s. CameraHandler calls CarCost and BarInfo, which animate the cost text and stat
 * bars through iTween name callbacks. BuyVehicle marks a car bought in the saved string, charges
 * money unless it is a video unlock, and resets that car's video counter. StoreIn and StoreOut
 * animate the store panel and its blocking overlay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class CarSelectionUIHandler : MonoBehaviour {

	/// <summary>
	/// Only the first enabled instance registers. Any disabled instance clears the field.
	/// </summary>
	public static CarSelectionUIHandler staticscript;
	
	[Header("Slide UI scripts")]
	public SlideUI script_Title;
	public SlideUI script_costPanel;
	public SlideUI script_back;
	public SlideUI script_UnlockCars;
	public SlideUI script_more;
	public SlideUI script_select;
	public SlideUI script_carInfoPanel;
	public SlideUI script_store;
	public SlideUI script_storeItems;
	public SlideUI script_watchVideo;

	/// <summary>
	/// These show the saved per-car video counters. countText holds the counter for car 2,
	/// countText1 the one for car 3, and so on.
	/// </summary>
	public TextMesh countText;
	public TextMesh countText1;
	public TextMesh countText2;
	public TextMesh countText3;
	public TextMesh countText4;
	public TextMesh countText5;
	public TextMesh countText6;
	public TextMesh countText7;
	public TextMesh countText8;

	public GameObject store_NoadsBtn;
	public GameObject store_unlockAllCarsBtn;
	public GameObject store_unlockAllLevelsBtn;
	public GameObject store_unlockAllCarsAndLevelsBtn;
	public GameObject restorebtn;
	public GameObject watchVideoBtn1;
	public GameObject watchVideoBtn2;	
	public GameObject watchVideoBtn3;	
	public GameObject watchVideoBtn4;
	public GameObject watchVideoBtn5;	
	public GameObject watchVideoBtn6;	
	public GameObject watchVideoBtn7;	
	public GameObject watchVideoBtn8;	
	public GameObject watchVideoBtn9;	
	
	[Header("Slide UI position")]
	public Vector2 mv_titlePosi;
	public Vector2 mv_costPanelPosi;
	public Vector2 mv_backPosi;
	public Vector2 mv_UnlockCarsPosi;
	public Vector2 mv_morePosi;
	public Vector2 mv_selectPosi;
	public Vector2 mv_carInfoPanelPosi;
	public Vector2 mv_store;
	public Vector2 mv_storeItems;
	public Vector2 watchVideoPos;
	
	[Header("Bar Info bar")]
	public Image mImg_barSpeed;
	
	[Header("Bar Info bar")]
	public Image mImg_barBrake;
	
	[Header("Bar Info bar")]
	public Image mImg_barHandling;
	
	/// <summary>
	/// Indexed by zero-based car element. Element 0 is car 1.
	/// </summary>
	public int[] mi_costOfCar;
	public Text mtext_carCost;
	public Text mtext_playerMoney;
	public GameObject mg_buyBtn;
	public Image mImg_storeAlpha;
	public Image mImg_closeStore;
	
	public BuyUnlockAnimation script_unlockAnim;
	
	/// <summary>
	/// A cached copy of the saved bought string, one character per car, where '1' means bought. It
	/// is reloaded after each purchase so CarUnlockCheck sees the new state.
	/// </summary>
	string _stringVehicleBought;
	/// <summary>
	/// A cached copy of the saved money. It is refreshed only after a purchase that paid with
	/// money.
	/// </summary>
	public int _moneyEarned;
	public Text[] PriceTexts;


	public GameObject BottonStrip;
	void OnEnable()
	{
		if(staticscript==null)
		{
			staticscript=this;
		}
	}
	
	void OnDisable()
	{
		if(staticscript!=null)
		{
			staticscript=null;
		}
	}
	
	void Start () {

		// Hides every unlock-related control when the saved string is eight '1' characters. This
		// needs CameraHandler.staticscript to be set already.
		if(PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought) == "11111111" )
		{
			PurchaseSuccess_Cars();
			Debug.Log("CheckButtons vehicle");
		}

		// The all-levels store button is hidden only when the level count is exactly 15 and the
		// level selection string is fifteen '1' characters. The combined bundle button below also
		// requires all cars to be bought.
		if(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) == 15 && PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray) == "111111111111111" ){
			store_unlockAllLevelsBtn.gameObject.SetActive(false);		
		}

		if(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) == 15 && PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray) == "111111111111111" && PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought) == "11111111")
		{
			store_unlockAllCarsAndLevelsBtn.gameObject.SetActive(false);
			store_unlockAllLevelsBtn.gameObject.SetActive(false);
		}
		// Concatenating with string.Empty turns each saved integer into text.
		countText.text = string.Empty + PlayerPrefs.GetInt(StaticVariables.sv_videoCount);
		countText1.text = string.Empty + PlayerPrefs.GetInt(StaticVariables.sv_videoCount2);
		countText2.text = string.Empty + PlayerPrefs.GetInt(StaticVariables.sv_videoCount3);
		countText3.text = string.Empty + PlayerPrefs.GetInt(StaticVariables.sv_videoCount4);
		countText4.text = string.Empty + PlayerPrefs.GetInt(StaticVariables.sv_videoCount5);
		countText5.text = string.Empty + PlayerPrefs.GetInt(StaticVariables.sv_videoCount6);
		countText6.text = string.Empty + PlayerPrefs.GetInt(StaticVariables.sv_videoCount7);
		countText7.text = string.Empty + PlayerPrefs.GetInt(StaticVariables.sv_videoCount8);
		countText8.text = string.Empty + PlayerPrefs.GetInt(StaticVariables.sv_videoCount9);
		// Tells BackButtonScript to send "CarBack" when Escape is pressed.
		StaticVariables.mCurrentScene = e_SCENE_STATE.CarSelection;
		StartCoroutine(UiAllIn(1f));
		
		// Must be loaded before CameraHandler's ActivateChangeGroup fires 2 s after its Start,
		// because that call reaches CarUnlockCheck.
		_stringVehicleBought = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);
		_moneyEarned = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned);
		UpdateMoneyText();
		if (SoundManager.staticscript != null)
		{
			SoundManager.staticscript.CarSelectionPage();
		}
		
		
		if (SoundManager.staticscript != null)
		{
			SoundManager.staticscript.Ambience();
		}
	}
	
	/// <summary>
	/// Slides the title, back, watch-video, unlock and more panels into place with delays of 0.15
	/// s, 0.45 s and 0.6 s. It then checks whether the unlock-all button should hide.
	/// </summary>
	public IEnumerator UiAllIn(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		script_Title.SetSlideValue(1f, 0.15f, mv_titlePosi);
		script_back.SetSlideValue(1f, 0.45f, mv_backPosi);
		script_watchVideo.SetSlideValue(1f,0.45f , watchVideoPos);
		script_UnlockCars.SetSlideValue(1f, 0.45f, mv_UnlockCarsPosi);
		script_more.SetSlideValue(1f, 0.6f, mv_morePosi);
		ButtonUnlockAnim();
	}
	
	/// <summary>
	/// Tweens from 0 to _value, calling the method named by _funcName on this object each update.
	/// The name must match SpeedBar, BrakeBar or HandleBar exactly.
	/// </summary>
	public void BarInfo(string _funcName, float _value)
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", 0,
											   "to", _value,
											   "time", 0.5f,
											   "delay", 0.12f,
											   "onupdatetarget", gameObject,
											   "onupdate", _funcName,
											   "easeType", iTween.EaseType.linear));
	}
	
	void SpeedBar(float _value)
	{
		mImg_barSpeed.fillAmount = _value;
	}
	void HandleBar(float _value)
	{
		mImg_barHandling.fillAmount = _value;
	}
	void BrakeBar(float _value)
	{
		mImg_barBrake.fillAmount = _value;
	}
	
	/// <summary>
	/// Bought cars return early, leaving the cost panel hidden. Otherwise the price counts up from
	/// the previous car's cost: for element 2 the text runs from mi_costOfCar[1] to
	/// mi_costOfCar[2]. Element 0 counts from 0.
	/// </summary>
	public void CarCost(int _index)
	{
		int _indexBack = 0;
		if (_index == 0)
			_indexBack = 1;
		else
			_indexBack = _index;
		
		Debug.Log("carunlockcheck 222222");
		if(CarUnlockCheck(_index))
			return;
		
		iTween.ValueTo(gameObject, iTween.Hash("from", (_index == 0) ? 0 : mi_costOfCar[_indexBack - 1],
											   "to", mi_costOfCar[_index],
											   "time", 0.5f,
											   "delay", 0.12f,
											   "onupdatetarget", gameObject,
											   "onupdate", "CostShow",
											   "easeType", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Truncates the tweened float so the price shows whole numbers.
	/// </summary>
	void CostShow(float _value)
	{
		mtext_carCost.text = ((int)_value).ToString();
	}
	
	/// <summary>
	/// Reads one character at the zero-based element. An element at or past the string length makes
	/// Substring throw. Bought cars hide the cost panel and buy button and return true; other cars
	/// show both and return false.
	/// </summary>
	public bool CarUnlockCheck(int _index)
	{
		Debug.Log("---------- CarUnlockCheck");
		if (_stringVehicleBought.Substring(_index, 1) == "1")
		{
			script_costPanel.gameObject.SetActive(false);
			mg_buyBtn.SetActive(false);
			
			return true;
		}
		else
		{
			script_costPanel.gameObject.SetActive(true);
			mg_buyBtn.SetActive(true);
			return false;
		}
	}
	
	/// <summary>
	/// The purchase goes ahead when the car's cost is at most the cached money, or when
	/// VehicleVideoManager.videounlock is true. A video unlock marks the car bought without
	/// charging. For example, a cost of 500 with 800 saved leaves 300.
	/// </summary>
	public void BuyVehicle(int _index)
	{
		// A separate char array. The saved string changes only after the '1' is written and passed
		// to SetString.
		char[] _vehicle_bought =_stringVehicleBought.ToCharArray();
		
		Debug.Log("index ::" + _index);
		if(mi_costOfCar[_index] <= _moneyEarned || VehicleVideoManager.videounlock)
		{
			_vehicle_bought[_index] = '1';
			string _newVehicleBought = new string(_vehicle_bought);
			
			PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, _newVehicleBought);
			
			Debug.LogError("count:::" + _index);
			
			Debug.LogError("Playerprefs::" + PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought));
			if(PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought) == "11111111" )
			{
				PurchaseSuccess_Cars();
				Debug.Log("CheckButtons vehicle");
			}
			if(VehicleVideoManager.videounlock){
				Debug.Log("videolock Bool is:::"+VehicleVideoManager.videounlock);

			}
			else{
				PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned) - mi_costOfCar[_index]);
				_moneyEarned = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned);
			}

			
			// _index + 1 is the car number. Buying cars 2 to 10 hides that car's watch-video
			// button and zeroes its saved counter. Cars 3 and 5 also hide a share button.
			if((_index +1) == 2 )
			{
				staticscript.watchVideoBtn1.SetActive(false);
				PlayerPrefs.SetInt(StaticVariables.sv_videoCount , 0);
			}
			
			if((_index +1) == 3 )
			{
				staticscript.watchVideoBtn2.SetActive(false);
				PlayerPrefs.SetInt(StaticVariables.sv_videoCount2 , 0);
				CameraHandler.staticscript.shareBtn1.SetActive(false);
			}
			
			if((_index +1) == 4 )
			{
				staticscript.watchVideoBtn3.SetActive(false);
				PlayerPrefs.SetInt(StaticVariables.sv_videoCount3 , 0);
			}
			
			if((_index +1) == 5 )
			{
				staticscript.watchVideoBtn4.SetActive(false);
				PlayerPrefs.SetInt(StaticVariables.sv_videoCount4 , 0);
				CameraHandler.staticscript.shareBtn2.SetActive(false);

			}			
			if((_index +1) == 6 )
			{
				staticscript.watchVideoBtn5.SetActive(false);
				PlayerPrefs.SetInt(StaticVariables.sv_videoCount5 , 0);
			}
			
			if((_index +1) == 7 )
			{
				staticscript.watchVideoBtn6.SetActive(false);
				PlayerPrefs.SetInt(StaticVariables.sv_videoCount6 , 0);
			}
			if((_index +1) == 8)
			{
				staticscript.watchVideoBtn7.SetActive(false);
				PlayerPrefs.SetInt(StaticVariables.sv_videoCount7 , 0);
			}
			if((_index +1) == 9 )
			{
				staticscript.watchVideoBtn8.SetActive(false);
				PlayerPrefs.SetInt(StaticVariables.sv_videoCount8 , 0);
			}
			
			if((_index +1) == 10)
			{
				staticscript.watchVideoBtn9.SetActive(false);
				PlayerPrefs.SetInt(StaticVariables.sv_videoCount9 , 0);
			}
			
			// Reloads the cache so the following CarUnlockCheck hides the cost panel and buy
			// button for the car just bought.
			_stringVehicleBought = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);
			Debug.Log("carunlockcheck 33333333");
			CarUnlockCheck(_index);
			UpdateMoneyText();
		}
		else
		{
			Debug.Log("videolock Bool is:::"+VehicleVideoManager.videounlock);
			Debug.Log("Not Enough Money");
		}
		
		// check stays true only if every character of the array is '1'. After a failed purchase
		// the array still matches the cached string.
		bool check = true;
		for(int i = 0; i < _vehicle_bought.Length; i++)
		{
			if(_vehicle_bought[i] != '1')
			{
				check = false;
			}
			
			if(_vehicle_bought[_vehicle_bought.Length - 1] == '1')
			{
				AchievementHandler.staticscript.LastCarBought();
			}
		}
		if(check)
		{
			AchievementHandler.staticscript.AllCarsBought();
		}
	}
	
	/// <summary>
	/// Reads PlayerPrefs directly, not the cached _moneyEarned.
	/// </summary>
	public void UpdateMoneyText()
	{
		mtext_playerMoney.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString();
	}
	

	
	/// <summary>
	/// Fades the overlay alpha from 0 to 1, slides the store in, and pops the close button to full
	/// scale after 0.75 s. The overlay takes raycasts while the store is open, so clicks behind it
	/// are blocked.
	/// </summary>
	public void StoreIn()
	{
		Fade(0f, 1f);
		script_store.SetSlideValue(1f, 0f, mv_store);
		iTween.ScaleTo(mImg_closeStore.gameObject, iTween.Hash("Scale", Vector3.one,
		                                                       "Time", 1,
		                                                       "delay", 0.75f,
		                                                       "easetype", iTween.EaseType.easeOutElastic));
		mImg_storeAlpha.raycastTarget = true;
		script_storeItems.SetSlideValue(1f, 0.5f, mv_storeItems);
	}
	
	/// <summary>
	/// Reverses StoreIn. The store panel slides to (0, 1000), the items slide to a fixed position,
	/// and the close button shrinks to zero. The overlay stops taking raycasts.
	/// </summary>
	public void StoreOut()
	{
		Fade(0.75f, 0f);
		script_store.SetSlideValue(1f, 0f, new Vector2(0, 1000));
		iTween.ScaleTo(mImg_closeStore.gameObject, iTween.Hash("Scale", Vector3.zero,
		                                                       "Time", 1,
		                                                       "delay", 0f,
		                                                       "easetype", iTween.EaseType.easeOutElastic));
		mImg_storeAlpha.raycastTarget = false;
		
		script_storeItems.SetSlideValue(1f, 0f, new Vector2(-764.2632f, 19f));
	}
	
	/// <summary>
	/// Tweens the overlay alpha over 0.35 s after a 0.12 s delay, using FadeValue as the per-update
	/// callback.
	/// </summary>
	void Fade(float _fromvalue, float _toValue)
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue,
		                                       "to", _toValue,
		                                       "time", 0.35f,
		                                       "delay", 0.12f,
		                                       "onupdatetarget", gameObject,
		                                       "onupdate", "FadeValue",
		                                       "easeType", iTween.EaseType.linear));
	}
	
	void FadeValue(float _value)
	{
		mImg_storeAlpha.color = new Color(mImg_storeAlpha.color.r,
		                                  mImg_storeAlpha.color.g,
		                                  mImg_storeAlpha.color.b, _value);
	}
	
	public void ButtonUnlockAnim()
	{
		script_unlockAnim.UnlockCarBtn();
		
	}
	
	
	/// <summary>
	/// Hides the video, unlock and share controls for all cars. It uses CameraHandler.staticscript,
	/// so that instance must be enabled.
	/// </summary>
	public void PurchaseSuccess_Cars()
	{
		Debug.Log("unlock all cars suc");
		script_watchVideo.gameObject.SetActive(false);
		script_UnlockCars.gameObject.SetActive(false);
		BottonStrip.SetActive(false);
		watchVideoBtn1.SetActive(false);
		watchVideoBtn2.SetActive(false);
		watchVideoBtn3.SetActive(false);
		watchVideoBtn4.SetActive(false);
		watchVideoBtn5.SetActive(false);
		watchVideoBtn6.SetActive(false);
		watchVideoBtn7.SetActive(false);
		watchVideoBtn8.SetActive(false);
		watchVideoBtn9.SetActive(false);
		store_unlockAllCarsBtn.SetActive(false);
		CameraHandler.staticscript.shareBtn1.SetActive(false);
		CameraHandler.staticscript.shareBtn2.SetActive(false);
	}
}
