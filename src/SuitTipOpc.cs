/*
 * Shows the suits a player is wearing as rows under a UITable, one SuitSingleOpc per distinct suit
 * id found in the player's equipment. Rows are pooled in suitSingleList. All rows are hidden
 * first, then the first ones are reused, and the suitSingle template is cloned when more are
 * needed. displayBtn hides the whole tip.
 */
using UnityEngine;
using System.Collections.Generic;


 public  class  SuitTipOpc :MonoBehaviour
{

     public UITable table;
     public SuitSingleOpc suitSingle;
     public GameObject displayBtn;

    List<SuitSingleOpc> suitSingleList=new List<SuitSingleOpc>();

	// Use this for initialization
    void Awake(){
        if(displayBtn!=null){
            UIEventListener.Get(displayBtn).onClick=DisplayThis;
        }


    }
    public void ShowSuitNow(PlayerBaseInfo info){
        Dictionary<EquipSlot,EquipmentInfo> equipInfos=info.EquipmentDictionary;
        List<int> suitIDs=new List<int>();
        foreach(EquipmentInfo equipment in equipInfos.Values){
            // Suit id 0 is skipped and duplicates count once, so ids 5, 5, 0, 7 give the list 5,
            // 7.
            if(!suitIDs.Contains(equipment.SuitID)&&equipment.SuitID!=0){
                suitIDs.Add(equipment.SuitID);
            }
        }
        // Hiding every row first keeps rows past the current suit count hidden when this player
        // has fewer suits than the last one shown.
        for(int i=0;i<suitSingleList.Count;i++){
            suitSingleList[i].gameObject.SetActive(false);
        }
        for(int i=0;i<suitIDs.Count;i++){
            if(suitSingleList.Count<=i){
                // A row is created only when the pool is shorter than i+1, so the new row lands at
                // index i.
                GameObject suitSingleObj=UnityEngine.Object.Instantiate(this.suitSingle.gameObject) as GameObject;
                SuitSingleOpc suitSingle=suitSingleObj.GetComponent<SuitSingleOpc>();
                suitSingleObj.transform.parent=table.transform;
                suitSingleObj.transform.localPosition=Vector3.zero;
                suitSingleObj.transform.localScale=Vector3.one;
                suitSingleList.Add(suitSingle);
            }
            suitSingleList[i].gameObject.SetActive(true);
            suitSingleList[i].ShowSuitUI(info,suitIDs[i]);
        }
        if(table!=null){
            table.Reposition();
        }
    }
    protected void DisplayThis(GameObject obj)
    {
        gameObject.SetActive(false);
    }

}
