/*
 * Drives the level-select screen: clicking a level icon records the chosen level, may block level
 * 10 or 20 behind a rate or like prompt, and otherwise loads the GamePlay scene in stage mode.
 * After a round, tryToSetStars uses the remembered level index to raise the saved highest level
 * and mark the level completed with star flags.
 */
using UnityEngine;

public class TLevel : MonoBehaviour {

    /// <summary>
    /// Created on first access through MAXLEVE.
    /// </summary>
    static SuperInt MAXLEVE_ = null;
    public static SuperInt MAXLEVE
    {
        get
        {
            if (MAXLEVE_ == null)
            {
                MAXLEVE_ = new SuperInt(0, "sddff");
            }
            return MAXLEVE_;
        }
    }
    // Use this for initialization
	void Start () {
        SoundTheme.SetPlay();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Static so the index chosen here is still available when tryToSetStars runs after the
    /// GamePlay scene has loaded.
    /// </summary>
    static int playinglevel = 0;
    public void OnClick(MadLevelManager.MadLevelIcon icon)
    {

        // These are set before the lock checks, so they change even when the click is then
        // blocked.
        MadLevelManager.MadLevel.currentLevelName = icon.name;
        Gameplay.STATIC_MAP_INDEX = icon.levelIndex;


        // Level 10 stays locked while IS_RATE is zero; the yes callback sets it to 1.
        if (icon.levelIndex == 10 && PlayerInfo.IS_RATE.Get() == 0)
        {
            TW.I.AddWarningYN("", "You must rate this game to unlock this level", ONClickRate, null);
            return;
        }

        if (icon.levelIndex == 20 && PlayerInfo.IS_FACE.Get() == 0)
        {
            TW.I.AddWarningYN("", "You must like ALNELIN fanpage to unlock this level", ONClickFAce, null);
            return;
        }

        TW.AddLoading();
        playinglevel = icon.levelIndex;
        Gameplay.GAMEMODE = GameMode.STAGE;
        Application.LoadLevel("GamePlay");
    }

    public void ONClickRate()
    {
        // The flag is saved before TI.ClickRate is called, so level 10 opens on the next click.
        PlayerInfo.IS_RATE.SetAndSave(1);
        TI.ClickRate(this);
    }
    public void ONClickFAce()
    {
        PlayerInfo.IS_FACE.SetAndSave( 1);
        TI.ClickFace();
    }
    public static void tryToSetStars(bool is_win, int stars)
    {

        if (is_win)
        {
            // Only a higher index is saved, e.g. winning level 5 when MAXLEVE is 7 leaves it at 7.
            if ((playinglevel > MAXLEVE.Get()))
            {
                MAXLEVE.SetAndSave(playinglevel);
            }


            MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
            // Star flags are only set here, never cleared; a 1-star win is skipped when star_2 is
            // already set and a 2-star win when star_3 is set, so a better stored result stays
            // untouched. A loss changes nothing.
            if (stars == 1)
            {
                if (MadLevelManager.MadLevelProfile.GetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2") == false)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
                }
            }
            else if (stars == 2)
            {
                if (MadLevelManager.MadLevelProfile.GetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_3") == false)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
                }
            }
            else if (stars == 3)
            {
                MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
                MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
                MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_3", true);
            }

        }
      
    }

    public void OnClickBack()
    {
        Application.LoadLevel("MainMenu");
    }
}
