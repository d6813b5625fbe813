/*
 * Erases a stain sprite where the pointer drags this object: each frame the button is held, a
 * rectangle of pixels in a copy of the stain texture is made fully transparent. On release it
 * counts transparent pixels. At 90 percent or more it plays a sound, tweens back and disables
 * itself. Then, 1.3 seconds later, it activates NextControl, or for an object named Mayhutbui
 * starts its animation and collider.
 */
using UnityEngine;

public class Cleanvetban : MonoBehaviour {
    public int rectWidth;
    public int rectHeight;
    public float distanceOrigin_x;
    public float distanceOrigin_y;
    public GameObject vetban;
    Texture2D texture;
    Color[] cTmps;
    int distance_screenToImg_x;
    int distance_screenToImg_y;
    public GameObject NextControl;


    private bool move;
	// Use this for initialization
	void Start () {
        // Instantiate copies the texture so pixel edits touch only this copy, not the sprite's
        // source texture.
        texture = (Texture2D)Instantiate(vetban.GetComponent<SpriteRenderer>().sprite.texture);
        distance_screenToImg_x = Screen.width / 2 - texture.width / 2;
        distance_screenToImg_y = Screen.height / 2 - texture.height / 2;
        cTmps = texture.GetPixels();
	}
	
	// Update is called once per frame
	void Update () {
        if ((Time.timeScale == 0))
        {
            return;
        }
        // Any press anywhere starts the erase drag, not only one on this object.
        if (Input.GetMouseButtonDown(0))
        {
            move = true;
        }
        if (move)
        {
            Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(touchPos.x, touchPos.y, transform.position.z);
            Clean();
        }

        if (Input.GetMouseButtonUp(0))
        {
            move = false;
            CheckFinish();
        }
	}

    void Clean()
    {
        // Maps the pointer from screen pixels into texture pixels by subtracting the centring
        // offset and the stain's world position scaled by 100 minus the origin setting.
        Vector2 pos = new Vector2((Input.mousePosition.x - distance_screenToImg_x - vetban.transform.position.x*(100 - distanceOrigin_x)) , (Input.mousePosition.y - distance_screenToImg_y - vetban.transform.position.y*(100 - distanceOrigin_y)));
        // The rectangle spans pos minus half up to just below pos plus half; with rectWidth 20 and
        // pos.x 50, columns 40 to 59 are cleared, and an odd width such as 21 also clears 20
        // because of integer halving.
        for (int x = (int)pos.x - rectWidth / 2; x < (int)pos.x + rectWidth / 2; x++)
        {
            for (int y = (int)pos.y - rectHeight / 2; y < (int)pos.y + rectHeight / 2; y++)
            {
                Color cPixel = texture.GetPixel(x, y);
                Color cPixelToChange = new Color(cPixel.r, cPixel.g, cPixel.b, 0);
                texture.SetPixel(x, y, cPixelToChange);
            }
        }
        texture.Apply();
        // The sprite is swapped only the first time; afterwards it already uses the copy, and
        // Apply updates it in place.
        if (vetban.GetComponent<SpriteRenderer>().sprite.texture != texture)
            vetban.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }


    void CheckFinish()
    {
        Color[] cSreens = texture.GetPixels();
        int count = 0;
        for (int i = 0; i < cSreens.Length; i++)
        {
            Color c = cSreens[i];
            if (c.a == 0)
            {
                count += 1;
            }
        }
        // Integer threshold: a 200 by 100 texture has 20000 pixels, so 18000 must be transparent.
        if (count >= cTmps.Length*90/100)
        {
            GameObject.Find("BG").GetComponent<SoundEffect>().PlayAudioFinishAction();
            Invoke("NextControlClean", 1.3f);
            GetComponent<TweenManager>().MoveToPositionDefault(true);
            enabled = false;
        }
    }
    void NextControlClean()
    {
        if (NextControl != null)
        {
            if(gameObject.name == "Mayhutbui")
            {
                NextControl.GetComponent<Animator>().SetInteger("state", 1);
                NextControl.collider2D.enabled = true;
            } else 
            {
                NextControl.SetActive(true);
            }
        }
    }
}
