/*
 * Holds one accessory entry as plain serializable data: its level, up to five effect names with
 * matching values, a key, type, colour and pet sort, and flags for merging, equipping, pending
 * deletion and newness. The string fields start as string.Empty rather than null.
 */
using UnityEngine;
using System;

/// <summary>
/// Serializable so Unity and its serializers can store accessory entries.
/// </summary>
[Serializable]
public class ACData{
    public string name = string.Empty;
    public int lv;
     public int effectVal1;
    public int effectVal2;
    public int effectVal3;
    public int effectVal4;
    public int effectVal5;
    public string effectName1 = string.Empty;
    public string effectName2 = string.Empty;
    public string effectName3 = string.Empty;
    public string effectName4 = string.Empty;
    public string effectName5 = string.Empty;
    public string key = string.Empty;
    public bool merged = false;
    public bool equiped = false;
    public int acType;
    public int colorType;
    public PetData.PetSort petSort;

    public bool tempDelete = false;
    public bool isNew = true;
}
