/*
 * A yes/no board: either button destroys it first, then runs that button's callback, if one is
 * set.
 */
using UnityEngine;

public class TWBoard : MonoBehaviour {
    public delegate void yes();
    public yes onYes;
    public yes onNo;

    public void OnClickYes()
    {
        Close(onYes);
    }

    public void OnClickNo()
    {
        Close(onNo);
    }

    void Close(yes callback)
    {
        Destroy(gameObject);
        if (callback != null)
        {
            callback();
        }
    }
}
