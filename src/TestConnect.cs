/*
 * Keeps Connected updated by requesting a fixed web page, then waiting 1.5 seconds after each
 * answer before starting the next check.
 */
using UnityEngine;
using System.Collections;

public class TestConnect : MonoBehaviour {
	public bool Connected;
    bool Tested;
	void Start () {
	}
	// Update is called once per frame
	void Update () {
        if (!Tested)
        {
            Tested = true;
            StartCoroutine(checkInternetConnection());
        }
	}

    IEnumerator checkInternetConnection()
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error == null)
        {
            Connected = true;
            www.Dispose();
        }
        else
        {
            Connected = false;
            www.Dispose();
        }
        // Tested stays true until ActiveTest runs, so only one check runs at a time.
        Invoke("ActiveTest", 1.5f);
        
    }

    void ActiveTest()
    {
        Tested = false;
    }

    /// <summary>
    /// Can only clear Connected; a reachable network returns true without touching it.
    /// </summary>
    public bool InternetConnect()
    {
        if ((Application.internetReachability == NetworkReachability.NotReachable))
        {
			Connected = false;
            return false;
        }
		else
		{
			return true;
		}
    }
}
