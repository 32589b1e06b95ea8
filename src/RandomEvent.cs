/*
 * Runs the mystery-box events for the object carrying it. While inside a box trigger, pressing F
 * rolls 1 to 4, writes the text from EventHolder into that box's UI Text and moves the box away.
 * The next Update starts the rolled event: a half-speed controller move each frame, a second cheat
 * line, a delayed return to the respawn point, or planted dynamite with sound. Events end after 10
 * s and blank all texts. Touching the dynamite plays an explosion and returns the player after 3
 * s.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
public class RandomEvent : MonoBehaviour
{

    /// <summary>
    /// Holds the roll from the frame F is pressed until the next Update, which starts that event
    /// and sets it back to 0.
    /// </summary>
    int eventDice;


    //bomb model, music play when collider touch bomb
    GameObject dynamite;
    GameObject plantBomb;
    GameObject bombGoOff;

    //each event text object 
    GameObject event1;
    GameObject event2;
    GameObject event3;
    GameObject event4;
    GameObject event5;
    GameObject event6;

    //box
    GameObject Box1;
    GameObject Box2;
    GameObject Box3;
    GameObject Box4;
    GameObject Box5;
    GameObject Box6;

    //line
    LineRenderer CheatLine2;
    GameObject line2;

    CharacterController controller;//move speed 

    /// <summary>
    /// currentTime is one timer shared by the four box events; DyTime is a separate timer for
    /// dynamite contact.
    /// </summary>
    float currentTime, DyTime;
    float waitTime;
    float waitTime2;

    bool isSpeedSlow, isCheat2, isAbyss, isBomb, isDY, boooom;


    void Start()
    {

        isSpeedSlow = false;
        isCheat2 = false;
        isAbyss = false;
        isBomb = false;
        isDY = false;
        boooom = false;
        eventDice = 0;

        currentTime = 0;
        DyTime = 0;
        waitTime = 10;//lasting of the event
        waitTime2 = 3;//lasting of the trap
        controller = GetComponent<CharacterController>();

        plantBomb = GameObject.Find("PlantBomb"); //music of plant bomb
        bombGoOff = GameObject.Find("BombSound"); //music of the explosion

        dynamite = GameObject.Find("Dynamite");//bomb model

        // The dynamite stays hidden at zero scale until event 4 reveals it.
        dynamite.transform.localScale = new Vector3(0, 0, 0);

        line2 = GameObject.Find("Cheat_line2");
        CheatLine2 = line2.GetComponent<LineRenderer>();
        CheatLine2.enabled = false;

        Box1 = GameObject.Find("Mystery_box_1");
        Box2 = GameObject.Find("Mystery_box_2");
        Box3 = GameObject.Find("Mystery_box_3");
        Box4 = GameObject.Find("Mystery_box_4");
        Box5 = GameObject.Find("Mystery_box_5");
        Box6 = GameObject.Find("Mystery_box_6");

        event1 = GameObject.Find("Event1");
        event2 = GameObject.Find("Event2");
        event3 = GameObject.Find("Event3");
        event4 = GameObject.Find("Event4");
        event5 = GameObject.Find("Event5");
        event6 = GameObject.Find("Event6");
    }

    //Show the event text when touching mystery box

    string EventHolder(int eventDice)
    {
        Debug.Log("Event");
        // Any value other than 1 to 4 returns the literal text "null"; every possible roll matches
        // one branch.
        string e = "null";
        if (eventDice == 1)
        {
            e = "I Used To Be An Adventurer Like You, Then I Took An Arrow In The Knee. \nReduce Moving Speed by 50% for 10 Seconds.";
        }
        else if (eventDice == 2)
        {
            e = "It is said that most players never look up when they play FPS.";
        }
        else if (eventDice == 3)
        {
            e = "If you gaze for long into an abyss, the abyss gazes also into you. \nTeleport back to the respawn point after 10 seconds";
        }
        else if (eventDice == 4)
        {
            e = "A dynamite is set somewhere on the road. \n\"Bomb has been planted\"";
        }

        return e;
    }



    void OnTriggerStay(Collider other)
    {
        //Press "f" to trigger event
        if (Input.GetKeyDown("f"))
        {
            // The int overload of Random.Range excludes its upper bound, so the roll is 1, 2, 3 or
            // 4.
            eventDice = UnityEngine.Random.Range(1, 5);//random event

            Debug.Log("OnTriggerEnter");

           // Each tag picks that box's text slot and moves the box to y = -200 at its own z, out
           // of reach until Ending puts it back.
           if (other.CompareTag("BC1"))//first box
            {
                event1.GetComponent<Text>().text = EventHolder(eventDice);
                Box1.transform.position = new Vector3(0, -200, 0); //disppear the box after press f
            }

             else if (other.CompareTag("BC2"))//second box
            {
                event2.GetComponent<Text>().text = EventHolder(eventDice);
                Box2.transform.position = new Vector3(0, -200, 5);
            }

             else if (other.CompareTag("BC3"))//third box
            {
                event3.GetComponent<Text>().text = EventHolder(eventDice);
                Box3.transform.position = new Vector3(0, -200, 10);
            }

             else if (other.CompareTag("BC4"))//forth box
            {
                event4.GetComponent<Text>().text = EventHolder(eventDice);
                Box4.transform.position = new Vector3(0, -200, 15);
            }

            else if (other.CompareTag("BC5"))//fifth box
            {
                event5.GetComponent<Text>().text = EventHolder(eventDice);
                Box5.transform.position = new Vector3(0, -200, 20);
            }

            else if (other.CompareTag("BC6"))//sixth box
            {
                event6.GetComponent<Text>().text = EventHolder(eventDice);
                Box6.transform.position = new Vector3(0, -200, 25);
            }

            else //not a box: no event
            {
                // Pressing F inside a trigger that is not a box discards the roll, so no event
                // starts.
                eventDice = 0;
            }
            
        }


        // This runs on every physics step spent overlapping the DY trigger, whether or not F is
        // pressed, so both flags are raised again for as long as contact lasts.
        if (other.CompareTag("DY"))//bomb
        {
            isDY = true;
            boooom = true;
        }

    }


    private void clearAllText()
    {
        //clear all text that shows on the screen
        event1.GetComponent<Text>().text = " ";
        event2.GetComponent<Text>().text = " ";
        event3.GetComponent<Text>().text = " ";
        event4.GetComponent<Text>().text = " ";
        event5.GetComponent<Text>().text = " ";
        event6.GetComponent<Text>().text = " ";
    }


    void Update()
    {
    
        float speed = 0.5f;
        //moving speed 50% 
        Vector3 moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        // Axis input in -1..1 is turned into world space and halved; full forward at 60 fps gives
        // 0.5 * 0.0167, about 0.008 units per Move call.
        moveDirection = transform.TransformDirection(moveDirection) * speed;


        // An event starts only if its flag is off; a repeat roll while it runs is dropped by the
        // reset below.
        if (eventDice == 1 && isSpeedSlow == false)
        {
            isSpeedSlow = true;

        }
        else if (eventDice == 2 && isCheat2 == false)
        {
            isCheat2 = true;
            CheatLine2.enabled = true;
            
        }
        else if (eventDice == 3 && isAbyss == false)
        {
            isAbyss = true;
        }
        else if (eventDice == 4 && isBomb == false)
        {
            Debug.Log("bomb");
            isBomb = true;
            plantBomb.GetComponent<AudioSource>().Play();
            dynamite.transform.localScale = new Vector3(1, 1, 1);
        }



        eventDice = 0;


        // The shared timer runs while any flag is set and is not reset when another event starts.
        if (isSpeedSlow == true || isCheat2 == true || isAbyss == true || isBomb == true)
        {
            currentTime = currentTime + Time.deltaTime;
        }
         


        if (boooom == true)//play explosion sound and dissappear the dynamite
        {
            bombGoOff.GetComponent<AudioSource>().Play();
            boooom = false;
            dynamite.transform.localScale = new Vector3(0, 0, 0);
        }


        if (isDY == true)
        {
            DyTime = DyTime + Time.deltaTime;
        }
        // At 10 s only the first active event in the order slow, line, abyss, bomb is ended and
        // the timer restarts, so any other active event needs a further 10 s. Every time-out
        // blanks all six texts.
        if (currentTime >= waitTime)
        {

            if (isSpeedSlow == true)
            {
                Debug.Log("E1 OFF");
                controller.Move(moveDirection * Time.deltaTime);
                isSpeedSlow = false;
                currentTime = 0;
            }

            else if (isCheat2 == true)
            {
                Debug.Log("E2 OFF");
                CheatLine2.enabled = false;
                currentTime = 0;
                isCheat2 = false;
            }
            else if (isAbyss == true)
            {
                Debug.Log("E3 OFF");
                isAbyss = false;
                transform.position = new Vector3(-42, 1, 18);
                currentTime = 0;
            }
            else if (isBomb == true)
            {
                Debug.Log("E4 OFF");
                // Ending event 4 only clears its flag; the dynamite keeps its scale until it is
                // touched.
                isBomb = false;
                currentTime = 0;
            }
            clearAllText();
        }


        // Half speed on every frame of the slow event; the frame that ends it moves above.
        if (isSpeedSlow == true)
        {
            controller.Move(moveDirection * Time.deltaTime);
        }


        // About 3 s after dynamite contact begins, the player returns to (-42, 1, 18) and the
        // contact timer restarts.
        if (DyTime >= waitTime2)
        {
            if (isDY == true)
            {
                Debug.Log("DY OFF");
                isDY = false;
                transform.position = new Vector3(-42, 1, 18);
                DyTime = 0;
            }
           
        }
    }


}
