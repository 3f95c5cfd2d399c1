using UnityEngine;

/// <summary>
/// Model previews drawn into a UI texture. No models are rendered here: a placeholder picture
/// stands in for the model.
/// </summary>
public class PreviewManager
{
    public void TryPreviewSingelMonster(int monsterId, UITexture texture, PreviewConfigType type)
    {
        texture.mainTexture = exResources.GetResource(ResourceType.TEXTURE, "ModelPreview") as Texture;
    }
}
