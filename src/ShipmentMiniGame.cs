using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CitySimulation
{
    /// <summary>
    /// The unloading mini-game: makes the cargo a button presses, drags it with the pointer and, on
    /// release, loads it onto the truck or drops it.
    /// </summary>
    public class ShipmentMiniGame : MonoBehaviour
    {
        private const string CARGO_PATH = "Cargo/Cargo_";
        // How near the truck's bed, in screen units, a released cargo lands on it.
        private const float LOAD_DISTANCE = 150f;

        public Transform VehiclePos;
        public bool isShipmentFinish;

        private List<ShipmentCargosObj> _spotObjs = new List<ShipmentCargosObj>();
        private ShipmentCargosObj _dragCargo;

        public static ShipmentMiniGame BuildBind(GameObject go)
        {
            return go.AddComponent<ShipmentMiniGame>();
        }

        public void InstantiateCargo(ShipmentCargosObj.ShipmentCargoType cargoType)
        {
            if (this.isShipmentFinish)
            {
                return;
            }
            GameObject cargo = GameObject.Instantiate(Resources.Load<GameObject>(CARGO_PATH + cargoType), this.transform);
            this._dragCargo = cargo.GetComponent<ShipmentCargosObj>();
            this._dragCargo.CargoType = cargoType;
            this._spotObjs.Add(this._dragCargo);
        }

        public void CargoDrag(PointerEventData eventData)
        {
            if (this._dragCargo != null)
            {
                this._dragCargo.transform.position = eventData.position;
            }
        }

        public void OnCargosPointerUp(PointerEventData eventData)
        {
            ShipmentCargosObj cargo = this._dragCargo;
            if (cargo == null)
            {
                return;
            }
            this._dragCargo = null;
            if (Vector3.Distance(eventData.position, this.VehiclePos.position) <= LOAD_DISTANCE)
            {
                CargoTransport.transPortCargos.Add(cargo);
                BaseDialog<ShipmentDialog>.Instance._cargoShowItem.OnCargoLoaded(cargo.CargoType);
            }
            else
            {
                this._spotObjs.Remove(cargo);
                GameObject.Destroy(cargo.gameObject);
            }
        }

        public void RecyleSpotObj()
        {
            foreach (ShipmentCargosObj cargo in this._spotObjs)
            {
                GameObject.Destroy(cargo.gameObject);
            }
            this._spotObjs.Clear();
            this._dragCargo = null;
        }
    }

    /// <summary>
    /// One cargo of the mini-game.
    /// </summary>
    public class ShipmentCargosObj : MonoBehaviour
    {
        /// <summary>In the order of the cargo list's counts.</summary>
        public enum ShipmentCargoType
        {
            BigBox,
            SmallBox,
            RedOilDrum,
            WhiteOilDrum,
            Wood
        }

        public ShipmentCargoType CargoType;
    }

    /// <summary>
    /// The cargo loaded onto the truck.
    /// </summary>
    public class CargoTransport
    {
        public static List<ShipmentCargosObj> transPortCargos = new List<ShipmentCargosObj>();
    }

    /// <summary>
    /// A coin of the mini-game's reward, taken from and given back to its pool.
    /// </summary>
    public class CoinsObj : MonoBehaviour
    {
        public static List<CoinsObj> coinsObjsList = new List<CoinsObj>();

        /// <summary>Back to the pool, as an inactive object; the list is left to the caller.</summary>
        public void CallPoolRecyle()
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// One round's counts of each cargo.
    /// </summary>
    public class ShipmentConfigContent
    {
        public int BigBoxCount;
        public int SmallBoxCount;
        public int RedOilDrumCount;
        public int WhiteOilDrumCount;
        public int WoodCount;
    }

    /// <summary>
    /// The list of cargo still to load, one count a type in ShipmentCargoType's order.
    /// </summary>
    public class ShipmentCargosShowItem : UIComItem
    {
        public delegate void ThrowCargoSuccHandle();

        public ThrowCargoSuccHandle throwCargoSuccHandle;

        private int[] _counts;

        public ShipmentCargosShowItem(UIComType comType, Transform parent, int[] counts) : base(comType, parent)
        {
            this._counts = counts;
            for (int i = 0; i < counts.Length; i++)
            {
                this.ShowCount(i);
            }
        }

        public void OnCargoLoaded(ShipmentCargosObj.ShipmentCargoType cargoType)
        {
            int index = (int)cargoType;
            if (this._counts[index] > 0)
            {
                this._counts[index]--;
                this.ShowCount(index);
            }
            foreach (int count in this._counts)
            {
                if (count > 0)
                {
                    return;
                }
            }
            if (this.throwCargoSuccHandle != null)
            {
                this.throwCargoSuccHandle();
            }
        }

        private void ShowCount(int index)
        {
            string name = ((ShipmentCargosObj.ShipmentCargoType)index).ToString();
            this._itemTran.Find(name + "/TxtCount").GetComponent<Text>().text = this._counts[index].ToString();
        }
    }
}
