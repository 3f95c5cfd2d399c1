/// <summary>
/// One use of a skill: whether the server has confirmed it, and the cooldown it has left.
/// </summary>
public class AbilityInstance
{
    protected bool hasServerConfirm;
    protected float restCD;

    public AbilityInstance(bool _hasServerConfirm, float _restCD)
    {
        hasServerConfirm = _hasServerConfirm;
        restCD = _restCD;
    }

    public bool HasServerConfirm { get { return hasServerConfirm; } }
    public float RestCD { get { return restCD; } }
}
