/*
 * Lets the player press C up to two times to show the LineRenderer on the Cheat_line object. Start
 * hides the line and sets the two-use budget. Update spends one use, counts time while the line is
 * on, and hides it again when waitTime is reached.
 */
using UnityEngine;

public class CheatMode : MonoBehaviour
{
    //line renderer follow a gameobject
    GameObject line;
    LineRenderer CheatLine;

    int cheat_count;
    bool isCheating;
    public float currentTime;
    float waitTime;

    void Start()
    {
        cheat_count = 2;
        waitTime = 2;
        currentTime = 0;
       
        line = GameObject.Find("Cheat_line");
        CheatLine = line.GetComponent<LineRenderer>();
        CheatLine.enabled = false;
        isCheating = false;
     
    }
    void Update()
    {

        // Use the key "c" to cheat
        if (Input.GetKeyDown("c") && cheat_count > 0 && isCheating == false)
        {
            cheat_count--;
            CheatLine.enabled = true;
            isCheating = true;
        }

        //2 seconds later will disable the cheat line
        if (isCheating == true)
        {
            currentTime = currentTime + Time.deltaTime;
        }
        // currentTime only grows while cheating, so this fires about 2 s after C; at 60 fps that
        // is roughly 120 frames.
        if (currentTime >= waitTime)
        {
            CheatLine.enabled = false;
            isCheating = false;
            currentTime =0;
        }


    }


}
