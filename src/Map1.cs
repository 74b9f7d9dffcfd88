/*
 * Scrolls a looping floor toward the camera. CreateMap loads the prefab "map/" + UI.map_id, makes
 * two copies under this object, measures the world size of the "Floor" child, and places the clone
 * one floor length ahead. While MainScript.GameStart equals G_START, each Update moves the holder
 * back by one frame's distance. It also moves any copy that has fallen a full length behind
 * forward by two lengths, so the copies leapfrog. Static fields expose the visible world size and
 * the floor size, and Awake needs a main camera.
 */
using UnityEngine;

public class Map1 : MonoBehaviour
{
    public static Map1 me;

    public static float distance;
    public static Vector3 defaultPosition = Vector3.zero;

    private GameObject floor;
    public static Vector3 photoSize;
    private static Vector3 photoPointMin;
    private static Vector3 photoPointMax;
    public static Vector3 floorSize;

    public static Vector3 floorScreenSize;
    public static Vector3 floorScreenMin;
    public static Vector3 floorScreenMax;

    private Camera cam;
    private GameObject originalMap;
    private GameObject cloneMap;
    private static float moveSpeed;
    private void Awake()
    {
        cam = Camera.mainCamera;
        me = this;
        // This distance from the world origin to the camera is used as the depth at which the
        // visible area is measured.
        distance = Vector3.Distance(defaultPosition, cam.transform.position); 
        CreateMap(0);
    }
    public void CreateMap(int gameRank)
    {
        // Only one pair of copies is built; later calls return here.
        if (originalMap)
            return;

        GameObject map = Resources.Load("map/" + UI.map_id) as GameObject;
        if (!map)
        {
            Debug.Log("CreateMap error!!! Prefabs not found!");
            return;
        }

        originalMap = Instantiate(map) as GameObject;
        originalMap.transform.parent = transform;

        cloneMap = Instantiate(map) as GameObject;
        cloneMap.transform.parent = transform;

        // Only the original is measured, and the clone comes from the same prefab.
        floor = originalMap.transform.FindChild("Floor").gameObject;
        InitMap();
        // floorSize.y serves as the length along z, so the two copies tile end to end.
        cloneMap.transform.Translate(Vector3.forward * floorSize.y);
    }
    private void InitMap()
    {
        transform.position = defaultPosition;
        InitPhotoAndFloorSize();
    }
    private void InitPhotoAndFloorSize()
    {
        SetPhotoSize(distance);
        floorSize = GetFloorSizeOfMap();
        SetScreenSize();
    }
	private void SetScreenSize()
	{
		// The floor extents, taken as the world point (x, 0, y), are converted to screen pixels.
		floorScreenSize = Camera.main.WorldToScreenPoint(new Vector3(floorSize.x, 0, floorSize.y));
	}
    public static float GetCameraTranslateX_Max()
    {
        // Returns half the surplus width. A floor 20 wide with a view 12 wide lets the camera
        // shift 4 each way, and a narrower floor gives 0.
        if (floorSize.x <= photoSize.x)
            return 0;

        return (floorSize.x - photoSize.x) / 2;
    }
    private float fastTime;
    private float speedScale = 1f;
    void Update()
    {
        if (MainScript.GameStart != MainScript.G_START)
            return;

        FastMove();

        moveSpeed = GetMoveSpeed();

        transform.Translate(moveSpeed * Vector3.back);

        CheckMapOutScreen(originalMap);
        CheckMapOutScreen(cloneMap);        
    }
    private void FastMove()
    {
        // A fastTime of -1 means idle. While time remains, speedScale climbs toward 5 at 5 per
        // second, taking 0.8 s from 1. Afterwards it falls back to 1, and once it equals 1 the
        // state goes idle.
        if (fastTime == -1)
        {
            return;
        }
        if (fastTime > 0)
        {
            fastTime -= Time.deltaTime;
            speedScale = Mathf.MoveTowards(speedScale, 5, 5 * Time.deltaTime);
            return;
        }
        else
        {
            if (speedScale == 1)
            {
                fastTime = -1;
                
            }
            speedScale = Mathf.MoveTowards(speedScale, 1, 5 * Time.deltaTime);
        }

    }
    public void SetFastMove(float time)
    {
        fastTime = time;
    }
    public void CheckMapOutScreen(GameObject map)
    {
        if (!map) return;
        // With a length of 50, a copy at z -51 moves to z 49, just ahead of the other copy.
        if (map.transform.position.z < -floorSize.y)
        {
            map.transform.Translate(2 * floorSize.y * Vector3.forward);
        }
    }
    public float GetMoveSpeed()
    {
        // World units per frame, scaled by deltaTime so the speed does not depend on frame rate.
        return MainScript._moveSpeed * Time.deltaTime  * speedScale;
    }
    private void SetPhotoSize(float distance)
    {
        photoPointMin = cam.ScreenToWorldPoint(new Vector3(0, 0, distance));
        photoPointMax = cam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, distance));
        // The world width and height visible at the depth distance, measured between the screen's
        // two corners.
        photoSize = photoPointMax - photoPointMin;
    }
    private Vector3 GetFloorSizeOfMap()
    {
        return MultVector3(GetOriginalFloorSize(), GetMapScale());
    }
    private Vector3 GetOriginalFloorSize()
    {
        // Local mesh bounds multiplied by lossyScale give the world size; rotation is ignored.
        return floor.GetComponent<MeshFilter>().mesh.bounds.size;
    }
    private Vector3 GetMapScale()
    {
        return floor.transform.lossyScale;
    }
	
	public static void Free()
    {
        Destroy(me.originalMap);
        Destroy(me.cloneMap);
    }
    public static void Restart()
    {
        // Resets the holder and both copies to their starting layout without reloading the prefab.
        me.transform.position = defaultPosition;
        me.originalMap.transform.position = defaultPosition;
        me.cloneMap.transform.position = defaultPosition + Vector3.forward * floorSize.y;
    }
    
    public static Vector3 MultVector3(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }
}
