/*
 * Reports one of two achievement ids as fully done (progress 100) through Unity's Social API and
 * logs whether the report succeeded. Other scripts reach it through staticscript, which holds the
 * first enabled instance and is cleared when any instance is disabled.
 */
using UnityEngine;

/// <summary>
/// Reports the car achievements to the platform's achievement service.
/// </summary>
public class AchievementHandler : MonoBehaviour {

	public static AchievementHandler staticscript;

	public string ms_lastCarId = "achievement_last_car";
	public string ms_allCarsId = "achievement_all_cars";

	void OnEnable()
	{
		if(staticscript == null)
		{
			staticscript = this;
		}
	}

	void OnDisable()
	{
		if(staticscript != null)
		{
			staticscript = null;
		}
	}

	public void LastCarBought()
	{
		Report(ms_lastCarId);
	}

	public void AllCarsBought()
	{
		Report(ms_allCarsId);
	}

	void Report(string _id)
	{
		Social.ReportProgress(_id, 100, (bool _success) => {
			Debug.Log("Achievement " + _id + " success: " + _success);
		});
	}
}
