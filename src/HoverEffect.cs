/*
 * Swaps the renderer's main texture to HoverTexture while the pointer is over the required
 * collider, and to NormalTexxture when it leaves.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
[DisallowMultipleComponent]
public class HoverEffect : MonoBehaviour {
	public Texture NormalTexxture;
	public Texture HoverTexture;

	void OnMouseOver()
	{
		// An unassigned texture leaves the current texture in place.
		if(HoverTexture)
		{
			GetComponent<Renderer>().material.mainTexture = HoverTexture;
		}
	}

	void OnMouseExit(){
		if(NormalTexxture)
		{
			GetComponent<Renderer>().material.mainTexture = NormalTexxture;
		}
	}
}
