/*
 * Turns the low-HP warning on while the main player is outside a CITY scene with current HP at or
 * below 30% of max, and off in cities. OnEnable hides it first, so it starts hidden until the next
 * Update.
 */
using UnityEngine;
public class HpWarning : MonoBehaviour
{
    public GameObject hp;
    void OnEnable()
    {
        if (hp != null && GameCenter.curMainPlayer != null)
        {
            hp.SetActive(false);
        }
    }

    void Update()
    {
        if (hp != null && GameCenter.curMainPlayer != null)
        {
            if (GameCenter.curGameStage.SceneType != SceneType.CITY)
            {
                int max = GameCenter.curMainPlayer.MaxHp;
                int value = GameCenter.curMainPlayer.curHp;
                // Clamp01 keeps the ratio in 0..1; e.g. 250 of 1000 HP gives 0.25, which shows the
                // warning.
                float smoothValue = Mathf.Clamp01((float)value / max);
                hp.SetActive(smoothValue <= 0.3f);
            }
            else
            {
                if (hp.activeSelf)
                {
                    hp.SetActive(false);
                }
            }
        }
    }
}
