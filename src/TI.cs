/*
 * Menu link actions, each opening an outside page through Application.OpenURL; the store page is
 * built from the app's bundle identifier.
 */
using UnityEngine;

public class TI
{
    public static void ClickRate(MonoBehaviour caller)
    {
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
    }

    public static void ClickFace()
    {
        Application.OpenURL("https://www.facebook.com/alnelin");
    }

    public static void ClickBigkool(MonoBehaviour caller)
    {
        Application.OpenURL("http://bigkool.net");
    }
}
