// Stand-in for the PlayerPrefsX script: bools, vectors and rotations kept in PlayerPrefs under the
// exact key given.
using System;
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }

    public static bool GetBool(string name, bool defaultValue)
    {
        return PlayerPrefs.HasKey(name) ? PlayerPrefs.GetInt(name) == 1 : defaultValue;
    }

    public static void SetVector3(string key, Vector3 vector)
    {
        PlayerPrefs.SetString(key, string.Join(" ", Array.ConvertAll(new[] { vector.x, vector.y, vector.z },
                                                                     f => f.ToString("R", CultureInfo.InvariantCulture))));
    }

    public static Vector3 GetVector3(string key, Vector3 defaultValue)
    {
        if (!PlayerPrefs.HasKey(key))
            return defaultValue;
        float[] f = Array.ConvertAll(PlayerPrefs.GetString(key).Split(' '), s => float.Parse(s, CultureInfo.InvariantCulture));
        return new Vector3(f[0], f[1], f[2]);
    }

    public static void SetQuaternion(string key, Quaternion rotation)
    {
        SetVector3(key, rotation.eulerAngles);
    }

    public static Quaternion GetQuaternion(string key, Quaternion defaultValue)
    {
        return PlayerPrefs.HasKey(key) ? Quaternion.Euler(GetVector3(key, Vector3.zero)) : defaultValue;
    }
}
