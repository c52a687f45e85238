using UnityEngine;
using UnityEngine.UI;

public class _Slider : MonoBehaviour
{
    public static _Slider slid;

    public Slider slider;

    void Awake()
    {
        slid = this;
    }

    // Shows the ink left: the bar's full length less the ink spent so far.
    public void TakeDamage(int ink)
    {
        slider.value = slider.maxValue - ink;
    }
}
