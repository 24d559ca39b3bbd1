namespace CitySimulation
{
    /// <summary>
    /// The loading screen: up while any of its loading points is not complete.
    /// </summary>
    public class LoadingResDialog : BaseDialog<LoadingResDialog>
    {
        private int _paddingPointCount;

        public LoadingPoint PaddingLodingPoint()
        {
            this._paddingPointCount++;
            this.Show(true);
            return new LoadingPoint();
        }

        public void OnPointComplete()
        {
            this._paddingPointCount--;
            if (this._paddingPointCount == 0)
            {
                this.Hide();
            }
        }
    }

    /// <summary>
    /// One piece of loading that the loading screen waits for.
    /// </summary>
    public class LoadingPoint
    {
        public delegate void CompleteHandle();

        public void CompeletePoint(CompleteHandle completeHandle)
        {
            completeHandle();
            BaseDialog<LoadingResDialog>.Instance.OnPointComplete();
        }
    }
}
