using UnityEngine;

public class AnimationLoop : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // Play is called every frame, so the default clip starts again whenever it stops.
        transform.animation.Play();
    }
}
