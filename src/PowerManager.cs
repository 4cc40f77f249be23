/*
 * Drives a power meter drawn by two sprites. VALUE_REAL is the target level and VALUE is the
 * displayed level, which iTween animates toward the target through changeMotionBlur. Update writes
 * VALUE to each sprite's "_Fill" material value every frame and drains both levels. AddPowerUp
 * shifts the target, clamps it, and on a gain plays a sound, spawns an effect and awards score
 * based on VALUE. Awake sets the static I, and POWER_SPRITES needs at least two entries.
 */
using UnityEngine;

public class PowerManager : MonoBehaviour {
    public static PowerManager I;
    public SpriteRenderer[] POWER_SPRITES;
    public float VALUE = 0f; 
    public float VALUE_REAL = 0f;
    public float VALUE_REAL_OLD = 0f;
    /// <summary>
    /// Upper clamp for VALUE_REAL; it is above 1, so the target can exceed a full fill.
    /// </summary>
    public float VALUE_MAX = 1.1f;

    void Awake()
    {
        I = this;
        POWER_SPRITES[0].material.SetFloat("_Fill", 0);
        POWER_SPRITES[1].material.SetFloat("_Fill", 0);
    }
	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {
        POWER_SPRITES[0].material.SetFloat("_Fill", VALUE);
        POWER_SPRITES[1].material.SetFloat("_Fill", VALUE);

        if (VALUE > 0)
        {
            // Drains 0.05 per second, so a level of 1.0 reaches zero after 20 seconds if nothing
            // adds to it.
            VALUE -= 0.05f * Time.deltaTime;
            if (VALUE < 0)
            {
                VALUE = 0;
            }
        }

        if (VALUE_REAL > 0)
        {
            VALUE_REAL -= 0.05f * Time.deltaTime;
            if (VALUE_REAL < 0)
            {
                VALUE_REAL = 0;
            }
        }
	}

    public void AddPowerDown()
    {
        // The negative delta takes the loss branch of AddPowerUp, so the zero position is never
        // used.
        AddPowerUp(Vector3.zero, -0.05f, 0.08f);
    }

    public void AddPowerUp(Vector3 pos, float denta = 0.1f, float time = 0.2f )
    {
        VALUE_REAL += denta;
        if (VALUE_REAL > VALUE_MAX)
        {
            VALUE_REAL = VALUE_MAX;
        }
        else if (VALUE_REAL < 0)
        {
            VALUE_REAL = 0;
        }
        // The tween starts from the displayed VALUE, so a running animation carries on from where
        // it is. Each step calls changeMotionBlur by name.
        iTween.ValueTo(gameObject, iTween.Hash("from", VALUE, "to", VALUE_REAL, "time", time, "onupdate", "changeMotionBlur"));
        // Read before the tween changes VALUE. For example, a VALUE of 0.6 gives id 4.
        int candado_id = (int)(VALUE * 8);
        if (denta > 0)
        {
            STSound.Instance.PlayList_pair(candado_id);
            // Rounds VALUE times 4. For example, 0.6 gives 2.9, then 2, so the effect is "e2" and
            // the score is 3 × 9 or 3 × 10, because the integer Range excludes 11.
            int eff_id = (int)(VALUE * 4 + 0.5f);
            // The effect depth is fixed at -15, whatever z the caller passed.
            pos.z = -15;
            EffectManager.I.AddEffect("e" + eff_id, pos, 1, false);
            Gameplay.I.AddScore((eff_id + 1) * Random.Range(9, 11));
        }
        else
        {
            STSound.Instance.PlayEffect_wrong();
        }

    }
    public void changeMotionBlur(float value)
    {
        VALUE = value;
    }
}
