using UnityEngine;

public class exit_but : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
   

        if (Input.GetKeyDown("r"))
        {
            //Restart
            transform.position = new Vector3(-42, 1, 18);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //Quit
            Application.Quit();
        }

    }
}
