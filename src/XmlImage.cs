/*
 * Shows a cross-promotion image supplied by LoadXmlImage on the LoadAdsApp object, with isFirst
 * choosing between the first and the end sprite and store id. Awake hides the object when there is
 * no connection or when the chosen sprite or id is missing. gotoLink destroys the object and opens
 * the store page for that id.
 */
using UnityEngine;

public class XmlImage : MonoBehaviour {

	public SpriteRenderer myXmlImage;

	TestConnect Testconnect;
	
	LoadXmlImage loadXmlImage;
	
	
	
	public bool isFirst;
	
	// Use this for initialization
	void Awake () {

		if(isFirst){
			loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
			Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
			// Deactivating does not end Awake; the Connected check below still runs and can still
			// assign the sprite.
			if(!Testconnect.InternetConnect() ||!Testconnect.Connected){
				gameObject.SetActive(false);
			}  
			
			if(Testconnect.Connected){
				
				// A null sprite, or an id that is empty or null, counts as missing.
				if(loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId ==string.Empty || loadXmlImage.GooglePlayId ==null){
					gameObject.SetActive(false);
					
				}else{
					myXmlImage.sprite = loadXmlImage.mySprite;
				}
			}
		}else{
			loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
			Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
			if(!Testconnect.InternetConnect() ||!Testconnect.Connected){
				gameObject.SetActive(false);
			}  
			
			if(Testconnect.Connected){
				
				if(loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd ==string.Empty || loadXmlImage.GooglePlayIdEnd ==null){
					gameObject.SetActive(false);
					
				}else{
					myXmlImage.sprite = loadXmlImage.mySpriteEnd;
				}
			}
		}

	}

	void gotoLink(){
		if(isFirst){
			if(loadXmlImage.mySprite != null || loadXmlImage.GooglePlayId !=string.Empty || loadXmlImage.GooglePlayId !=null){
				Destroy(gameObject);
				// The stored id is appended to the market details address.
				Application.OpenURL("market://details?id="+loadXmlImage.GooglePlayId);
				
			}
		}else{
			if(loadXmlImage.mySpriteEnd != null || loadXmlImage.GooglePlayIdEnd !=string.Empty || loadXmlImage.GooglePlayIdEnd !=null){
				Destroy(gameObject);
				Application.OpenURL("market://details?id="+loadXmlImage.GooglePlayIdEnd);
				
			}
		}

	}
	
	void DestroyXmlImage(){
		Destroy(gameObject);
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
