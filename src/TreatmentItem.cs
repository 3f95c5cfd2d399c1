/*
 * Drives a skill button's cooldown display and its icon. FillInfo reads the cooldown length from
 * the skill's rune and level. If the server has confirmed the ability, it starts the countdown
 * from the remaining time. Update then runs the mask each frame while isdown is set, and
 * EnterCooling sets it. ReplaceIcon runs on fill and on equipment or military-skill events,
 * choosing between the badge, rune and skill icons.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreatmentItem : MonoBehaviour
{
    public UISpriteEx SkillIcon;
    public UISprite CoolingMask;
    public UILabel TimeLable;
    public float CoolingTime = 10.0f;
    public float CurTime;
    private bool isdown = false;
    private bool isCool = false;
    private string iconName = string.Empty;
    protected bool isMilitaryIcon = false;

    private SkillInfo skillInfo;
    private AbilityInstance ability;

    #region Func

    public bool IsDown { get { return isdown; } set { isdown = value; } }
    public bool IsMilitaryIcon { get { return isMilitaryIcon; } set { isMilitaryIcon = value; } }

    public void FillInfo(SkillInfo _info, AbilityInstance _ability)
    {
        this.skillInfo = _info;
        this.ability = _ability;
        if (skillInfo == null)
        {
            return;
        }
        if (skillInfo.SkillLv > 0)
        {
            // The cooldown comes from level data looked up by the current rune's performanceID and
            // the skill level. Level 0 keeps the default.
            this.CoolingTime = ConfigMng.Instance.GetSkillLvDataRef(ConfigMng.Instance.GetSkillRuneRef(_info.SkillCurRune).performanceID, _info.SkillLv).cd;
            if (_ability.HasServerConfirm)
            {
                // A server-confirmed ability resumes from its remaining cooldown instead of a full
                // one.
                this.CurTime = _ability.RestCD;
                this.isdown = true;
            }
            else
            {
                this.CurTime = CoolingTime;
            }
        }

        if (this.SkillIcon != null)
        {
            iconName = ConfigMng.Instance.GetSkillRuneRef(skillInfo.SkillCurRune).runeIcon;
            this.SkillIcon.spriteName = iconName;
        }
        ReplaceIcon();
    }
    #endregion
    #region MonoBehaviour

    void Start()
    {
        // Removing before adding keeps at most one subscription of each handler on this component.
        GameCenter.inventoryMng.OnEquipUpdate -= ReplaceIcon;
        GameCenter.inventoryMng.OnEquipUpdate += ReplaceIcon;

        GameCenter.skillMng.OnMilitarySkillEvent -= ReplaceIcon;
        GameCenter.skillMng.OnMilitarySkillEvent += ReplaceIcon;
    }

    void OnDestroy()
    {
        GameCenter.inventoryMng.OnEquipUpdate -= ReplaceIcon;
        GameCenter.skillMng.OnMilitarySkillEvent -= ReplaceIcon;
    }

    void Update()
    {
        if (isdown && this.CoolingMask != null && this.TimeLable != null)
        {
            // On the first frame of a cooldown, the mask and label are shown full, and then isCool
            // is set.
            if (!isCool)
            {
                this.CoolingMask.gameObject.SetActive(true);
                this.TimeLable.gameObject.SetActive(true);
                this.TimeLable.text = Mathf.Round(CoolingTime).ToString();
                this.CoolingMask.fillAmount = 1.0f;
                isCool = true;
            }


            if (isCool)
            {
                // Fill is the remaining share of the cooldown. For example, 4 of 10 seconds gives
                // 0.4.
                CoolingMask.fillAmount = CurTime / this.CoolingTime;
                CurTime -= Time.deltaTime;
                this.TimeLable.text = Mathf.Round(CurTime).ToString();
                // At 0.01 seconds or less, the display hides and CurTime resets to the full
                // cooldown, ready for the next EnterCooling.
                if (CurTime <= 0.01f)
                {
                    isCool = false;
                    isdown = false;
                    CoolingMask.fillAmount = 0f;
                    this.CoolingMask.gameObject.SetActive(false);
                    this.TimeLable.gameObject.SetActive(false);
                    CurTime = this.CoolingTime;
                }
            }
        }
    }
    #endregion

    public void EnterCooling()
    {
        IsDown = true;
    }
    #region  Event
    /// <summary>
    /// 更换徽章的
    /// </summary>
    private void ReplaceIcon()
    {

        // Normal icons show the equipped badge's icon when a badge slot exists, or else the rune
        // icon. Military icons use the skill's own icon.
        if (!IsMilitaryIcon)
        {
            Dictionary<EquipSlot, EquipmentInfo> equipDic = GameCenter.inventoryMng.EquipDictionary;
            if (this.SkillIcon != null && equipDic.ContainsKey(EquipSlot.badge))
            {
                this.SkillIcon.spriteName = equipDic[EquipSlot.badge].IconName;
            }
            else if (this.SkillIcon != null)
            {
                this.SkillIcon.spriteName = iconName;
            }
        }
        else if (skillInfo != null && this.SkillIcon != null)
        {
            //更换军魂Icon
            this.SkillIcon.spriteName = skillInfo.SkillIcon;
        }
    }
    #endregion

    public void DoSetSilent(bool isSilent)
    {
        if (SkillIcon != null)
        {
            if (isSilent)
            {
                // Silence greys the icon, and it returns to normal when silence ends.
                SkillIcon.IsGray = UISpriteEx.ColorGray.Gray;
            }
            else
            {
                SkillIcon.IsGray = UISpriteEx.ColorGray.normal;
            }
        }
    }
}
