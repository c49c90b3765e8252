/*
 * Groups plain public fields and lists into one [Serializable] object so they can be saved and
 * restored together; each list field starts empty except MyCosmetics.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InteractiveManagerDateSaver
{
    public List<string> MailistName = new List<string>();

    public List<string> RecieveMailFirstSentenceList = new List<string>();

    public int 篮球赛胜率;

    public List<string> CharacterThatHaveCompress = new List<string>();

    public List<Video> VideoList = new List<Video>();

    public List<DisplayVideo> displayvideoList = new List<DisplayVideo>();

    public int CurrentWinRate;

    public int CurrentWinPoint;

    public int FindGoodBookRate;

    public BorrowHistory borrowHistory;

    public List<Commodity> CommoditiseList = new List<Commodity>();

    /// <summary>
    /// Unlike the other lists this one has no initializer, so a newly constructed instance holds
    /// null here.
    /// </summary>
    public List<CosmeticClass> MyCosmetics;

    public List<ZCodeProject> projectList = new List<ZCodeProject>();
}
