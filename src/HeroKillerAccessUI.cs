using UnityEngine;

/// <summary>
/// The panel of the hero killer's chosen monster.
/// </summary>
public class HeroKillerAccessUI : MonoBehaviour
{
    public UISprite monsterIcon;

    public void Refresh(HeroKillerInfo info)
    {
        if (monsterIcon != null)
        {
            monsterIcon.spriteName = info.MonsterHeadIcon;
        }
    }
}
