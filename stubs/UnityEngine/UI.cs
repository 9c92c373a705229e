// Stand-in for the Unity engine: the UI, event and scene-management members the game's scripts call.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		float _fillAmount = 1;
		public float fillAmount { get { return _fillAmount; } set { _fillAmount = System.Math.Clamp(value, 0, 1); } }
		public RectTransform rectTransform { get { return (RectTransform)transform; } }

		/// <summary>Sets the alpha at once: nothing is drawn here to fade.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color = new Color(color.r, color.g, color.b, alpha); }
	}

	public class Text : Behaviour
	{
		public string text { get; set; }
	}

	public class Button : Behaviour
	{
		public bool IsInteractable() { return enabled; }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Loads at the end of the frame; an asynchronous load takes three frames.</summary>
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return Engine.loading = new AsyncOperation { scene = sceneName };
		}
	}
}
