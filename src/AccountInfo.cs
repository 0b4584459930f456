/*
 * Keeps the signed-in state in objects made once per process on first read. AccountInfo holds what
 * the login answer fills in, and ClientInfo gives fixed client values. LocalUserID reads the
 * remembered user id from PlayerPrefs through DataSerializeMgr when it is first made, and SaveInfo
 * writes it back. DataSerializeMgr stores every value as a string: bools and ints are written with
 * ToString and parsed again on read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The signed-in account: token and notices from the login answer.
public class AccountInfo
{
    private static AccountInfo instance;
    public static AccountInfo Instance
    {
        get
        {
            // Made on the first read. Every later read returns the same object, so values set
            // after login stay for the whole process.
            if (instance == null)
                instance = new AccountInfo();
            return instance;
        }
    }

    public string AccessToken { get; set; }
    public List<NoticeInfo> NormalNotice = new List<NoticeInfo>();
    public List<NoticeInfo> EventNotice = new List<NoticeInfo>();
    public List<NoticeInfo> LineNotice = new List<NoticeInfo>();
    public string InitCode { get; set; }
    public DateTime LastLogin { get; set; }
    public string Gamecode { get; set; }
    public string WMAuth { get; set; }
    public string WMGuid { get; set; }
}

public class ClientInfo
{
    private static ClientInfo instance;
    public static ClientInfo Instance
    {
        get
        {
            if (instance == null)
                instance = new ClientInfo();
            return instance;
        }
    }

    // version of this client, sent with the login and payment requests
    public string Version { get { return "1.0.0"; } }
    // this game's code on the web portal
    public string GameCode { get { return "G001"; } }
    public string GameOption { get; set; }
}

// The user id last used to sign in on this device.
public class LocalUserID
{
    private static LocalUserID instance;
    public static LocalUserID Get
    {
        get
        {
            if (instance == null)
            {
                instance = new LocalUserID();
                // Loaded only when the instance is first made. A user id that was never saved
                // gives an empty string.
                instance.m_szUserID = DataSerializeMgr.GetString("LocalUserID", string.Empty);
            }
            return instance;
        }
    }

    public string m_szUserID;

    public void SaveInfo()
    {
        // PlayerPrefs.Save writes the id to disk right away, rather than waiting for the usual
        // save at quit.
        DataSerializeMgr.SetString("LocalUserID", m_szUserID);
        PlayerPrefs.Save();
    }
}

// Typed values kept in PlayerPrefs.
public static class DataSerializeMgr
{
    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultValue;
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static bool GetBool(string key, bool defaultValue)
    {
        // A missing key reaches bool.Parse through the default's ToString. For example, default
        // false gives "False" and then false. A stored text that is not "True" or "False" in any
        // letter case throws FormatException.
        return bool.Parse(GetString(key, defaultValue.ToString()));
    }

    public static void SetBool(string key, bool value)
    {
        SetString(key, value.ToString());
    }

    public static int GetInt(string key, int defaultValue)
    {
        // A stored "42" gives 42, and a missing key gives the default back through its own text.
        // Non-numeric text throws FormatException.
        return int.Parse(GetString(key, defaultValue.ToString()));
    }

    public static void SetInt(string key, int value)
    {
        SetString(key, value.ToString());
    }
}
