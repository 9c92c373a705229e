/*
 * Holds the parent object's Animator disabled from Start until a collider tagged Player enters
 * this trigger, then enables it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class animstart : MonoBehaviour
{
    private GameObject obstacleToAnimate;

    // Use this for initialization
    void Start()
    {
        obstacleToAnimate = transform.parent.gameObject;
        obstacleToAnimate.GetComponent<Animator>().enabled = false;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Nothing here turns it off again, so later entries by the player change nothing.
            obstacleToAnimate.GetComponent<Animator>().enabled = true;
        }
    }
}
