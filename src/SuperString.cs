/*
 * A string kept under one PlayerPrefs key: STR reads it afresh each time, giving the default while
 * unset, and SetAndSave stores and saves at once.
 */
using UnityEngine;

public class SuperString
{
    string default_value;
    string key;

    public SuperString(string default_value, string key)
    {
        this.default_value = default_value;
        this.key = key;
    }

    public string STR
    {
        get { return PlayerPrefs.GetString(key, default_value); }
    }

    public void SetAndSave(string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
}
