/*
 * Draws one relic card in a collection grid and keeps it current. CreateNew instantiates the card
 * prefab, binds a RelicInfo through SetData and stores the grid index; SetData also subscribes to
 * the info's can-get event so later changes rerun OnCanGetStateUpdate. An unobtained relic shows a
 * grey card with a fragment counter or, once enough fragments are collected, a claim button; an
 * obtained one shows its level and upgrade progress. Clicks either request the relic from the
 * relic manager or open the upgrade window for this card's index.
 */
using System;
using UnityEngine;

//单个装备
public class  RelicSingle:MonoBehaviour
{
    public UILabel relicName;
    public UILabel collectNum;
    public UILabel upNum;
    public UILabel lvLabel;
    public UISprite lvPic;
    public UISlider getSlider;
    public UISlider upSlider;
    public UISprite canAccess;
    public UISprite actIdent;
    public UISpriteEx frame;
    public UISpriteEx nameBase;
    public UITexture relicCard;
    public UITexture relicCardGray;
    public GameObject clickGet;
    public GameObject canUp;
    public GameObject uiReliqueOne;
    public GameObject cardRelic;
    protected GameObject prefab;
    public GameObject redTip;
   
    /// <summary>
    /// The relic currently shown; its event subscription moves with it whenever SetData rebinds.
    /// </summary>
    private RelicInfo curinfo;
    protected bool hasGot = false;//是否已经获取到此装备
    /// <summary>
    /// Grid position handed to the upgrade window; stays -1 until CreateNew sets it.
    /// </summary>
    protected int index = -1;

    /// <summary>
    /// Wires the claim and upgrade buttons once; the handlers read curinfo and index at click time,
    /// so they follow later SetData calls.
    /// </summary>
    private void Awake()
    {
        if (clickGet != null)
        {
            UIEventListener.Get(clickGet.gameObject).onClick = OnClickAccess;
        }
        if (canUp != null)
        {
            UIEventListener.Get(canUp.gameObject).onClick = RelicUpWnd; //打开装备升级界面
        }

    }


    public void SetData(RelicInfo info)
    {
        // Unsubscribing from the previous info first keeps an old relic's events from redrawing
        // this card after it is bound to another.
        if (curinfo != null)
        {
            curinfo.OnCanGetStateUpdate -= OnCanGetStateUpdate;
        }
        curinfo = info;
        if (curinfo != null)
        {
            curinfo.OnCanGetStateUpdate += OnCanGetStateUpdate;
        }
        hasGot = info.ServerHasGot;

        if (relicName != null)
        {
            relicName.text = "[b]" + info.Name;
        }
        // Both textures get the same image; which one is visible depends on whether the relic is
        // obtained.
        Texture tex = exResources.GetResource(ResourceType.TEXTURE, curinfo.RelicPic) as Texture;
        if (tex != null)
        {
            if (relicCard != null)
            {
                relicCard.mainTexture = tex;
            }
            if (relicCardGray != null)
            {
                relicCardGray.mainTexture = tex;
            }
            tex = null;
        }
        else
        {
            Debug.LogError("找不到名为" + curinfo.RelicPic + "的图片预制");
        }
        if (lvLabel != null)
        {
            lvLabel.text = "[b]" + curinfo.ServerLv.ToString();
        }

        if (canUp != null)
        {
            canUp.gameObject.SetActive(true);
        }
        // Only the card whose id matches relicMng.ShowActId gets the activation effect; the effect
        // is created once while the card stays the shown one, and is destroyed when it stops
        // matching.
        if (info.ID == GameCenter.relicMng.ShowActId)//激活光效 
        {
            if(prefab==null)
            {
                prefab = GameObject.Instantiate(uiReliqueOne);
                prefab.transform.parent = cardRelic.transform;
                prefab.transform.localPosition = new Vector3(-9, -6, 0);
                prefab.transform.localScale = Vector3.one;
                prefab.gameObject.SetActive(true);
            }
            //激活
            if (actIdent != null)
                actIdent.gameObject.SetActive(true);
            if (frame != null)
                frame.spriteName = "Pic_Relic";
        }
        else
        {
            if (prefab != null)
            {
                GameObject.Destroy(prefab);
            }

            if (actIdent != null)
                actIdent.gameObject.SetActive(false);
            if (frame != null)
                frame.spriteName = "Pic_Relic2";
        }

        if (!hasGot)//当前没有获取到此装备，显示获取道具
        {
            if (relicCard != null)
                relicCard.gameObject.SetActive(false);
            if (relicCardGray != null)
                relicCardGray.gameObject.SetActive(true);
            if (frame != null)
            {
                frame.IsGray = UISpriteEx.ColorGray.Gray;
            }

            if (nameBase != null)
            {
                nameBase.IsGray = UISpriteEx.ColorGray.Gray;
            }
            if (upSlider != null)
                upSlider.gameObject.SetActive(false);

            // Example: 3 fragments of 10 needed gives meetNeed false, the label "[b]3/10" and a
            // slider of 0.3; at 10 or more the bar hides and the claim button, icon and red tip
            // appear.
            bool meetNeed = info.ServerDebrisNum >= info.NeedNum;
            if (getSlider != null)
                getSlider.gameObject.SetActive(!meetNeed);

            if (lvPic != null)
                lvPic.gameObject.SetActive(false);
            if (canAccess != null)
                canAccess.gameObject.SetActive(meetNeed);
            if (clickGet != null)
            {
                clickGet.gameObject.SetActive(meetNeed);
            }

            if (redTip != null)
                redTip.SetActive(meetNeed);
            if (!meetNeed)
            {
                if (collectNum != null)
                    collectNum.text = "[b]" + info.ServerDebrisNum.ToString() + "/" + info.NeedNum.ToString();
                if (getSlider != null)
                    getSlider.value = (float)info.ServerDebrisNum / info.NeedNum;
            }
        }
        else//此装备已经获取到了
        {
            // Obtained relics go through the event handler, so the first draw and later updates
            // share one path.
            OnCanGetStateUpdate(hasGot);
        }
    }

