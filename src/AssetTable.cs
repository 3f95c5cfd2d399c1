/*
 * Base ScriptableObject for the table assets; guid and shortURL start empty, not null.
 */
using UnityEngine;
using LitJson;

public class AssetTable : ScriptableObject
{
    public string guid = string.Empty;
    public string shortURL = string.Empty;
}
