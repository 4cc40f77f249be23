/*
 * Handles the buttons of the level-select screen: each play button stores a game mode in the
 * static Gameplay.GAMEMODE and then loads the GamePlay scene, while the other buttons load another
 * scene, pass the click to TI, or open a web page.
 */
using UnityEngine;

public class LevelMain : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClickPLayLevel()
	{
        // The mode is set before the load because a static field keeps its value across scene
        // loads.
        Gameplay.GAMEMODE = GameMode.STAGE;
		Application.LoadLevel("GamePlay");
	}
	
	public void OnClickPLayClassic()
	{
        Gameplay.GAMEMODE = GameMode.CLASSIC;
		Application.LoadLevel("GamePlay");
	}
	
	public void OnClickPLayChallenge()
	{
        Gameplay.GAMEMODE = GameMode.CHANGELLE;
		Application.LoadLevel("GamePlay");
	}

	public void OnClickBXH()
	{
		Application.LoadLevel("BXH");
	}

	public void OnClickRate()
	{
		TI.ClickRate (this);
	}

	public void OnClickFace()
	{
		TI.ClickFace ();
	}

	public void OnClickBigkool()
	{
		TI.ClickBigkool (this);
	}

	public void OnClickALNELIN()
	{
		Application.OpenURL ("http://alnelin.vn");
	}

    /// <summary>
    /// Returns to the MainMenu scene.
    /// </summary>
    public void OnLickX()
    {
        Application.LoadLevel("MainMenu");
    }

}
