/*
 * Hides an "unlock all" store button once its content is already owned, judged from saved
 * PlayerPrefs values, and removes its scale tween when it is disabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BuyUnlockAnimation : MonoBehaviour {
	
	void OnEnable () {
	}

	void OnDisable()
	{
		StopTweenBtn();
	}

	void Start () {
		
	}
	
	void PlayBtnAnimation()
	{
		iTween.ScaleTo(this.gameObject, iTween.Hash("Scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 1f, "easetype", iTween.EaseType.easeInOutBack, "LoopType", iTween.LoopType.pingPong));
	}
	
	public void UnlockCarBtn()
	{
		
		// Acts only on the object with this exact name; it is hidden when the saved
		// bought-vehicles string equals ten '1' characters.
		if(gameObject.name == "Btn_UnlockAllCars"){
			
			if(PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought) !="1111111111"){
			}
			if(PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought) =="1111111111"){
				gameObject.SetActive(false);
				return;
			}

		}
		
		
	}
	
	public void UnlockLevelBtn()
	{
		
		if(gameObject.name == "Btn_UnlockAllLevels"){
			
			// Acts only on the object with this exact name; it is hidden once the saved level
			// count is 24 or more.
			if(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) < 24){
			}
			
			if(PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) >= 24){
				gameObject.SetActive(false);
				return;
			}
			
		}
		
	}
	
	/// <summary>
	/// Removes an iTween component so a looping ping-pong scale does not keep running.
	/// </summary>
	public void StopTweenBtn()
	{
		if (GetComponent<iTween>())
			Destroy(GetComponent<iTween>());
	}
	
	IEnumerator DelayInTween(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		iTween.ScaleTo(this.gameObject, iTween.Hash("Scale", new Vector3(0.9f, 0.9f, 0.9f), "time", 1, "easetype", iTween.EaseType.linear, "LoopType", iTween.LoopType.pingPong));
	}
	
}
