/*
 * On start, activates the zhongxin hierarchy and resets the time scale and two UI fields. Each
 * physics step, it starts or stops menu_bg to match MainScript.MusicSetting.
 */
using UnityEngine;

public class MenuList : MonoBehaviour
{
    public GameObject zhongxin;
    public AudioSource menu_bg;
    void Start()
    {
        zhongxin.gameObject.SetActiveRecursively(true);
        Time.timeScale = 1;
        UI.GAMEPLAY_ING = 0;
        UI.CarId_last = -1;
    }
    void FixedUpdate()
    {
        if (MainScript.MusicSetting)
        {
            if (!menu_bg.isPlaying)
            {
                menu_bg.Play();
            }
        }
        else
            if (menu_bg.isPlaying)
            {
                menu_bg.Stop();
            }
    }
}
