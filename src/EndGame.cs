/*
 * Shows the end-of-round panel for a win or a loss, hiding the other result's image and setting
 * whether the next button shows. Both paths refresh the score texts, saving a new best score
 * first. The button handlers load scenes by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGame : MonoBehaviour {

	public Image win;
	public Image lose;

	public Text score;
	public Text best;

	public GameObject next_but;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Win()
	{
		lose.gameObject.SetActive (false);
		gameObject.SetActive (true);
        next_but.SetActive(true);

		Settexts ();

        if (Gameplay.GAMEMODE == GameMode.CLASSIC)
        {
            // Only wins in classic mode add to this saved count.
            PlayerInfo.NUM_CLASSIC.PlusAndSave(1);
        }
	}

	public void Lose()
	{
        next_but.SetActive(false);
        win.gameObject.SetActive (false);
		gameObject.SetActive (true);

		Settexts ();
	}

	public void Settexts()
	{
		// The best score is saved before the texts are set, so a new record shows at once as BEST.
		if (Gameplay.I.SCORE > PlayerInfo.SCORE_BEST.Get()) {
			PlayerInfo.SCORE_BEST.SetAndSave(Gameplay.I.SCORE);
		}

		score.text = "SCORE : " + Gameplay.I.SCORE;
		best.text = "BEST : " + PlayerInfo.SCORE_BEST.Get();
	}



	public void CLickMenu()
	{
		Application.LoadLevel ("MainMenu");
	}

	public void CLickReplay()
	{
		Application.LoadLevel ("GamePlay");
	}

    public void CLickNext()
    {
        // The index is raised before the scene loads, so the loaded level sees the next map.
        Gameplay.STATIC_MAP_INDEX++;
		Application.LoadLevel ("Level");
    }
    public void CLicBXH () {
        Application.LoadLevel("BXH");
    }
    public void CLickRate()
    {
        TI.ClickRate(this);
    }
}
