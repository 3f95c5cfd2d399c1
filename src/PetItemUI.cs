/*
 * Fills one pet entry in a list from a PetInfo. Owned pets (active or in use) show in color, with
 * a red point when the pet manager has food and the pet is not full. Locked pets are grayed and
 * show an unlock button only while the player holds the pet's item. SetData also starts a
 * countdown for timed pets, binds the unlock and selection clicks, and registers a UIInstanceCtrl
 * with id 79 for the pet whose prof is 1.
 */
using UnityEngine;

public class PetItemUI : MonoBehaviour {
    public UILabel nameLab;
    public UITimer time;
    public UISpriteEx iconSpr;
    public UISpriteEx active;
    public GameObject isUsing;
    public GameObject petObj;
    public GameObject redPoint;
    public GameObject canGetThisPet;

    /// <summary>
    /// 设置红点逻辑
    /// </summary>
    public void SetRedPointSingle() {

    }
	// Use this for initialization
	public void SetData(PetInfo info, UIEventListener.VoidDelegate _callback) {
        // Hidden first so a timer from an earlier call stays off unless this pet has a limit.
        time.gameObject.SetActive(false);
        if (info.IsActive || info.IsUsing)
        {
            canGetThisPet.gameObject.SetActive(false);
            active.IsGray = UISpriteEx.ColorGray.normal;
            iconSpr.IsGray = UISpriteEx.ColorGray.normal;
            if (GameCenter.petMng.HaveFood && !info.IsFull)
            {
                redPoint.SetActive(true);
            }
            else
            {
                redPoint.SetActive(false);
            }
                
        }
        else
        {
            // A locked pet offers unlocking only while the player holds its item.
            canGetThisPet.gameObject.SetActive(GameCenter.inventoryMng.GetNumberByType(info.ItemID) != 0);
            
            active.IsGray = UISpriteEx.ColorGray.Gray;
            iconSpr.IsGray = UISpriteEx.ColorGray.Gray;
            redPoint.SetActive(false);
        }

        isUsing.SetActive(info.IsUsing);

        EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(info.PetRefData.petItemId);
        nameLab.text = info.PetRefData.petName;
        iconSpr.spriteName = equipmentRef.item_res;
        if (info.LimitTime != 0)
        {
            time.gameObject.SetActive(true);
            time.StartTimer(info.LimitTime);
            time.onTimeOut = delegate(GameObject x) {
                time.gameObject.SetActive(false);
    
            };
        }
        // Assigned with =, so each call replaces the unlock handler with one bound to the latest
        // info.
        UIEventListener.Get(canGetThisPet.gameObject).onClick = delegate (GameObject x) {
            GameCenter.petMng.C2S_UseToGetPet(info.ItemID);
        };
        // Removing before adding stops a repeated SetData with the same callback from firing it
        // twice per click.
        UIEventListener.Get(petObj).onClick -= _callback;
        UIEventListener.Get(petObj).onClick += _callback;
        // The pet is stored as the listener's parameter for the selection callback to read.
        UIEventListener.Get(petObj).parameter = info;
        if (info != null)
        {
            UIInstanceCtrl ctrl = base.gameObject.GetComponent<UIInstanceCtrl>();
            if (ctrl == null)
            {
                ctrl = base.gameObject.AddComponent<UIInstanceCtrl>();
            }
            if (ctrl != null)
            {
                // Only prof 1 gets id 79 and is added to the manager. Every other pet gets 0 and
                // is not added.
                if (info.Prof == 1)
                {
                    ctrl.instanceID = 79;//上报宠物先显示第一个宠物
                }
                else
                {
                    ctrl.instanceID = 0;//默认不上报
                }
                //上报id为79
                if (ctrl.instanceID == 79)
                {
                    ctrl.AddToMng();
                }

            }
        }
	}
}
