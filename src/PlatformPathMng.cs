using UnityEngine;

/// <summary>
/// Paths of the assets of this platform, as files and as WWW URLs.
/// </summary>
public static class PlatformPathMng
{
    public static string GetPlatformString
    {
        get
        {
            // Every platform other than Android and iPhone, including the editor, maps to
            // "Standalone".
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return "Android";
                case RuntimePlatform.IPhonePlayer:
                    return "IOS";
                default:
                    return "Standalone";
            }
        }
    }

    public static string SubPathByPlatform(string path)
    {
        // For example, on Android "ui/main" becomes "Android/ui/main".
        return GetPlatformString + "/" + path;
    }

    public static string GetFilePath(string path, AssetPathType type)
    {
        switch (type)
        {
            case AssetPathType.StreamingAssetsPath:
                return Application.streamingAssetsPath + "/" + path;
            case AssetPathType.PersistentDataPath:
                return Application.persistentDataPath + "/" + path;
            case AssetPathType.TemporaryCachePath:
                return Application.temporaryCachePath + "/" + path;
            // Any other AssetPathType falls back to Application.dataPath.
            default:
                return Application.dataPath + "/" + path;
        }
    }

    public static string GetWWWPath(string path, AssetPathType type)
    {
        return "file://" + GetFilePath(path, type);
    }

    /// <summary>
    /// Takes a file path or a file: URL.
    /// </summary>
    public static bool isFileExist(string path)
    {
        if (path.StartsWith("file://"))
        {
            path = path.Substring(7);
        }
        return System.IO.File.Exists(path);
    }
}
