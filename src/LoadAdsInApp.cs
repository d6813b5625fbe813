/*
 * Persistent loader that downloads one ad image for ZoneAC (ParseDataServer) or ZoneACEnd
 * (ParseDataServerEnd) from an id and image address supplied by the caller. It turns the image
 * into a full-size sprite and pushes the id and sprite into AppInAppGetter. A failed download
 * pushes an empty id and a null sprite instead. RequestFromServer only stores the raw response
 * text in JsonData.
 */
using UnityEngine;
using System.Collections;

public class LoadAdsInApp : MonoBehaviour
{
    public string LinkServer;
    string JsonData;
    float TimeRequest;
    float timeRun;
    bool Requested;

    string GooglePlayID;
    string ImageLink;

    bool IsRequest;
    bool CountTime;
    string linkID, linkImg;
    string[] ListDatagame;

    string[] ListDatagameEnd;
    string linkIDEnd, linkImgEnd;

    int indexGame = 0;
    void Awake()
    {
        // Survives scene loads, so downloads started here finish after a scene change.
        DontDestroyOnLoad(gameObject);
    }
    void Update()
    {
    }

    public void RequestFromServer()
    {
        WWW www = new WWW(LinkServer);
        StartCoroutine(WaitForRequestData(www));
    }

    IEnumerator WaitForRequestData(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            JsonData = www.text;
        }
    }


    IEnumerator WaitForGetImage(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            Texture2D tex = www.texture;
            Sprite mySprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            AppInAppGetter.PushGame_ZoneAC(linkID, mySprite);
        } else
        {
            AppInAppGetter.PushGame_ZoneAC(string.Empty, null);
        }
    }  

    public void ParseDataServerEnd(string gifID1, string gifimg1)
    {
        // The id and image are packed as id###image| and split on '|' with empty entries dropped.
        // For arguments without '|' this gives one entry, so the length passed on is 1.
        string gameData = gifID1 + "###" + gifimg1 + "|";
        ListDatagameEnd = gameData.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
        AppInAppGetter.SetLengthGameZoneACEnd(ListDatagameEnd.Length);
        ParseDataGameEnd();
    }

    public void ParseDataGameEnd()
    {
        
        string[] AItem = ListDatagameEnd[0].Split(new string[] { "###" }, System.StringSplitOptions.None);
        linkIDEnd = AItem[0];
        linkImgEnd = AItem[1];
        WWW www = new WWW(AItem[1]);
        StartCoroutine(WaitForGetImageEnd(www));
        
    }

    IEnumerator WaitForGetImageEnd(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            Texture2D tex = www.texture;
            Sprite mySprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            AppInAppGetter.PushGame_ZoneACEnd(linkIDEnd, mySprite);
            
        }
        else
        {
            AppInAppGetter.PushGame_ZoneACEnd(string.Empty, null);
        }

    }



    public void ParseDataServer(string gifID1, string gifimg1)
    {
        // Sets the ZoneAC image delay to 2 before anything is pushed.
        AppInAppGetter.TimeDelayImage_ZoneAC = 2f;
        string gameData = gifID1 + "###" + gifimg1 + "|";
        ListDatagame = gameData.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
        AppInAppGetter.SetLengthGameZoneAC(ListDatagame.Length);
        ParseDataGame();

    }
    public void ParseDataGame()
    {

        // Each call consumes the next entry. The id is saved in linkID and read by WaitForGetImage
        // only when the download finishes.
        string[] AItem = ListDatagame[indexGame].Split(new string[] { "###" }, System.StringSplitOptions.None);
        linkID = AItem[0];
        linkImg = AItem[1];
        indexGame++;
        WWW www = new WWW(AItem[1]);
        StartCoroutine(WaitForGetImage(www));
    }
}
