/*
 * Serializable settings for one guide step, holding the layout of the finger, its background and
 * the click area. It also has a played flag stored through PlayerPrefsTool.
 */
using UnityEngine;

[System.Serializable]
public class UserGuide
{
    public int id;
    public string name;
    //Finger背景
    public Vector3 fingerBGScale;
    public Vector3 fingerBGPos;
    //Finger
    public Vector3 fingerPos;
    public Vector3 fingerStartPos;
    public Vector3 fingerEndPos;
    //点击区域
    public Vector3 colliderScale;
    public Vector3 colliderPos;

    [HideInInspector]
    private bool isPlay;

    public bool IsPlay
    {
        get
        {
            // The flag is keyed by the UserGuide prefix plus id, so each id has its own stored
            // value, which defaults to false.
            return PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.UserGuide + id, false);
        }

        set
        {
            PlayerPrefsTool.SaveData(PlayerPrefsTool.UserGuide + id, value);
        }
    }

}
