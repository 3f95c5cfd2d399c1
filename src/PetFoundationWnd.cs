/*
 * Declares an empty window type that only inherits SubWnd behaviour.
 */
using st.net.NetBase;
using UnityEngine;

public class PetFoundationWnd : SubWnd
{
    public PetFoundationWnd()
    {
    }
}
