/*
 * Eases the menu camera toward one of the CameraPositions transforms for two seconds after
 * ChangePosition picks a target index.
 */
using UnityEngine;

public class MenuCameraPositions : MonoSingleton<MenuCameraPositions>
{
    public Transform[] CameraPositions;
    public int _newpos;
    public bool _ismoveCamera;

    private float _timer;
	// Use this for initialization
	void Start ()
    {
		
	}

    void Awake()
    {
        MonoSingleton<MenuCameraPositions>.Instance = this;
    }

    // Update is called once per frame
    void Update ()
    {
		if(_ismoveCamera)
        {
            // Each frame covers a fraction deltaTime*2 of the remaining gap, so the motion slows
            // as the camera nears the target.
            transform.position = Vector3.Lerp(transform.position, CameraPositions[_newpos].transform.position, Time.deltaTime * 2f);
            transform.rotation = Quaternion.Lerp(transform.rotation, CameraPositions[_newpos].transform.rotation, Time.deltaTime * 2f);

            // Movement stops when the two-second timer set by ChangePosition runs out, even if the
            // camera has not fully reached the target.
            if ((_timer -= Time.deltaTime) <= 0)
            {
                _ismoveCamera = false;
            }
        }
	}

    /// <summary>
    /// pos is used unchecked as an index into CameraPositions, so it must be within that array's
    /// range.
    /// </summary>
    public void ChangePosition(int pos)
    {
        _newpos = pos; _timer = 2f; _ismoveCamera = true;  
        
    }
}
