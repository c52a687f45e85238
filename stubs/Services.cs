// Stand-ins, not the real packages: Unity's scene manager and UI slider, the ad services and the
// cross-platform input. The ad services are not rebuilt: no ad is ever ready, and none is shown.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>The load happens at the end of the frame, through the host's builder for that build index.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.sceneToLoad = sceneBuildIndex;
        public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(sceneBuildIndex);
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float maxValue = 1;
        float current;
        public float value { get => current; set => current = Math.Clamp(value, 0, maxValue); }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => false;
        public static void Show() { }
    }
}

namespace AppAdvisory.Ads
{
    public class AdsManager
    {
        public static AdsManager instance = new AdsManager();
        public bool IsReadyInterstitial() => false;
        public void ShowInterstitial() { }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>The host sets each axis; an axis never set reads 0.</summary>
    public static class CrossPlatformInputManager
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
