using UnityEngine;

public class BallDropScript : MonoBehaviour
{
    public Rigidbody ball; // The ball you want to add gravity to.

    void Start()
    {
  
    }
    /// <summary>
    /// Any collider entering this trigger turns on gravity for the ball, because there is no tag
    /// check.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
            // ...apply gravity to the ball.
            ball.useGravity = true;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
