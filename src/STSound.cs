/*
 * Plays its clips as one-shots through the AudioSource on the same object; Awake stores it in
 * Instance for static callers.
 */
using UnityEngine;

public class STSound : MonoBehaviour {
    public static STSound Instance;
    public AudioClip[] list_pair;
    public AudioClip effect_wrong;

    void Awake()
    {
        Instance = this;
    }

    public void PlayList_pair(int id)
    {
        GetComponent<AudioSource>().PlayOneShot(list_pair[id]);
    }

    public void PlayEffect_wrong()
    {
        GetComponent<AudioSource>().PlayOneShot(effect_wrong);
    }
}
