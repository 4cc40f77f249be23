using UnityEngine;

public class SoundTheme : MonoBehaviour {
    public static SoundTheme I;
	// Use this for initialization
    void Awake()
    {


        // A duplicate from a reloaded scene is removed before it can replace I.
        if (I != null)
        {
            Destroy(this.gameObject);
            return;
        }


        I = this;
        DontDestroyOnLoad(this.transform.gameObject);
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void SetPause()
    {
        if (I != null)
        {
            I.GetComponent<AudioSource>().Pause();
        }
    }
    public static void SetStop()
    {
        if (I != null)
        {
            I.GetComponent<AudioSource>().Stop();
        }
    }
    public static void SetPlay()
    {
        if (I != null)
        {
            AudioSource a = I.GetComponent<AudioSource>();
            // Skipping Play while already playing keeps the track from restarting on each call.
            if (!a.isPlaying)
            {
                a.Play();
            }
          
        }
    }
}
