using UnityEngine;

public class MenuRou : MonoBehaviour
{
    /// <summary>
    /// Filled in the inspector. This component adds no behaviour of its own.
    /// </summary>
    public GameObject[] mune;                        //定义2d动画的那一个物体
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
