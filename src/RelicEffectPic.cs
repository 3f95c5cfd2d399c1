/*
 * Shows one relic's picture by looking up its config entry by id and loading the named texture
 * onto effectPic. It logs an error when the texture is missing.
 */
using UnityEngine;

public class RelicEffectPic : MonoBehaviour
{
    public UITexture effectPic;
    

   public void EffectSetData(int _id)
    {
        if (effectPic != null)
        {
            RelicRef refInfo = ConfigMng.Instance.GetRelicRef(_id);

            if (refInfo != null)
            {
                Texture tex = exResources.GetResource(ResourceType.TEXTURE, refInfo.relicPic) as Texture;
                if (tex != null)
                {
                    effectPic.mainTexture = tex;
                    tex = null;
                }
                else
                {
                    Debug.LogError("找不到名为" + refInfo.relicPic + "的图片预制");
                }
            }

        }
    }
}
