using UnityEngine;

public class Gameplay : MonoBehaviour {
    public static Gameplay I;
    // Static, so the menus set them before the GamePlay scene loads.
    public static GameMode GAMEMODE = GameMode.STAGE;
    public static int STATIC_MAP_INDEX = 0;
    public int SCORE = 0;

    void Awake()
    {
        I = this;
    }

    public void AddScore(int score)
    {
        SCORE += score;
    }
}
