/*
 * Lists ingredient and recipe entries as name and index pairs.
 */
using System.Collections.Generic;

[System.Serializable]
public struct FileData
{
    public string name;
    public int index;
}
[System.Serializable]
public struct Registry
{
    public List<FileData> ingredients;
    public List<FileData> recipes;
}
