/*
 * Drives the car-selection carousel. A 1-based car index selects an angle in camRotVal, and
 * BusGroup rotates to that angle. NextCar and PrevCar hide the change buttons and set the menu
 * state to None. After a short Invoke, ActivateChangeGroup shows the buttons again and asks
 * CarSelectionUIHandler to refresh the cost, unlock state and stat bars. Both classes reach each
 * other through static instance fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class  CameraHandler : MonoBehaviour {
	
	public static CameraHandler staticscript;
	
	[Header("The transform of Vehicles")]
	public Transform[] mt_vehicleArray;
	
	[Header("The Positions of Camera as per Vehicles")]
	public Vector3[] mv_camPosiArray;
	
	public GameObject mg_btnChangeGroup;
	
	/// <summary>
	/// A 1-based car number. The element for car n is mi_carIndex - 1 in the camRotVal, cost and
	/// bought-string lookups.
	/// </summary>
	private int mi_carIndex;
	
	private Transform carBaseParent;
	public bool isNextCarClick;
	public bool isPreviousCarClick;
	public GameObject shareBtn1;
	public GameObject shareBtn2;
	private Quaternion carsInitRotation;
	private float changeButtonTime = 0.3f;
	private GameObject nextBtn;
	private GameObject previousBtn;
	public GameObject watchVideoBtn;
	
	public GameObject BussesPrefab;
	public Text playerCoins;
	public GameObject BusGroup;
	public Vector3[] cameraPos;
	public float[] camRotVal;
	
	/// <summary>
	/// Only the first enabled instance registers. Any disabled instance clears the field, whether
	/// or not it was the registered one.
	/// </summary>
	void OnEnable () {
		if(staticscript==null){
		   staticscript = this;	
		}
	}
	
	void OnDisable () {
		if(staticscript!=null){
			staticscript = null;
		}
	}
	
	void Awake(){
		
	}
	
	void Start () {
		mi_carIndex =1;
		Invoke("ActivateChangeGroup",2f);
		// Depends on child order: child 0 is the next button and child 1 is the previous button.
		nextBtn = mg_btnChangeGroup.gameObject.transform.GetChild(0).gameObject;
		previousBtn = mg_btnChangeGroup.gameObject.transform.GetChild(1).gameObject;
		previousBtn.SetActive(false);

		// Car 1 starts at camRotVal[0]. The change buttons and cost panel appear 2 s later, when
		// the Invoke on the line above fires.
		iTween.RotateTo(BusGroup.gameObject, iTween.Hash("y", camRotVal[0], "time", 2));
	}
	public void WatchVideoBtnClicked()
	{
		Debug.LogError ("Show reward Video");
	}

	/// <summary>
	/// After 0.5 s, runs NextCar or PrevCar depending on which flag is set. If neither flag is set,
	/// nothing happens.
	/// </summary>
	public void CarBaseAnimGoDown(){
		if(isNextCarClick)
			Invoke("NextCar",0.5f);
		else if (isPreviousCarClick)
			Invoke("PrevCar",0.5f);
	}

	public void CarBaseAnimGoUp(){

	}

	/// <summary>
	/// Faces elements 1 and up at -180 degrees yaw. Element 0 is turned as well only when car 1 is
	/// selected.
	/// </summary>
	private void ResetPositionOfCarAndBase(){

		for(int i= 1 ; i < mt_vehicleArray.Length; i++){
			mt_vehicleArray[i].localRotation = Quaternion.Euler(0, -180, 0);
			if(mi_carIndex==1){

				mt_vehicleArray[mi_carIndex-1].localRotation = Quaternion.Euler(0, -180, 0);
			}
		}
	}
	
	public void NextCar()
	{

		Debug.Log ("Next");
		StaticVariables.enum_MenuState = e_MenuState.None;
		mg_btnChangeGroup.SetActive(false);
		// Moving from car 2 to car 3 issues RotateTo with camRotVal[1] and then camRotVal[2]. The
		// last call uses camRotVal[mi_carIndex - 1]. When the index has already reached the
		// vehicle count, it wraps to 1 and no rotation or delayed reactivation is started.
		if(mi_carIndex < mt_vehicleArray.Length)
		{
			mi_carIndex++;
			previousBtn.SetActive(true);
			Invoke ("ActivateChangeGroup",changeButtonTime);
			for(int i =1;i<mi_carIndex;i++){
				iTween.RotateTo(BusGroup.gameObject, iTween.Hash("y", camRotVal[i], "time", 1));
			}
			// On the last car the next button is hidden.
			if(mi_carIndex>=mt_vehicleArray.Length){
				nextBtn.gameObject.SetActive(false);
			}
			
		}
		else
		{		
			mi_carIndex = 1;
		}
		CheckShareButtons();
		
	}
	
	public void PrevCar()
	{
		Debug.Log ("previous");
		StaticVariables.enum_MenuState = e_MenuState.None;
		mg_btnChangeGroup.SetActive(false);
		// There is no lower bound here. Hiding the previous button at car 1 is what keeps the
		// index from going below 1.
		mi_carIndex--;
		nextBtn.SetActive(true);
		Invoke ("ActivateChangeGroup",changeButtonTime);
		for(int i =1;i<=mi_carIndex;i++){
			iTween.RotateTo(BusGroup.gameObject, iTween.Hash("y", camRotVal[mi_carIndex-1], "time", 1));
		}
		if(mi_carIndex<=1){
			previousBtn.SetActive(false);
		}else{
			
		}
		
		Debug.Log("carunlockcheck 1111111111");
		CarSelectionUIHandler.staticscript.CarUnlockCheck(mi_carIndex - 1);
		
		CheckShareButtons();
		
	}
	
	/// <summary>
	/// Restores the menu state so ButtonClickAnimation responds again. Then it refreshes the cost
	/// display and the three stat bars for the current car.
	/// </summary>
	public void ActivateChangeGroup()
	{
		mg_btnChangeGroup.SetActive(true);

		StaticVariables.enum_MenuState = e_MenuState.CarSelection;
		CarSelectionUIHandler.staticscript.CarCost(mi_carIndex - 1);
		if(mi_carIndex == 1)
		{
			CarSelectionUIHandler.staticscript.BarInfo("SpeedBar" , 0.1f);
			CarSelectionUIHandler.staticscript.BarInfo("BrakeBar" , 0.125f);
			CarSelectionUIHandler.staticscript.BarInfo("HandleBar" , 0.25f);
		}
		else
		{
			// For car 3 the bars fill to 0.1 * 2.25 = 0.225 speed, 0.125 * 2.35 = 0.29375 brake
			// and 0.15 * 2.45 = 0.3675 handling. Car 1 uses the fixed values above.
			CarSelectionUIHandler.staticscript.BarInfo("SpeedBar" , 0.1f * (mi_carIndex - 0.75f));
			CarSelectionUIHandler.staticscript.BarInfo("BrakeBar" , 0.125f * (mi_carIndex - 0.65f));
			CarSelectionUIHandler.staticscript.BarInfo("HandleBar" , 0.15f * (mi_carIndex - 0.55f));
		}
	}
	
	/// <summary>
	/// Returns the 1-based car number, not an array element.
	/// </summary>
	public int CarSelected()
	{
		return mi_carIndex;
	}
	
	void CheckShareButtons()
	{
		shareBtn1.SetActive(false);
		shareBtn2.SetActive(false);
	}
	
}
