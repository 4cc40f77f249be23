using UnityEngine;

public class NAMEINPUT : MonoBehaviour {

    public static void RequiredName(MonoBehaviour caller)
    {
        GameObject prompt = new GameObject("NAMEINPUT");
        prompt.transform.parent = caller.transform;
        prompt.AddComponent<NAMEINPUT>();
    }

    // The OK button: an empty name is refused and the prompt stays.
    public void OnClickOK(string typed)
    {
        if (typed == "")
        {
            return;
        }
        PlayerInfo.NAME.SetAndSave(typed);
        Destroy(gameObject);
    }
}
