/// <summary>
/// One skill of the main player: its level and the rune it uses now.
/// </summary>
public class SkillInfo
{
    protected int skillLv;
    protected int curRune;

    public SkillInfo(int _skillLv, int _curRune)
    {
        skillLv = _skillLv;
        curRune = _curRune;
    }

    public int SkillLv { get { return skillLv; } }
    public int SkillCurRune { get { return curRune; } }
    public string SkillIcon { get { return ConfigMng.Instance.GetSkillRuneRef(curRune).runeIcon; } }
}
