/*
 * Shows one source entry (its name, a system name looked up from config by sysId, and an icon)
 * and, when its button is clicked, jumps to the screen that source points to. FillSource must run
 * before any click, because TurnToGUI reads the stored SourceRef. A few target screens first get
 * their manager state set up before the switch.
 */
using UnityEngine;
using System;

public class ObtainObject : MonoBehaviour
{
    public UILabel obtainName;
    public UILabel obtainSysName;
    public UISprite obtainIcon;
    public GameObject obtainBtn;
    private SourceRef sourceInfo;

    public Action<GameObject> OnClick;

    void Awake()
    {
        // Assigning with = replaces any handler already on the button rather than adding one.
        UIEventListener.Get(obtainBtn).onClick = TurnToGUI;
    }

    public void FillSource(SourceRef source)
    {
        sourceInfo = source;
        obtainName.text = sourceInfo.sourceName;
        obtainSysName.text = ConfigMng.Instance.GetSysOpenRefBySysID(sourceInfo.sysId).sysName;
        obtainIcon.spriteName = sourceInfo.pic;
    }

    protected void TurnToGUI(GameObject obj)
    {
        Debug.Log(sourceInfo.guiType + ":" + sourceInfo.subWndType);
        // This per-target setup runs before the scene check, so it happens even when the switch is
        // then refused.
        if (sourceInfo.guiType == GUIType.COMMONDREWARD)
        {
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.Sign;
        }
        else if (sourceInfo.guiType == GUIType.RANDCHEST)
        {
            GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
        }
        else if (sourceInfo.guiType == GUIType.ChapterDungen)
        {
            GameCenter.dungeonMng.C2S_RequestDGFreeNum();
            GameCenter.dungeonMng.C2S_HaveGetRewardList();
        }

        // In these four scene types the open windows are not closed, the screen is not opened and
        // OnClick is not raised, so the owning box stays open; message 481 is shown instead.
        if(GameCenter.curGameStage.SceneType == SceneType.ARENA ||
                GameCenter.curGameStage.SceneType == SceneType.BATTLEFIELD ||
                GameCenter.curGameStage.SceneType == SceneType.COUNTRYWARFIELD ||
                GameCenter.curGameStage.SceneType == SceneType.DUNGEONS)
        {
            GameCenter.messageMng.AddClientMsg(481);
        }
        else
        {
            ToolTipMng.CloseAllTooltip();
            // Switching to NONE first clears the current screens; the second call then opens the
            // source's own screen.
            GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
            GameCenter.uIMng.SwitchToUI(sourceInfo.guiType, GUIType.NONE);
            // OnClick is raised only after a successful switch; ObtainTipBox uses it to hide
            // itself.
            if (OnClick != null)
                OnClick(obj);
        }
    }
}
