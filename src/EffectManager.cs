using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectManager : MonoBehaviour
{
    public static EffectManager I;

    public EffectManager()
    {
    }

    void Awake()
    {
        I = this;
    }
	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}


    public GameObject AddEffect(string name, Vector3 pos, float timeout=-1.0f, bool is_local = true)
    {
        // The literal text "null" means no effect is wanted, so nothing is created.
        if (name == "null") return null;
        GameObject o = Instantiate(Resources.Load("Effect/" + name)) as GameObject;
        o.transform.parent = transform;
        o.transform.localScale = Vector3.one;
        if (is_local)
        {
            o.transform.localPosition = pos;
        }
        else
        {
            o.transform.position = pos;
        }
        // A timeout of zero or less, including the default -1, keeps the effect until something
        // else removes it.
        if (timeout > 0)StartCoroutine(autodelete(o, timeout));
        return o;
    }
    IEnumerator autodelete(GameObject g, float timeout)
    {
        yield return new WaitForSeconds(timeout);
        Destroy(g.gameObject);
    }
}
