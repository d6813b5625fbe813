using UnityEngine;
using System.Collections;
using System.Xml;

public class LoadXmlImage : MonoBehaviour {

    public string LinkServer;
    public Sprite mySprite, mySpriteEnd;
    public string GooglePlayId, GooglePlayIdEnd;

    void Start()
    {
        WWW www = new WWW(LinkServer);
        StartCoroutine(WaitForRequestData(www));
    }

    IEnumerator WaitForRequestData(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(www.text);
            XmlNodeList data = doc.DocumentElement.ChildNodes;
            string imageLink = data[1].InnerText, imageLinkEnd = data[3].InnerText;
            GooglePlayId = data[0].InnerText;
            GooglePlayIdEnd = data[2].InnerText;

            WWW image = new WWW(imageLink);
            yield return image;
            if (image.error == null)
                mySprite = CreateSprite(image.texture);

            WWW imageEnd = new WWW(imageLinkEnd);
            yield return imageEnd;
            if (imageEnd.error == null)
                mySpriteEnd = CreateSprite(imageEnd.texture);

            LoadAdsInApp loadAdsInApp = GetComponent<LoadAdsInApp>();
            loadAdsInApp.ParseDataServer(GooglePlayId, imageLink);
            loadAdsInApp.ParseDataServerEnd(GooglePlayIdEnd, imageLinkEnd);
        }
    }

    Sprite CreateSprite(Texture2D tex)
    {
        return Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
    }
}
