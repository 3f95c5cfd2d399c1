/*
 * Fills one row of the guild dungeon roster from a GuildNewDungeonData entry, in one of two modes.
 * SetDataApply builds an applicant-style row whose agree, refuse and kick buttons follow the
 * entry's state. SetDataPlayer builds a member-style row with wait and team markers, a quit button
 * and a guild position label. Both modes first write the same name, level, gs and head icon
 * fields. Every widget is optional, guarded by null checks or SetActiveIfPresent.
 */
using UnityEngine;

public class GuildDungeonPartPlayerUI : MonoBehaviour {

    //UI屬性
    public UILabel playerName;
    public UILabel levLab;
    public UILabel gsLab;
    public UISprite playerIcon;
    public GameObject agreeBtn;
    public GameObject refuseBtn;
    public GameObject kickBtn;
    public GameObject quitBtn;
    public UILabel guildPlayerLev;
    public GameObject waitObj;
    public GameObject teamObj;

    /// <summary>
    /// With state false the agree and refuse buttons show and kick hides; with state true only kick
    /// shows. The local player's own entry then hides all three.
    /// </summary>
    public void SetDataApply(GuildNewDungeonData _info)
    {
        if (_info == null)
        {
            return;
        }

        if (playerName != null)
        {
            playerName.text = _info.name;
        }

        if (levLab != null)
        {
            levLab.text = _info.lev.ToString();
        }

        if (gsLab != null)
        {
            gsLab.text = _info.gs.ToString();
        }

        if (playerIcon != null)
        {
            // The head icon comes from the player config for the entry's playerProf; with no
            // config the sprite keeps whatever it showed before.
            PlayerConfig playerConfig = ConfigMng.Instance.GetPlayerConfig(_info.playerProf);
            if (playerConfig != null)
            {
                playerIcon.spriteName = playerConfig.res_head_Icon;
            }
        }

        SetActiveIfPresent(agreeBtn, !_info.state);
        SetActiveIfPresent(refuseBtn, !_info.state);
        SetActiveIfPresent(kickBtn, _info.state);

        // This override must stay after the state-based toggles above, or they would switch the
        // buttons back on for the player's own row.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID == _info.uid)
        {
            SetActiveIfPresent(agreeBtn, false);
            SetActiveIfPresent(refuseBtn, false);
            SetActiveIfPresent(kickBtn, false);
        }

        if (agreeBtn != null)
        {
            // Handlers are assigned with = rather than +=, so each call replaces the earlier one
            // and the closure holds this call's _info; agree sends 1 and refuse sends 0 as the
            // second argument.
            UIEventListener.Get(agreeBtn.gameObject).onClick = delegate (GameObject go)
            {
                GameCenter.guildMng.C2S_RequestAgreeGuildCall(_info.uid, 1);
            };
        }

        if (refuseBtn != null)
        {
            UIEventListener.Get(refuseBtn.gameObject).onClick = delegate (GameObject go)
            {
                GameCenter.guildMng.C2S_RequestAgreeGuildCall(_info.uid, 0);
            };
        }

        if (kickBtn != null)
        {
            UIEventListener.Get(kickBtn.gameObject).onClick = delegate (GameObject go)
            {
                // Only the player whose ServerInstanceID equals CallPlayerID sends the request;
                // anyone else gets client message 435 and nothing goes to the server.
                if (GameCenter.guildMng.CallPlayerID == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
                {
                    GameCenter.guildMng.C2S_RequestRefuseGuildCall(_info.uid);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(435);
                }
            };
        }
    }

    public void SetDataPlayer(GuildNewDungeonData _info)
    {
        if (_info == null)
        {
            return;
        }

        if (playerName != null)
        {
            playerName.text = _info.name;
        }

        if (levLab != null)
        {
            levLab.text = _info.lev.ToString();
        }

        if (gsLab != null)
        {
            gsLab.text = _info.gs.ToString();
        }

        if (playerIcon != null)
        {
            PlayerConfig playerConfig = ConfigMng.Instance.GetPlayerConfig(_info.playerProf);
            if (playerConfig != null)
            {
                playerIcon.spriteName = playerConfig.res_head_Icon;
            }
        }

        SetActiveIfPresent(waitObj, !_info.state);
        SetActiveIfPresent(teamObj, _info.state);

        // The local player's own row shows quit and hides the position label; every other row
        // hides quit and shows the position text found by the entry's post.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID == _info.uid)
        {
            SetActiveIfPresent(quitBtn, true);
            if (guildPlayerLev != null)
            {
                guildPlayerLev.gameObject.SetActive(false);
            }
        }
        else
        {
            SetActiveIfPresent(quitBtn, false);
            if (guildPlayerLev != null)
            {
                guildPlayerLev.gameObject.SetActive(true);
                AuthorityRef authorityRef = ConfigMng.Instance.GetAuthority(_info.post);
                // Without an authority entry the label keeps its earlier text.
                if (authorityRef != null)
                {
                    guildPlayerLev.text = authorityRef.position;
                }
            }
        }

        if (quitBtn != null)
        {
            // Bound even when the button was just hidden; the assignment replaces any earlier
            // handler rather than stacking.
            UIEventListener.Get(quitBtn.gameObject).onClick = delegate (GameObject go)
            {
                GameCenter.guildMng.C2S_RequestQuitGuildCall();
            };
        }
    }

    /// <summary>
    /// Lets a prefab leave any of these objects unassigned without raising errors.
    /// </summary>
    static void SetActiveIfPresent(GameObject _obj, bool _active)
    {
        if (_obj != null)
        {
            _obj.SetActive(_active);
        }
    }
}
