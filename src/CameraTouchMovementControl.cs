using UnityEngine;

/// <summary>
/// On the game camera: while LevelFailRoateCam is set, turns the camera around the player's car.
/// </summary>
public class CameraTouchMovementControl : MonoBehaviour {

	public static CameraTouchMovementControl Instance;

	public bool LevelFailRoateCam;
	// Degrees per second.
	public float mf_rotateSpeed = 20f;

	void OnEnable()
	{
		if(Instance == null)
		{
			Instance = this;
		}
	}

	void OnDisable()
	{
		if(Instance != null)
		{
			Instance = null;
		}
	}

	void Update()
	{
		if(LevelFailRoateCam)
		{
			Transform _car = GameManager.staticscript.mg_playerCarArray[StaticVariables.sv_iselectedCar-1].transform;
			transform.RotateAround(_car.position, Vector3.up, mf_rotateSpeed * Time.deltaTime);
		}
	}
}
