using System;
using System.Security.Cryptography;

using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;


public class PlayerFbData
{
    //general information
    public string id;               //  facebook id
    public string firstName;
    public string lastName;
    public string profilePicUrl;

    //gaming information
    public int levelReached;        // level reach in the game
    public int playerLevel;         // player level in the game
    public int totalStarsEarned;    // star earned in the game
    public string cityID;               // Id of city as per DB
}

/// <summary>
/// Serializable so Unity shows and saves these slot groups in the Inspector.
/// </summary>
[System.Serializable]
public class FbFriendUI
{
    public GameObject picParent;
    public RawImage[] profilePics;
    /// <summary>
    /// Each name entry is taken to pair with the picture at the same index.
    /// </summary>
    public Text[] name;

}
