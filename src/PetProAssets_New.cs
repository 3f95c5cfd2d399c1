using st.net.NetBase;
using UnityEngine;

/// <summary>
/// Empty component; Init runs from Awake and does nothing.
/// </summary>
public class PetProAssets_New : MonoBehaviour {

	// Use this for initialization
    void Awake(){
        Init();
    }
    public void Init(){

    }
}
