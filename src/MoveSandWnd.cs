/*
 * Window bound to the NPC the player currently has targeted. On creation it finds that NPC's
 * MoveSandInfo in moveSandMng.moveSandList and requests fresh data. Each OnMoveSandNumUpdate
 * redraws the remaining-count label and four rows of sprites and labels. Confirming accepts the
 * configured task step while uses remain; it first closes this window and switches to no UI.
 */
using UnityEngine;

public class MoveSandWnd : GUIBase
{
	public UILabel times;

	public UIButton closeBtn;
	public UIButton sureBtn;

	public UISprite[] oneSprite;
	public UISprite[] twoSprite;
	public UISprite[] threeSprite;
	public UISprite[] fourSprite;

	public UILabel[] oneDes;
	public UILabel[] twoDes;
	public UILabel[] threeDes;
	public UILabel[] fourDes;

	protected ulong npcid;
	/// <summary>
	/// Null when moveSandList has no entry for the targeted NPC.
	/// </summary>
	protected MoveSandInfo curMoveSandInfo;

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
		mutualExclusion = false;
		
		// Requires the current target to be an NPC. Its id is compared to NpcID as a long.
		NPC targetNpc = null;
		targetNpc = GameCenter.curMainPlayer.CurTarget as NPC;
		npcid = targetNpc.id;
		curMoveSandInfo = GameCenter.moveSandMng.moveSandList.Find(info =>{return info.NpcID == (long)npcid;});
		// The data request is sent only when a config row exists. Otherwise curMoveSandInfo stays
		// null, and Refresh and SureTask do nothing.
		if(curMoveSandInfo != null){
			GameCenter.moveSandMng.CurMoveSandBetterID = 0;
			GameCenter.moveSandMng.C2S_RequestMoveSandData();
		}else{
			Debug.LogError ("搬沙表中找不到npcid为："+npcid + " 的配置");
		}

        if (closeBtn != null)
        {
			UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
		if(sureBtn != null){
			UIEventListener.Get(sureBtn.gameObject).onClick = SureTask;
		}
    }

    protected override void OnOpen()
    {
        base.OnOpen();
		
		Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
	
    protected override void HandEvent (bool _bind)
	{
		base.HandEvent(_bind);
		if(_bind)
		{
			GameCenter.moveSandMng.OnMoveSandNumUpdate += Refresh;
		}
		else
		{
			GameCenter.moveSandMng.OnMoveSandNumUpdate -= Refresh;
		}
	}

	private void CloseWnd(GameObject _obj){
		GameCenter.uIMng.ReleaseGUI (GUIType.MOVESAND);
    }
	
    private void SureTask(GameObject _obj)
	{
		// With no config row for the NPC there is no quest to accept.
		if(curMoveSandInfo == null){
			return;
		}
		// HasTimes counts uses so far. With Times 5 and HasTimes 5, the client message is shown
		// instead of accepting the task.
		if(curMoveSandInfo.HasTimes < curMoveSandInfo.Times){
			GameCenter.uIMng.ReleaseGUI (GUIType.MOVESAND);
			GameCenter.uIMng.SwitchToUI (GUIType.NONE, GUIType.NONE);
			GameCenter.taskMng.C2S_ReqAcceptTask (curMoveSandInfo.TaskId, curMoveSandInfo.TaskStep);
		}else{
			GameCenter.messageMng.AddClientMsg (271);
		}
    }
	private void Refresh(){
		if(curMoveSandInfo != null){
			if(times != null){
				// Shows remaining over total using NGUI colour tags; for example, Times 10 and
				// HasTimes 3 gives 7/10.
				times.text = "[b][33ff1f]" + (curMoveSandInfo.Times - curMoveSandInfo.HasTimes)+"[-][ff331f]/"+curMoveSandInfo.Times;
			}
			// Each sprite row fills and shows its first OneCount slots from OneIcon and hides the
			// rest. For example, OneCount 2 with 4 slots shows slots 0-1.
			for(int i = 0;i < oneSprite.Length; i++){
				if(i < curMoveSandInfo.OneCount && oneSprite != null){
					oneSprite[i].spriteName = curMoveSandInfo.OneIcon(i);
				}
				if(oneSprite != null){
					oneSprite[i].gameObject.SetActive(i < curMoveSandInfo.OneCount);
				}
			}
			for(int i = 0;i < twoSprite.Length; i++){
				if(i < curMoveSandInfo.OneCount && twoSprite != null){
					twoSprite[i].spriteName = curMoveSandInfo.OneIcon(i);
				}
				if(twoSprite != null){
					twoSprite[i].gameObject.SetActive(i < curMoveSandInfo.OneCount);
				}
			}
			for(int i = 0;i < threeSprite.Length; i++){
				if(i < curMoveSandInfo.OneCount && threeSprite != null){
					threeSprite[i].spriteName = curMoveSandInfo.OneIcon(i);
				}
				if(threeSprite != null){
					threeSprite[i].gameObject.SetActive(i < curMoveSandInfo.OneCount);
				}
			}
			for(int i = 0;i < fourSprite.Length; i++){
				if(i < curMoveSandInfo.OneCount && fourSprite != null){
					fourSprite[i].spriteName = curMoveSandInfo.OneIcon(i);
				}
				if(fourSprite != null){
					fourSprite[i].gameObject.SetActive(i < curMoveSandInfo.OneCount);
				}
			}

			// Each description is OneDes(i) multiplied by the row's quality factor; for example,
			// OneDes(0) of 5 with QualityTwo of 2 gives 10. Labels at or past OneCount keep their
			// previous text.
			for(int i = 0;i < oneDes.Length; i++){
				if(i < curMoveSandInfo.OneCount && oneDes != null){
					oneDes[i].text = (curMoveSandInfo.OneDes(i)*curMoveSandInfo.QualityOne).ToString();
				}
			}
			for(int i = 0;i < twoDes.Length; i++){
				if(i < curMoveSandInfo.OneCount && twoDes != null){
					twoDes[i].text = (curMoveSandInfo.OneDes(i)*curMoveSandInfo.QualityTwo).ToString();
				}
			}
			for(int i = 0;i < threeDes.Length; i++){
				if(i < curMoveSandInfo.OneCount && threeDes != null){
					threeDes[i].text = (curMoveSandInfo.OneDes(i)*curMoveSandInfo.QualityThree).ToString();
				}
			}
			for(int i = 0;i < fourDes.Length; i++){
				if(i < curMoveSandInfo.OneCount && fourDes != null){
					fourDes[i].text = (curMoveSandInfo.OneDes(i)*curMoveSandInfo.QualityFour).ToString();
				}
			}
		}
	}
}
