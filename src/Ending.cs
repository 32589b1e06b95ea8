/*
 * Plays an ending when the object carrying this script enters a trigger tagged END, and lets the
 * player leave it with P. OnTriggerEnter only raises flags, and Update reacts to them. First it
 * plays the music on GtaSa, shows EndingText by scaling it up and collapses the End object. Then,
 * on P, it puts those scales back and returns the player and all six mystery boxes to fixed
 * positions.
 */
using UnityEngine;

public class Ending : MonoBehaviour
{
    GameObject ENDING;
    bool isEnd;
    int playSound;
    GameObject ENDtrigger;
    GameObject ENDtext;
    GameObject Box1;
    GameObject Box2;
    GameObject Box3;
    GameObject Box4;
    GameObject Box5;
    GameObject Box6;

    // Start is called before the first frame update
    void Start()
    {
        isEnd = false;
        playSound = 0;
        ENDING = GameObject.Find("GtaSa"); //Game Ending music
        ENDtrigger = GameObject.Find("End");
        ENDtext = GameObject.Find("EndingText"); 
        ENDtext.transform.localScale = new Vector3(0, 0, 0);

        //Reset the game when the ending has played
        Box1 = GameObject.Find("Mystery_box_1");
        Box2 = GameObject.Find("Mystery_box_2");
        Box3 = GameObject.Find("Mystery_box_3");
        Box4 = GameObject.Find("Mystery_box_4");
        Box5 = GameObject.Find("Mystery_box_5");
        Box6 = GameObject.Find("Mystery_box_6");

    }

  
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("END"))
        {
            isEnd = true;
            playSound = 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // playSound is a one-shot flag: the first Update after entry runs these steps and sets it
        // to 0, so they are not repeated while isEnd stays true. The return also means a P press
        // in that same frame is ignored.
        if (isEnd == true && playSound == 1)
        {
            ENDING.GetComponent<AudioSource>().Play();
            ENDtext.transform.localScale = new Vector3(0.01f,0.01f,0.01f);
            ENDtrigger.transform.localScale = new Vector3(0, 0, 0);
            playSound = 0;
            return;
        }


        //Press "p" to get out ending
        if (isEnd == true && playSound == 0 && Input.GetKeyDown("p"))
        {
            // Sends the player to (-42, 1, 18), the point OtherEvent and exit_but also use, and
            // puts each box back where it can be opened again after RandomEvent moved it away.
            transform.position = new Vector3(-42, 1, 18);
            ENDtext.transform.localScale = new Vector3(0, 0, 0);
            ENDtrigger.transform.localScale = new Vector3(1, 1, 1);
            isEnd = false;

            Box1.transform.position = new Vector3(-32f, 0.3f, 23f);
            Box2.transform.position = new Vector3(47f, 0.5f, 11f);
            Box3.transform.position = new Vector3(-11.5f, 0.5f, 5.5f);
            Box4.transform.position = new Vector3(-49.5f, 0.3f, 0);
            Box5.transform.position = new Vector3(-46f, 0.3f, -10f);
            Box6.transform.position = new Vector3(7.45f, 0.3f, -20.5f);

        }
    }
}
