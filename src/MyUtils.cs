using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Wraps PlayerPrefs with typed get and set helpers and builds platform-specific file paths.
/// Booleans are stored as the ints 1 and 0, and GetBool returns true only for exactly 1. A missing
/// key, which reads as 0, or any other stored int therefore reads as false.
/// </summary>
public class MyUtils : MonoBehaviour
{

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static void SetBool(string key, bool value)
    {
        if (value)
        {
            PlayerPrefs.SetInt(key, 1);
        }
        else
        {
            PlayerPrefs.SetInt(key, 0);
        }
    }

    public static bool GetBool(string key)
    {
        int a = PlayerPrefs.GetInt(key);
        if (a == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }



    public static string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // For example, a data path of /a/b/App.app/Data becomes /a/b/App.app, then /a/b,
            // giving /a/b/Documents/filename.
            string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(Path.Combine(path, "Documents"), filename);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath;
            // The last path segment is cut off, e.g. /x/y/files becomes /x/y, and the file goes
            // there.
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
        else
        {
            string path = Application.dataPath;

            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
    }

}
