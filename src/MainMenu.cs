/*
 * Controls the main menu scene: on start it asks for a name if the stored one is "noname", on
 * Escape it asks to confirm quitting, and its buttons set a game mode and load scenes as the
 * level-select screen does.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// The name prompt appears only when the stored name equals this exact placeholder.
		if(PlayerInfo.NAME.STR == "noname")
		{
			NAMEINPUT.RequiredName(this);
		}

	}

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The call with 50 runs on every Escape press, before the prompt appears.
            tadmob.Trytoaddfullads(50);
            // doyes is handed over as a delegate, so Application.Quit runs only if the board
            // invokes it.
            TW.I.AddWarningYN(string.Empty, "Do you want to quit this game", new TWBoard.yes(doyes));
        }
	}

    void doyes()
    {
        Application.Quit();
    }
	
	public void OnClickPLayLevel()
	{
        // Stage mode goes through the Level scene first, while classic and challenge modes load
        // GamePlay directly.
        Gameplay.GAMEMODE = GameMode.STAGE;
		Application.LoadLevel("Level");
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


}
