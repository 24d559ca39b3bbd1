using UnityEngine;

namespace CitySimulation
{
    /// <summary>
    /// Saved player settings read through PlayerPrefs.
    /// </summary>
    public static class PlayerPrefsTools
    {
        public const string COMPLETE_GUIDE_KEY = "IsCompleteGuide";

        public static bool IsCompleteGuide
        {
            get { return PlayerPrefs.GetInt(COMPLETE_GUIDE_KEY, 0) == 1; }
        }
    }

    /// <summary>
    /// The guide for new players.
    /// </summary>
    public class GuideManager : BaseSinglton<GuideManager>
    {
        private bool _isGuiding;

        public bool IsGuiding
        {
            get { return this._isGuiding; }
        }

        public void StartGuide()
        {
            this._isGuiding = true;
        }
    }
}
