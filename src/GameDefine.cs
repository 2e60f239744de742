/*
 * Scene-wide singleton holding screen bounds in world space. Instance is set in Awake, so it is
 * null until a GameDefine has awoken. On Start it converts the screen corners to world points and
 * builds four 1-unit-thick colliders tagged Side just outside each edge, parented under
 * BorderSide. AdjustPos clamps positions to the same corners, which stay zero until Start has run.
 */
using UnityEngine;

public class GameDefine : MonoBehaviour {

    private static GameDefine instance = null;
    public Transform UITopLeft;
    public Transform UIBottomRight;
    public Transform BorderSide;


    public static GameDefine Instance
    {
        get
        {
            return instance;
        }
    }

    [HideInInspector]
    public Vector3 TopLeft;
    [HideInInspector]
    public Vector3 BottomRight;
    [HideInInspector]
    public float HalfScreenWidth;
    [HideInInspector]
    public float HalfScreenHeight;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {
        HalfScreenWidth = 0.5f * Screen.width;
        HalfScreenHeight = 0.5f * Screen.height;
        // Screen y runs upward from the bottom, so (0, Screen.height) is the top-left pixel and
        // (Screen.width, 0) the bottom-right.
        TopLeft = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0));
        BottomRight = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));

        InitSide();
	}

    private void InitSide()
    {
        float fWidth = 1.0f;
        GameObject go = new GameObject();
        go.name = "Top";
        go.tag = "Side";
        // Centred half a width beyond the top edge, so the collider's inner face lies on the edge
        // itself; the other three strips follow the same rule.
        go.transform.position = new Vector3(0, TopLeft.y + fWidth/2.0f , 0);
        BoxCollider2D bc = go.AddComponent<BoxCollider2D>();
        bc.size = new Vector2(Screen.width, fWidth);
        go.transform.parent = BorderSide;

        go = new GameObject();
        go.name = "Left";
        go.tag = "Side";
        go.transform.position = new Vector3(TopLeft.x - fWidth / 2.0f, 0 , 0);
        bc = go.AddComponent<BoxCollider2D>();
        bc.size = new Vector2(fWidth, Screen.height);
        go.transform.parent = BorderSide;

        go = new GameObject();
        go.name = "Bottom";
        go.tag = "Side";
        go.transform.position = new Vector3(0, BottomRight.y - fWidth / 2.0f, 0);
        bc = go.AddComponent<BoxCollider2D>();
        bc.size = new Vector2(Screen.width, fWidth);
        go.transform.parent = BorderSide;

        go = new GameObject();
        go.name = "Right";
        go.tag = "Side";
        go.transform.position = new Vector3(BottomRight.x + fWidth / 2.0f, 0, 0);
        bc = go.AddComponent<BoxCollider2D>();
        bc.size = new Vector2(fWidth, Screen.height);
        go.transform.parent = BorderSide;

    }
	
	// Update is called once per frame
	void Update () {

	}

    public Vector3 AdjustPos(Vector3 pos)
    {
        // An out-of-range x goes to TopLeft.x when negative and to BottomRight.x otherwise. For
        // example, with edges -5 and 5, x = -9 becomes -5 and x = 7 becomes 5.
        if(pos.x < TopLeft.x || pos.x > BottomRight.x)
        {
            pos.x = pos.x < 0 ? TopLeft.x : BottomRight.x;
        }

        // Y is mirrored because the top edge has the larger y: with edges 3 and -3, y = 4 becomes
        // 3 and y = -8 becomes -3.
        if(pos.y > TopLeft.y || pos.y < BottomRight.y)
        {
            pos.y = pos.y > 0 ? TopLeft.y : BottomRight.y;
        }

        return pos;
    }
}
