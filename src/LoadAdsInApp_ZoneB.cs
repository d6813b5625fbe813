/*
 * Persistent loader that, on Start, fetches a small XML document listing comma-separated ZoneB ids
 * and one image address. It splits that image into four quarter sprites and pushes one id with one
 * quarter to AppInAppGetter at a time. The first id triggers the download; each later id reuses
 * the quarters through ParseDataGame("NONE") and setImage, which call each other until the list is
 * used up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
public class LoadAdsInApp_ZoneB : MonoBehaviour {

    public string LinkServer;
    string XmlData;
    float TimeRequest;
    float timeRun;
    bool Requested;

    Sprite mySprite;
    Sprite[] mSprites = new Sprite[4];
    string GooglePlayID;
    string ImageLink;

    bool IsRequest;
    bool CountTime;
    string linkID, linkImg;
    string[] ListDatagame;

    int indexGame = 0;
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    void Update()
    {

    }
    void Start()
    {
        RequestFromServer();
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
            XmlData = www.text;
            // Responses of 1000 characters or more are ignored.
            if (XmlData.Length < 1000)
                ParseDataServer(XmlData);

        }
    }


    IEnumerator WaitForGetImage(WWW www)
    {
        yield return www;
        Debug.Log(www);
        if (www.error == null)
        {
            Texture2D tex = www.texture;
            mSprites = new Sprite[4];
            // Quarter order is 0 top-left, 1 top-right, 2 bottom-left, 3 bottom-right. A 512x512
            // image gives index 0 the Rect(0, 256, 256, 256).
            mSprites[2] = Sprite.Create(tex, new Rect(0f, 0f, (tex.width / 2), (tex.height / 2)), new Vector2(0.5f, 0.5f));
            mSprites[3] = Sprite.Create(tex, new Rect((tex.width / 2), 0f, (tex.width / 2), (tex.height / 2)), new Vector2(0.5f, 0.5f));
            mSprites[0] = Sprite.Create(tex, new Rect(0f, (tex.height / 2), (tex.width / 2), (tex.height / 2)), new Vector2(0.5f, 0.5f));
            mSprites[1] = Sprite.Create(tex, new Rect((tex.width / 2), (tex.height / 2), (tex.width / 2), (tex.height / 2)), new Vector2(0.5f, 0.5f));
        }
        // Runs on failure too, pushing whatever mSprites holds, which is null entries if nothing
        // was loaded yet.
        setImage();
    }

    void setImage()
    {
        AppInAppGetter.PushGame_ZoneB(linkID, mSprites[indexGame]);
        indexGame++;
        if (indexGame < ListDatagame.Length)
            ParseDataGame("NONE");
    }
    void ParseDataServer(string data)
    {
        XmlDocument doc = new XmlDocument();
        // With no resolver, the parser fetches nothing referenced by the document.
        doc.XmlResolver = null;
        doc.LoadXml(data);
        // The second top-level node must hold the id list first and the image address second.
        string gameIds = doc.ChildNodes[1].ChildNodes[0].InnerText;
        ListDatagame = gameIds.Split(',');
        AppInAppGetter.SetLengthGameZoneB(ListDatagame.Length);
        ParseDataGame(doc.ChildNodes[1].ChildNodes[1].InnerText);
    }

    public void ParseDataGame(string imageLink)
    {

        linkID = ListDatagame[indexGame];
        if (imageLink == "NONE")
        {
            setImage();
        }
        else
        {
            WWW www = new WWW(imageLink);
            StartCoroutine(WaitForGetImage(www));
        }
    }
}
