/*
 * Stores a team-mate's map coordinates on the x-z plane and raises OnPositionUpdate every time
 * they are set, even when they are unchanged.
 */
using System;

/// <summary>
/// A team-mate's place on the map.
/// </summary>
public class TeamMapInfo
{
    protected float posX;
    protected float posZ;

    public float PosX { get { return posX; } }
    public float PosZ { get { return posZ; } }

    public event Action OnPositionUpdate;

    public void UpdatePosition(float x, float z)
    {
        posX = x;
        posZ = z;
        if (OnPositionUpdate != null)
        {
            OnPositionUpdate();
        }
    }
}
