using UnityEngine;

namespace CitySimulation
{
    public enum DriveState
    {
        None,
        Free
    }

    /// <summary>
    /// The current vehicle and how it is driven.
    /// </summary>
    public class VehicleManager : BaseSinglton<VehicleManager>
    {
        private GameObject _curVehicle = new GameObject("CurVehicle");
        private DriveState _driveState = DriveState.None;
        private bool _isDriven;
        private bool _isGearP = true;

        public DriveState CurDriveState
        {
            get { return this._driveState; }
        }

        public bool IsDriven
        {
            get { return this._isDriven; }
        }

        public bool IsGearP
        {
            get { return this._isGearP; }
        }

        public Transform CurVehicleTran
        {
            get { return this._curVehicle.transform; }
        }

        public VehicleImpact CurVehicleImpact
        {
            get { return this._curVehicle.GetComponent<VehicleImpact>(); }
        }

        public void SetDriveState(DriveState driveState)
        {
            this._driveState = driveState;
        }

        public void DriveCurVehicle()
        {
            this._isDriven = true;
            this._isGearP = false;
        }

        public void StopCurVehicleToGearP()
        {
            this._isDriven = false;
            this._isGearP = true;
        }

        public void SetCurVehiclePosition(Vector3 position)
        {
            this._curVehicle.transform.position = position;
        }

        public void SetCurVehicleRotation(Vector3 eulerAngles)
        {
            this._curVehicle.transform.eulerAngles = eulerAngles;
        }
    }

    /// <summary>
    /// Whether the vehicle takes damage from impacts.
    /// </summary>
    public class VehicleImpact : MonoBehaviour
    {
        private bool _isOpen = true;

        public bool IsOpen
        {
            get { return this._isOpen; }
        }

        public void OpenImpact()
        {
            this._isOpen = true;
        }

        public void CloseImpact()
        {
            this._isOpen = false;
        }
    }
}
