/*
 * Loops a ping-pong scale pulse on this object by the factor Val every _time seconds, and, when
 * needColor is set, a matching colour pulse towards colr. OnEnable and OnDisable put back the
 * scale captured in Awake and set any Image colour to white, so the object starts and ends in a
 * known look.
 */
using UnityEngine;

public class TweenLoop : MonoBehaviour {

	Color orgColor;
	public bool needColor;
	Vector3 orgScale = Vector3.one;
	[SerializeField] private float _time = 1.5f;
	[SerializeField] private float Val = 1.1f;

	public Color colr = Color.gray;
	void Awake()
	{
		// Awake runs before OnEnable, so the scale restored there is the one the object had at
		// load.
		orgScale = transform.localScale;

		if(GetComponent<UnityEngine.UI.Image>())
		{
			orgColor = GetComponent<UnityEngine.UI.Image>().color;
		}
	}
	void Start()
	{
		// ScaleBy multiplies the current scale, so with Val 1.1 a scale of 2 grows to 2.2 and
		// returns.
		iTween.ScaleBy(gameObject,iTween.Hash("x",Val,"y",Val,"time",_time,
			"loopType",iTween.LoopType.pingPong ,"islocal",true,"easeType",iTween.EaseType.linear));
		if(needColor)
		{
			iTween.ColorTo(gameObject,iTween.Hash("color",colr,"time",_time,
				"loopType",iTween.LoopType.pingPong ));
		}
	}
	void onUpdateVal(float val)
	{
		Debug.Log("--"+val);
	}
	void OnEnable()
	{
		transform.localScale = orgScale;

		if(GetComponent<UnityEngine.UI.Image>())
		{
			GetComponent<UnityEngine.UI.Image>().color = Color.white;
		}
	}
	void OnDisable()
	{
		transform.localScale = orgScale;

		if(GetComponent<UnityEngine.UI.Image>())
		{
			GetComponent<UnityEngine.UI.Image>().color = Color.white;
		}
	}
}
