using UnityEngine;

/// <summary>
/// One set of another player: its name and how many of its pieces he wears.
/// </summary>
public class SuitSingleOpc : MonoBehaviour
{
    public UILabel suitName;
    public UILabel suitNum;

    public void ShowSuitUI(PlayerBaseInfo info, int suitId)
    {
        EquipSuitRef suitRef = ConfigMng.Instance.GetEquipSuitRef(suitId);
        int num = 0;
        foreach (EquipmentInfo equipment in info.EquipmentDictionary.Values)
        {
            if (equipment.SuitID == suitId)
            {
                num++;
            }
        }
        suitName.text = suitRef.name;
        suitNum.text = num + "/" + suitRef.num;
    }
}
