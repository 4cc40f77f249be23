using UnityEngine;
using UnityEngine.UI;

public class TW : MonoBehaviour {
    public static TW I;

    void Awake()
    {
        I = this;
    }

    public void AddWarningYN(string title, string text, TWBoard.yes onYes, TWBoard.yes onNo = null)
    {
        GameObject board = new GameObject("TWBoard");
        board.transform.parent = transform;
        board.AddComponent<Text>().text = (title + " " + text).Trim();
        TWBoard b = board.AddComponent<TWBoard>();
        b.onYes = onYes;
        b.onNo = onNo;
    }

    // The cover is part of the open scene, so loading the next scene removes it.
    public static void AddLoading()
    {
        new GameObject("Loading");
    }
}
