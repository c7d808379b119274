/*
 * Plays the legacy Animation clip "play" when Moving is called.
 */
using UnityEngine;

public class ani : MonoBehaviour
{
    public void Moving()
    {
        GetComponent<Animation>().Play("play");
    }
}
