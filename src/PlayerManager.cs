using UnityEngine;

/// <summary>
/// On each car: holds it still until play starts, and while paused or failed.
/// </summary>
public class PlayerManager : MonoBehaviour {

	public static PlayerManager staticscript;

	private Rigidbody mrb_car;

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

	void Awake()
	{
		mrb_car = GetComponent<Rigidbody>();
		StopCar();
	}

	public void StopCar()
	{
		mrb_car.velocity = Vector3.zero;
		mrb_car.isKinematic = true;
	}

	public void StartCar()
	{
		mrb_car.isKinematic = false;
	}
}
