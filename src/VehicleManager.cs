/*
 * Keeps the one current vehicle, instantiated from Vehicle/CurVehicle when VehicleManager is first
 * used, with a drive state and a driven flag that are set independently, and moves or turns it for
 * callers. VehicleImpact is a component read off that vehicle, holding an on/off flag that starts
 * on.
 */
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
        private GameObject _curVehicle = GameObject.Instantiate(Resources.Load<GameObject>("Vehicle/CurVehicle"));
        /// <summary>
        /// Starts as None, the enum's first value, until SetDriveState is called.
        /// </summary>
        private DriveState _driveState;
        private bool _isDriven;

        public DriveState CurDriveState
        {
            get { return this._driveState; }
        }

        public bool IsDriven
        {
            get { return this._isDriven; }
        }

        public Transform CurVehicleTran
        {
            get { return this._curVehicle.transform; }
        }

        public VehicleImpact CurVehicleImpact
        {
            // Looked up on every access; null if the vehicle prefab has no VehicleImpact.
            get { return this._curVehicle.GetComponent<VehicleImpact>(); }
        }

        public void SetDriveState(DriveState driveState)
        {
            this._driveState = driveState;
        }

        public void DriveCurVehicle()
        {
            this._isDriven = true;
        }

        /// <summary>Stopped in gear P, the vehicle is no longer driven.</summary>
        public void StopCurVehicleToGearP()
        {
            this._isDriven = false;
        }

        public void SetCurVehiclePosition(Vector3 position)
        {
            this._curVehicle.transform.position = position;
        }

        /// <summary>
        /// Euler angles in degrees; CameraFollowDrive reads the y angle to sit behind the vehicle.
        /// </summary>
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
