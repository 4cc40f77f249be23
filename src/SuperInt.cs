/*
 * An integer kept under one PlayerPrefs key and saved on every change; PlusAndSave(3) on an unset
 * key defaulting to 10 stores 13.
 */
using UnityEngine;

public class SuperInt
{
    int default_value;
    string key;

    public SuperInt(int default_value, string key)
    {
        this.default_value = default_value;
        this.key = key;
    }

    public int Get()
    {
        return PlayerPrefs.GetInt(key, default_value);
    }

    public void SetAndSave(int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    public void PlusAndSave(int value)
    {
        SetAndSave(Get() + value);
    }
}
