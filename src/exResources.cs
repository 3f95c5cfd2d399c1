using UnityEngine;

public static class exResources
{
    /// <summary>
    /// GUI resources live under Resources/GUI, textures under Resources/Texture.
    /// </summary>
    public static Object GetResource(ResourceType type, string path)
    {
        string folder = type == ResourceType.TEXTURE ? "Texture/" : "GUI/";
        return Resources.Load(folder + path);
    }
}
