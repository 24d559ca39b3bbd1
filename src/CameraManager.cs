/*
 * Wraps the scene's three cameras, each found by its object's name when CameraManager's singleton
 * is first used, so all three must exist in the scene by then. The base class switches a camera's
 * object, its rendering and its target texture; the follow camera sits behind the current vehicle
 * from that vehicle's yaw, and the shipment camera can return to where it started.
 */
using System;
using UnityEngine;

namespace CitySimulation
{
    /// <summary>
    /// The scene's cameras, each behind its controller.
    /// </summary>
    public class CameraManager : BaseSinglton<CameraManager>
    {
        public CameraChooseVehicle CameraChooseVehicle = new CameraChooseVehicle();
        public CameraFollowDrive CameraFollowDrive = new CameraFollowDrive();
        public CameraShipment CameraShipment = new CameraShipment();
    }

    /// <summary>
    /// A controller over the scene camera of its own name.
    /// </summary>
    public class CameraBase
    {
        protected Camera _camera;

        public CameraBase(string cameraName)
        {
            // GameObject.Find gives null for an absent name, and GetComponent on that null then
            // throws a NullReferenceException.
            this._camera = GameObject.Find(cameraName).GetComponent<Camera>();
        }

        public void SetTargetTexture(RenderTexture texture)
        {
            this._camera.targetTexture = texture;
        }

        /// <summary>
        /// Switches the whole object, while OpenRender and CloseRender switch only the Camera
        /// component.
        /// </summary>
        public void SetVisble(bool isVisible)
        {
            this._camera.gameObject.SetActive(isVisible);
        }

        public void OpenRender()
        {
            this._camera.enabled = true;
        }

        public void CloseRender()
        {
            this._camera.enabled = false;
        }
    }

    /// <summary>
    /// Previews the vehicle on the title screen.
    /// </summary>
    public class CameraChooseVehicle : CameraBase
    {
        public CameraChooseVehicle() : base("CameraChooseVehicle")
        {
        }
    }

    /// <summary>
    /// Follows the driven vehicle from behind and above.
    /// </summary>
    public class CameraFollowDrive : CameraBase
    {
        private const float FOLLOW_DISTANCE = 6f;
        private const float FOLLOW_HEIGHT = 3f;

        public CameraFollowDrive() : base("CameraFollowDrive")
        {
        }

        public void ResetCameraPosToLookVehicle()
        {
            Transform vehicle = BaseSinglton<VehicleManager>.Instance.CurVehicleTran;
            double yaw = vehicle.eulerAngles.y * Math.PI / 180.0;
            Vector3 pos = vehicle.position;
            // Places the camera FOLLOW_DISTANCE back along the vehicle's facing and FOLLOW_HEIGHT
            // up: at yaw 90 the facing is +x (sin 1, cos 0), so a vehicle at (10,0,0) gets the
            // camera at (4,3,0).
            this._camera.transform.position = new Vector3(pos.x - (float)Math.Sin(yaw) * FOLLOW_DISTANCE, pos.y + FOLLOW_HEIGHT, pos.z - (float)Math.Cos(yaw) * FOLLOW_DISTANCE);
            // atan2(3, 6) is about 26.6 degrees, the downward tilt that aims the camera at the
            // vehicle's position; the vehicle's yaw is copied so both face the same way.
            float pitch = (float)(Math.Atan2(FOLLOW_HEIGHT, FOLLOW_DISTANCE) * 180.0 / Math.PI);
            this._camera.transform.eulerAngles = new Vector3(pitch, vehicle.eulerAngles.y, 0f);
        }
    }

    /// <summary>
    /// Looks at the truck during the shipment mini-game.
    /// </summary>
    public class CameraShipment : CameraBase
    {
        private Vector3 _originalPos;

        public CameraShipment() : base("CameraShipment")
        {
            this._originalPos = this._camera.transform.position;
        }

        public void SetOriginalPos()
        {
            this._camera.transform.position = this._originalPos;
        }
    }
}
