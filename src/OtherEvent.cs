using UnityEngine;
using UnityEngine.Audio;
public class OtherEvent : MonoBehaviour
{
    GameObject NOPE;
    bool isTrap = false;


    // Start is called before the first frame update
    void Start()
    {
        isTrap = false;
        NOPE = GameObject.Find("Nope"); //find the music of nope
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("TRAP"))
        {
            // The flag hands the work to Update, which plays the sound, teleports and clears the
            // flag in the same frame.
            isTrap = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isTrap == true)//play the music and back to respawn point when hit trap
        {
            NOPE.GetComponent<AudioSource>().Play();
            transform.position = new Vector3(-42, 1, 18);
            isTrap = false;
        }


    }
}
