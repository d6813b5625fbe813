/*
 * Rotates through the four quarters of an ad image from AppInAppGetter, one per second, and opens
 * the store page of the id paired with the visible quarter when it is clicked. isFirst picks the
 * ZoneAC or the ZoneACEnd entry. Nothing is shown while the shared TestConnect reports no
 * connection, and Update hides everything as soon as it does.
 */
using UnityEngine;
using System;

public class AppInAppAds : MonoBehaviour
{
    SpriteRenderer render;
    BoxCollider2D myColl;
    public SpriteRenderer renderBG;
    TestConnect Connect;
    public string linkConnect;
    public bool isFirst;
    float TimeDelay = 0;
    int numberToshow = 0;
    void Awake()
    {
        // Without an object named LoadAdsApp, Connect stays null, so ShowAds never shows anything
        // and Update never hides anything.
        if (GameObject.Find("LoadAdsApp") != null)
        {
            Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
        }
        render = GetComponent<SpriteRenderer>();
        myColl = GetComponent<BoxCollider2D>();
        InvokeRepeating("ShowAds", 0f, 1f);
    }

    public void ResetTime()
    {
        timeRun = 0f;
    }

    float timeRun;
    void Update()
    {
        // The sprite check makes this run once per loss of connection, and turning off the
        // collider stops clicks on the hidden ad.
        if (Connect != null && !Connect.Connected && render.sprite != null)
        {
            render.sprite = null;
            myColl.enabled = false;
            renderBG.enabled = false;
        }
    }

    bool GetTimeDelay;
    void GetTimeDelayGame()
    {
        if (!GetTimeDelay)
        {
            if (AppInAppGetter.TimeDelayImage_ZoneAC > 0)
            {
                TimeDelay = AppInAppGetter.TimeDelayImage_ZoneAC;
                GetTimeDelay = true;
            }
        }
    }

    bool IsLoadAds;
    void ShowAds()
    {
        if (!IsLoadAds)
        {
            string _link = string.Empty;
            Sprite _sprite = null;

            GameInit GI;
            if (isFirst)
                GI = AppInAppGetter.GetGame_ZoneAC();
            else
                GI = AppInAppGetter.GetGame_ZoneACEnd();
            if (GI != null)
            {
                _link = GI.GetLink();
                _sprite = GI.GetImage();
            }

            if (Connect != null && Connect.Connected && _link != null && _link != string.Empty && _sprite != null)
            {
                renderBG.enabled = true;

                // Runs 1, 2, 3, 4, 1, ...: reaching 5 wraps back to 1.
                numberToshow++;
                if (numberToshow == 5)
                    numberToshow = 1;


                Texture2D texture = _sprite.texture;


                // The link needs at least four comma-separated ids, ordered top-left, top-right,
                // bottom-left, bottom-right.
                string[] linkAds = _link.Split(new string[] { "," }, StringSplitOptions.None);
                if (numberToshow == 1)
                {
                    // Texture rects start at the bottom-left, so step 1 is the bottom-left quarter
                    // with the third id. A 400x200 texture gives 200x100 quarters, and step 2 uses
                    // Rect(200, 0, 200, 100) with the fourth id.
                    render.sprite = Sprite.Create(texture, new Rect(0f, 0f, (texture.width / 2), (texture.height / 2)), new Vector2(0.5f, 0.5f));
                    linkConnect = linkAds[2];
                }
                else if (numberToshow == 2)
                {
                    render.sprite = Sprite.Create(texture, new Rect((texture.width / 2), 0f, (texture.width / 2), (texture.height / 2)), new Vector2(0.5f, 0.5f));
                    linkConnect = linkAds[3];
                }
                else if (numberToshow == 3)
                {
                    render.sprite = Sprite.Create(texture, new Rect(0f, (texture.height / 2), (texture.width / 2), (texture.height / 2)), new Vector2(0.5f, 0.5f));
                    linkConnect = linkAds[0];
                }
                else if (numberToshow == 4)
                {
                    render.sprite = Sprite.Create(texture, new Rect((texture.width / 2), (texture.height / 2), (texture.width / 2), (texture.height / 2)), new Vector2(0.5f, 0.5f));
                    linkConnect = linkAds[1];

                }

                myColl.enabled = true;


            }

        }

    }

    void LoadRepeat()
    {
        IsLoadAds = false;
        ShowAds();
    }

    void OnMouseDown()
    {
        Application.OpenURL("market://details?id=" + linkConnect);
    }
}
