using UnityEngine;

public class mainwings : MonoBehaviour {
    public float speed = 2f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update () {

        // Rotates about the local Y axis at speed degrees per second, frame-rate independent.
        transform.Rotate(0,speed * Time.deltaTime,0);

    }
}
