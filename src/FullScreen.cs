/*
 * Handles the back key and the banner ad for a scene. Each Escape press closes the first open
 * popup it finds, or else toggles the quit dialog. The dialog pauses audio and time and hides the
 * banner while it is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullScreen : MonoBehaviour {
	
	public GameObject DialogQuit;
	GraphicRaycaster[] gr;
	
		public bool EnableBanner = false;
	
	void Start () {
		
		gr = FindObjectsOfType(typeof(GraphicRaycaster)) as GraphicRaycaster[];
		if (gr != null) {
		foreach (GraphicRaycaster g in gr){
			// With All, 2D and 3D objects in front of the UI block its raycasts.
			g.blockingObjects = GraphicRaycaster.BlockingObjects.All;}
		}
		
			if(EnableBanner)
			{
				MyAdsManager.ShowBanner();}
			else
			{
				MyAdsManager.HideBanner();
			}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{ 
			// Each press closes only one popup and returns, in this order. The quit dialog opens
			// only when none of them are active.
			if(GameObject.Find("TermOfUse2")!=null && GameObject.Find("TermOfUse2").activeSelf)
			{
				GameObject.Find("TermOfUse2").GetComponent<TermOfUse>().ClosePopup();
				return;
			}
			
			if(GameObject.Find("TermOfUse1")!=null && GameObject.Find("TermOfUse1").activeSelf)
			{
				GameObject.Find("TermOfUse1").GetComponent<TermOfUse>().ClosePopup();
				return;
			}
			
			if(GameObject.Find("xmlTems")!=null && GameObject.Find("xmlTems").activeSelf)
			{
				GameObject.Find("xmlTems").SetActive(false);
				return;
			}
			
			
			 if (DialogQuit != null) { showQuitDialog();}
			 
		}
	}
	

	public void showQuitDialog()
	{
		// Opening the dialog pauses audio and time, which also freezes FadeOutTarget's rubbing.
		// Closing it undoes both and restores the banner.
		if (!DialogQuit.activeInHierarchy)
		{  
			AudioListener.pause = true;  Time.timeScale = 0f;
			if(EnableBanner)
				MyAdsManager.HideBanner();
			DialogQuit.SetActive(true);
		
		} else  { AudioListener.pause = false; Time.timeScale = 1f;
			if(EnableBanner)
				MyAdsManager.ShowBanner();
						DialogQuit.SetActive(false);}
		
	}
}
