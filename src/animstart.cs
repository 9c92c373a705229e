using UnityEngine;
using UnityEngine.SceneManagement;

public class animstart : MonoBehaviour
{
    private GameObject obstscletoanimate;

    // Use this for initialization
    void Start()
    {
        obstscletoanimate = transform.parent.gameObject;
        obstscletoanimate.GetComponent<Animator>().enabled = false;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            obstscletoanimate.GetComponent<Animator>().enabled = true;
        }
    }
}
