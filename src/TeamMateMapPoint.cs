/*
 * Moves a teammate's marker on a map by scaling the target's world X and Z by two rates whenever
 * the target reports a position update. SetTarget subscribes and OnDestroy unsubscribes. The rates
 * are π until SetRate sets them. For example, PosX 10 with xRate 0.5 puts the marker at x 5.
 */
using UnityEngine;

public class TeamMateMapPoint : MonoBehaviour
{
    protected TeamMapInfo target;
    protected UISprite us;
    protected float xRate = Mathf.PI;
    protected float yRate = Mathf.PI;

    public void SetTarget(TeamMapInfo _target)
    {
        this.target = _target;
        this.target.OnPositionUpdate += OnPositionChange;
    }
    public void SetRate(float _x, float _y)
    {
        this.xRate = _x;
        this.yRate = _y;
    }

    void OnDestroy()
    {
        if (this.target != null)
        {
            this.target.OnPositionUpdate -= OnPositionChange;
            Destroy(this.gameObject);
        }
    }


    protected void OnPositionChange()
    {
        if (this == null || this.target == null || this.transform == null)
        {
            return;
        }
        this.transform.localPosition = new Vector3(this.target.PosX * this.xRate, this.target.PosZ * this.yRate, 0.0f);
    }
}
