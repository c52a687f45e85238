/*
 * Enables the mission object whose index is saved under PlayerPrefs key "LS".
 */
using UnityEngine;

public class MissionLoader : MonoBehaviour
{
    public static MissionLoader instance;

    public GameObject[] Mission;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // An unset key yields 0, enabling the first mission.
        Mission[PlayerPrefs.GetInt("LS")].SetActive(true);
    }

}
