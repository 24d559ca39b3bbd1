/*
 * Keeps the truck basket's shipment state, with a callback that opens its door, and the running
 * mission's type, each in a singleton made on first use.
 */
namespace CitySimulation
{
    /// <summary>
    /// The truck's basket and its door.
    /// </summary>
    public class BasketryManager : BaseSinglton<BasketryManager>
    {
        public delegate void OpenBasketryDoorHandle();

        public enum BasketryState
        {
            Default,
            BeginShipment,
            FinishShipment
        }

        public OpenBasketryDoorHandle SetOpenBasketryDoorHandle;

        private BasketryState _truckState;

        /// <summary>Beginning the shipment opens the door.</summary>
        public BasketryState SetTruckState
        {
            get { return this._truckState; }
            set
            {
                // The handler runs on every set to BeginShipment, even when the state already was
                // BeginShipment; with no handler assigned, nothing opens.
                this._truckState = value;
                if (value == BasketryState.BeginShipment && this.SetOpenBasketryDoorHandle != null)
                {
                    this.SetOpenBasketryDoorHandle();
                }
            }
        }

        /// <summary>
        /// Writes the field directly, so no handler runs, and drops the handler, so a later
        /// BeginShipment opens no door until a new one is assigned.
        /// </summary>
        public void SetDefault()
        {
            this._truckState = BasketryState.Default;
            this.SetOpenBasketryDoorHandle = null;
        }
    }

    public enum MissionType
    {
        None,
        EndlessPickPatientMission,
        NormalPickPatientMission
    }

    /// <summary>
    /// The running mission's type, set by the mission code.
    /// </summary>
    public class MissionManager : BaseSinglton<MissionManager>
    {
        public MissionType CurMissionType;
    }
}
