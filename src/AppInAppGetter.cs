/*
 * Keeps static, per-zone tables of GameInit entries (a link string and a sprite) and hands them
 * out on request. Each zone is sized by its SetLengthGameZone call, which allocates the array and
 * records the length. PushGame then fills slots in order and wraps to slot 0 once the length is
 * reached, overwriting from the start. GetGame_ZoneAC and GetGame_ZoneACEnd return slot 0, while
 * GetGame_ZoneB picks a random slot. All of this state is static, so every caller shares the same
 * tables and cursors.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GameInit {
    public string link;
    public Sprite imgShow;
    public GameInit() {

    }
    public GameInit(string linkNew, Sprite sprite) {
        this.link = linkNew;
        this.imgShow = sprite;
    }
    public string GetLink() {
        // Needs link to be non-null, since ToString is called on it.
        return this.link.ToString();
    }
    public Sprite GetImage()
    {
        return this.imgShow;
    }
    public void SetLink(string s)
    {
        this.link = s;
    }
    public void SetImage(Sprite img)
    {
        this.imgShow = img;
    }
    public void ShowInfo()
    {
    }
}

public class AppInAppGetter : MonoBehaviour {
    
    public static GameInit[] games_zoneAC = null;
    public static GameInit[] games_zoneB = null;
 
    public static GameInit[] games_zoneACEnd = null;
    public static float TimeDelayImage_ZoneAC;
    public static float TimeDelayImage_ZoneB;
    public static bool LoadAdsDone_ZoneAC = false;
    public static bool LoadAdsDone_ZoneB = false;


    public static int LengthZoneAC = 0;
    public static int LengthZoneB = 0;
    public static int LengthZoneACEnd = 0;

    static int CountGameIDPush_ZoneAC = 0;
    
    static int CountGameIDPush_ZoneACEnd = 0;
    static int indexGame_ZoneACEnd = 0;

    static int CountGameIDPush_ZoneB = 0;
   
    static int indexGame_ZoneAC = 0;
    static int indexGame_ZoneB = 0;
    static int checkForRepeat = 0;

    static int prevIndexGame_ZoneB = 0;
    //-------------------
    public static void SetLengthGameZoneACEnd(int length) {
        LengthZoneACEnd = length;
        games_zoneACEnd = new GameInit[length];
    }
    
    /// <summary>
    /// Must run before PushGame_ZoneAC, because the push indexes games_zoneAC; with no array or a
    /// length of 0 the push throws. Calling it again drops all entries but leaves the push cursor
    /// where it was.
    /// </summary>
    public static void SetLengthGameZoneAC(int length) {
        LengthZoneAC = length;
        games_zoneAC = new GameInit[length];
    }

    public static void SetLengthGameZoneB(int length) {
        LengthZoneB = length;
        games_zoneB = new GameInit[length];
    }

    public static void PushGame_ZoneAC(string IdApp, Sprite imgAds)
    {
            // Ring-buffer write. Example with LengthZoneAC = 3: pushes go to slots 0, 1 and 2,
            // then the fourth push finds the cursor at 3, resets it, overwrites slot 0 and leaves
            // the cursor at 1.
            if (CountGameIDPush_ZoneAC < LengthZoneAC)
            {    games_zoneAC[CountGameIDPush_ZoneAC] = new GameInit(IdApp, imgAds);
          
            CountGameIDPush_ZoneAC += 1;
        }
        else
        {
            CountGameIDPush_ZoneAC = 0;
                games_zoneAC[CountGameIDPush_ZoneAC] = new GameInit(IdApp, imgAds);
            CountGameIDPush_ZoneAC += 1;
            }
    }
    public static void PushGame_ZoneACEnd(string IdApp,Sprite imgAds) {
        if (CountGameIDPush_ZoneACEnd < LengthZoneACEnd)
        {   games_zoneACEnd[CountGameIDPush_ZoneACEnd] = new GameInit(IdApp, imgAds);
            CountGameIDPush_ZoneACEnd += 1;}
        else
        {   CountGameIDPush_ZoneACEnd = 0;
            games_zoneACEnd[CountGameIDPush_ZoneACEnd] = new GameInit(IdApp, imgAds);
            CountGameIDPush_ZoneACEnd += 1;
        }
    }

    public static GameInit GetGame_ZoneACEnd()
    {
        if (LengthZoneACEnd == 0)
            return null;
        return games_zoneACEnd[0];
    }
    public static void PushGame_ZoneB(string IdApp, Sprite imgAds)
    {
        if (CountGameIDPush_ZoneB < LengthZoneB)
        {
            games_zoneB[CountGameIDPush_ZoneB] = new GameInit(IdApp, imgAds);
           
            CountGameIDPush_ZoneB += 1;
        }
        else
        {
            CountGameIDPush_ZoneB = 0;
            games_zoneB[CountGameIDPush_ZoneB] = new GameInit(IdApp, imgAds);
            CountGameIDPush_ZoneB += 1;
        }
    }
    /// <summary>
    /// Always slot 0, which holds the first push and is overwritten on each wrap; null when the
    /// zone length is 0 or slot 0 has not been filled yet.
    /// </summary>
    public static GameInit GetGame_ZoneAC()
    {
        if(LengthZoneAC==0)
            return null;
        return games_zoneAC[0];
    }
    public static GameInit GetGame_ZoneB()
    {
        if (LengthZoneB == 0)
            return null;
        // random
        indexGame_ZoneB = UnityEngine.Random.Range(0, LengthZoneB);
        // Random.Range with int bounds excludes the upper bound, so the index runs 0 to
        // LengthZoneB - 1. Calls alternate: odd calls store the pick in prevIndexGame_ZoneB, even
        // calls reroll until they differ from it. So the two picks of each pair never match when
        // the zone holds more than one entry; with one entry the loop is skipped.
        checkForRepeat += 1;
        if (checkForRepeat == 2)
        {
            checkForRepeat = 0;
            while (indexGame_ZoneB == prevIndexGame_ZoneB && LengthZoneB > 1)
            {
                indexGame_ZoneB = UnityEngine.Random.Range(0, LengthZoneB);
            }
        }
        else
        {
            prevIndexGame_ZoneB = indexGame_ZoneB;
        }
        return games_zoneB[indexGame_ZoneB];
    }

}