    /// <summary>
    /// Handles curinfo's can-get event and the obtained branch of SetData; it reads fragment and
    /// level values from curinfo, so SetData must have bound one first.
    /// </summary>
    private void OnCanGetStateUpdate(bool _hasGot)
    {
        if (lvPic != null)
            lvPic.gameObject.SetActive(_hasGot);
        if (canAccess != null)
            canAccess.gameObject.SetActive(!_hasGot);

        if (clickGet != null)
            clickGet.gameObject.SetActive(!_hasGot);
        if (getSlider != null)
            getSlider.gameObject.SetActive(!_hasGot);
        if (upSlider != null)
            upSlider.gameObject.SetActive(_hasGot);
        // Once obtained, fragments count toward the next upgrade: 6 of 10 shows "[b]6/10" and a
        // slider of 0.6.
        if (upNum != null)
            upNum.text = "[b]" + curinfo.ServerDebrisNum.ToString() + "/" + curinfo.UpNeedNum.ToString();
        if (upSlider != null)
            upSlider.value = (float)curinfo.ServerDebrisNum / curinfo.UpNeedNum;
        if (relicCard != null)
            relicCard.gameObject.SetActive(true);
        if (relicCardGray != null)
            relicCardGray.gameObject.SetActive(false);
        if (frame != null)
        {
            frame.IsGray = UISpriteEx.ColorGray.normal;
        }
        if (nameBase != null)
        {
            nameBase.IsGray = UISpriteEx.ColorGray.normal;
        }
        // The red tip marks an upgrade available now: below max level with enough fragments, e.g.
        // level 2 of 5 with 10 of 10.
        if (curinfo.ServerLv < curinfo.MaxLev && curinfo.ServerDebrisNum >= curinfo.UpNeedNum)
        {
            if (redTip != null)
                redTip.SetActive(true);
        }
        else
        {
            if (redTip != null)
                redTip.SetActive(false);
        }

        // At max level the upgrade bar is hidden, overriding the earlier activation from _hasGot.
        if (curinfo.ServerLv < curinfo.MaxLev)
        {
            if (upSlider != null)
                upSlider.gameObject.SetActive(true);
        }
        else
        {
            if (upSlider != null)
                upSlider.gameObject.SetActive(false);
        }
    }

    void OnClickAccess(GameObject _go)
    {

        // Sends the claim for the bound relic to the relic manager; nothing on the card changes
        // here.
        GameCenter.relicMng.C2S_RequestGetRelic(curinfo);
    }

    void RelicUpWnd(GameObject _go)
    {

        // Records this card's grid index on the relic manager, then switches to the RELICUP
        // window.
        GameCenter.relicMng.CurCheckRelicIndex = index;
        GameCenter.uIMng.SwitchToUI(GUIType.RELICUP, GUIType.ANCIENTRELIC);
    }

    public static RelicSingle CreateNew(RelicInfo _info,int _index, Transform _parent)
    {
        GameObject go = null;

        UnityEngine.Object cardPrefab = exResources.GetResource(ResourceType.GUI, "Relic/Single_relic (Texture)");
        go = UnityEngine.Object.Instantiate(cardPrefab) as GameObject;
        cardPrefab = null;

        // Parenting through transform.parent keeps world values, so local position and scale are
        // reset to zero and one below.
        go.transform.parent = _parent;
        go.SetActive(true);

        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        RelicSingle script = go.GetComponent<RelicSingle>();
        if (script == null)
        {
            script = go.AddComponent<RelicSingle>();
        }
        // SetData runs before index is set; index is read only on an upgrade click, so this order
        // does not affect drawing.
        script.SetData(_info);
        script.index = _index;
        return script;
    }

    /// <summary>
    /// Drops the event subscription when the card is disabled, so a hidden card stops reacting to
    /// state changes.
    /// </summary>
    void OnDisable()
    {
        if (curinfo != null)
        {
            curinfo.OnCanGetStateUpdate -= OnCanGetStateUpdate;
        }
    }

}
