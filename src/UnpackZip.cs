using System.Collections;
using System.IO;
using System.IO.Compression;
using UnityEngine;

/// <summary>
/// Unpacks a zip archive into a folder, one entry a frame, telling its progress (1 when done).
/// </summary>
public class UnpackZip : MonoBehaviour
{
    protected float progress = 0f;

    public float Progress { get { return progress; } }

    public static UnpackZip GetInstance(GameObject go)
    {
        UnpackZip pack = go.GetComponent<UnpackZip>();
        if (pack == null)
        {
            pack = go.AddComponent<UnpackZip>();
        }
        return pack;
    }

    public void StartUnpack1(string zipFile, string targetDir)
    {
        progress = 0f;
        StartCoroutine(Unpack(zipFile, targetDir));
    }

    /// <summary>
    /// The archive is read into memory first, so that the file is free again once it is unpacked.
    /// </summary>
    protected IEnumerator Unpack(string zipFile, string targetDir)
    {
        ZipArchive zip = new ZipArchive(new MemoryStream(File.ReadAllBytes(zipFile)), ZipArchiveMode.Read);
        int count = zip.Entries.Count;
        for (int i = 0; i < count; i++)
        {
            ZipArchiveEntry entry = zip.Entries[i];
            string path = Path.Combine(targetDir, entry.FullName);
            if (entry.Name.Length == 0)
            {
                Directory.CreateDirectory(path);
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                entry.ExtractToFile(path, true);
            }
            progress = (float)(i + 1) / count;
            yield return null;
        }
        zip.Dispose();
        progress = 1f;
    }
}
