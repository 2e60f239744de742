using UnityEngine;

public class TowerSpawnPoint : MonoBehaviour {

    public enum OrientDirection
    {
        Down=0,
        Left=1,
        Up = 2,
        Right=3,
    }
    public OrientDirection OrientDir = OrientDirection.Down;

    [HideInInspector]
    public TowerController CurTowerCtrl;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
