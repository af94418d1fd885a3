/*
 * Plays a random clip from the list on this object's AudioSource, starting two seconds after Start
 * and then repeating.
 */
using UnityEngine;

public class ATCManager : MonoBehaviour
{
    public AudioClip[] lstClip;
    public float invokeTime=20f;
    public float randomTime=10f;

    void Start()
    {
        Invoke("playAudio", 2);
    }

    void playAudio()
    {
        if (lstClip == null || lstClip.Length <= 0)
        {
            return;
        }
        int current = Random.Range(0, lstClip.Length);
        GetComponent<AudioSource>().clip = lstClip[current];
        GetComponent<AudioSource>().Play();
        // Defaults give a gap of 20 to 30 seconds between plays; an empty or null list ends the
        // loop.
        Invoke("playAudio", invokeTime + Random.Range(0, randomTime));
    }
}
