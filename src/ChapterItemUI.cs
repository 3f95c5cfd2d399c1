/*
 * Fills one chapter slot from a DungeonChapter: its name, icon, click target, locked or unlocked
 * look, difficulty background, progress bar and highlight effect. Every check compares
 * GameCenter.dungeonMng.CurPassId with thresholds in the chapter and in its dungeon group configs.
 * The slot changes only when RefreshChapterItem is called again.
 */
using UnityEngine;


public class ChapterItemUI : MonoBehaviour
{
	#region public members

	public UISpriteEx bgSp;
	public UISpriteEx iconSp;
	public GameObject lockGo;

	public UILabel nameLabel;
	
	public GameObject pointGo;
	
	public GameObject normalBgGo;
	public GameObject hardBgGo;

    public GameObject progressGo;
    public UISlider slider;
    public UILabel progressLabel;
    public GameObject effect;
	
	
	#endregion


	#region private members

	#endregion


	#region MonoBehaviour methods
	

	#endregion
	
	public void RefreshChapterItem(DungeonChapter _data)
	{
        if (_data != null)
        {
            // Assigning onClick replaces the handler from an earlier refresh, so a reused slot
            // opens only its current chapter. The chapter is handed over through
            // dungeonMng.curChooseChapter before the dungeon window opens.
            UIEventListener.Get(this.gameObject).onClick = (GameObject go) =>
            {
                GameCenter.dungeonMng.curChooseChapter = _data;
                GameCenter.uIMng.SwitchToUI(GUIType.DUNGEON, GUIType.NONE);
            };
            
            
            if (iconSp != null)
            {
                iconSp.spriteName = _data.icon;
            }
            
            if (nameLabel != null)
            {
                nameLabel.text = _data.name;
            }
            
            BoxCollider box = this.gameObject.GetComponent<BoxCollider>();
            UISpriteEx normalBgIconSp = normalBgGo.GetComponent<UISpriteEx>();
            
            // The chapter counts as unlocked once CurPassId reaches its light value. For example,
            // light 10 unlocks at CurPassId 10 but not at 9.
            if (GameCenter.dungeonMng.CurPassId >= _data.light)
            {
                if (pointGo != null)
                {
                    pointGo.SetActive(true);
                }
                
                if (lockGo != null)
                {
                    lockGo.SetActive(false);
                }

                if (progressGo != null)
                {
                    progressGo.SetActive(true);
                }
                
                if (bgSp != null)
                {
                    bgSp.IsGray = UISpriteEx.ColorGray.normal;
                }
                
                if (iconSp != null)
                {
                    iconSp.IsGray = UISpriteEx.ColorGray.normal;
                }
                
                if (box != null)
                {
                    box.enabled = true;
                }
                if( normalBgIconSp != null )
                {
                    normalBgIconSp.IsGray = UISpriteEx.ColorGray.normal;
                }
            }
            else
            {
                if (pointGo != null)
                {
                    pointGo.SetActive(false);
                }
                
                if (lockGo != null)
                {
                    lockGo.SetActive(true);
                }

                if (progressGo != null)
                {
                    progressGo.SetActive(false);
                }
                
                if (bgSp != null)
                {
                    bgSp.IsGray = UISpriteEx.ColorGray.Gray;
                    // In the locked look, color is reset to white along with graying. The unlocked
                    // branch leaves color as it was.
                    bgSp.color = Color.white;
                }
                
                if (iconSp != null)
                {
                    iconSp.IsGray = UISpriteEx.ColorGray.Gray;
                    iconSp.color = Color.white;
                }
                
                if (box != null)
                {
                    // Disabling the collider stops a locked chapter from receiving the click set
                    // above.
                    box.enabled = false;
                }
                if( normalBgIconSp != null )
                {
                    normalBgIconSp.IsGray = UISpriteEx.ColorGray.Gray;
                    normalBgIconSp.color = Color.white;
                }
            }

            if (normalBgGo != null)
            {
                normalBgGo.SetActive((_data.diff == Diff.NORMAL));
            }
            if (hardBgGo != null)
            {
                hardBgGo.SetActive((_data.diff == Diff.HARD));
            }
            
            // Progress is the 1-based position of the last group whose normalLev CurPassId has
            // reached, not a count of reached groups. Groups with no config are skipped. For
            // example, four groups with groups 0 and 1 reached give 2, so the slider shows 0.5 and
            // the label shows 50%.
            float progress = 0;
            for (int i = 0; i < _data.idList.Count; i++)
            {
                int dungenId = _data.idList[i];
                
                DungeonGroupRef groupRef = ConfigMng.Instance.GetDungeonGroupRef(dungenId);
                if (groupRef != null && GameCenter.dungeonMng.CurPassId >= groupRef.normalLev)
                {
                    progress = i + 1;
                }
            }
            
            if (slider != null)
            {
                slider.value = progress / _data.idList.Count;
            }
            
            if (progressLabel != null)
            {
                // The label prints the raw float product, so a ratio such as 1 of 3 keeps its
                // decimal digits.
                progressLabel.text = (progress / _data.idList.Count) * 100 + "%";
            }

            if (effect != null)
            {
                // The effect marks the chapter in progress: it is unlocked, but the last group's
                // normalLev is not yet reached. For example, light 10, last normalLev 40 and
                // CurPassId 25 show it. If the last group has no config, the effect keeps its
                // previous state.
                int dungenId = _data.idList[_data.idList.Count - 1];
                DungeonGroupRef groupRef = ConfigMng.Instance.GetDungeonGroupRef(dungenId);
                if (groupRef != null)
                {
                    if (GameCenter.dungeonMng.CurPassId >= _data.light && GameCenter.dungeonMng.CurPassId < groupRef.normalLev)
                    {
                        effect.SetActive(true);
                    }
                    else
                    {
                        effect.SetActive(false);
                    }
                }
            }
		}
	}
}
