using UnityEngine;

/// <summary>
/// Stand-in for the model preview, which is rendering and not here: a placeholder picture takes
/// the place of the model in the UI texture.
/// </summary>
public class PreviewManager
{
    public void TryPreviewSingelMonster(int monsterId, UITexture texture, PreviewConfigType type)
    {
        texture.mainTexture = exResources.GetResource(ResourceType.TEXTURE, "ModelPreview") as Texture;
    }
}
