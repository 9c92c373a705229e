/*
 * Scrolls the main texture of this object's material by setting its offset from elapsed time every
 * frame, along X, along Y or along both.
 */
using UnityEngine;

public class MaterialOffsetChange : MonoBehaviour
{
    public Renderer rend;
    public float scrollSpeed = 0.5f;
    public bool Xaxis;
    public bool Yaxis;
    public bool DownToTop;
    float Xoffset;
    float Yoffset;

    // Use this for initialization
    void Start()
    {
        rend = GetComponent<Renderer>();
    }



    // Update is called once per frame
    void Update()
    {
        if (Yaxis && Xaxis)
        {
            // Offsets come from Time.time instead of accumulating, so with scrollSpeed 0.5 at 4
            // seconds the offset is 2. With both axes set, DownToTop is ignored.
            Xoffset = Time.time * scrollSpeed;
            Yoffset = Time.time * scrollSpeed;
        }
        else if (Xaxis)
        {
            Xoffset = Time.time * scrollSpeed;
        }
        else if (Yaxis)
        {
            if (DownToTop)
            {
                Yoffset = Time.time * scrollSpeed * -1;
            }
            else
            {
                Yoffset = Time.time * scrollSpeed;
            }
        }
        // Using material rather than sharedMaterial gives this renderer its own material copy.
        rend.material.SetTextureOffset("_MainTex", new Vector2(Xoffset, Yoffset));
    }
}
