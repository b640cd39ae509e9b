/*
 * Shows or hides garage vehicle objects according to ownership, and exposes the selected vehicle's
 * suspension tuning to other code. Every public method except SetRideHieght first reloads the
 * vehicle list from DataController. SetRideHieght uses the list kept from the last such call, so
 * one of the others must run before it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GarageContainer : MonoSingleton<GarageContainer>
{
    [HideInInspector]
    public float Dampfront, DampRear, susFront, susRear, springfront, springRear;
    private GameData Truck_data;
    public List<GameObject> _GarageInventory = new List<GameObject>();
    private int c;

    // Start is called before the first frame update
    void Start()
    {
      Instance = this;

    }

    public void ShowTrucksInGarage()
    {
        Truck_data = DataController.Instance.Car_data;
        Truck_data._data = DataController.Instance.Get_Data();

        foreach (CarInventory _trucks in Truck_data._data)
        {
            if (_trucks._isbuy)
            {
                Debug.Log(_trucks._TruckId);
                // _TruckId is one-based, so id 1 toggles element 0. The list needs an entry for
                // every id in the data, or the index is out of range.
                _GarageInventory[_trucks._TruckId - 1].SetActive(true);
            }
            else
            {
                _GarageInventory[_trucks._TruckId - 1].SetActive(false);
            }
        }
    }

    public void SetRideHieght(Slider slider)
    {
        foreach (CarInventory _trucks in Truck_data._data)
        {
            if (_trucks._isselected)
            {
                GameObject _wheelyholder = TruckShop.Instance.TruckDummy[_trucks._TruckId - 1].transform.GetChild(0).GetChild(1).gameObject;


                // Keeps the wheel holder's x and z and sets its y to this object's y plus the
                // slider value. The holder is found on the selected truck's dummy by a fixed path:
                // the first child, then that child's second child.
                _wheelyholder.transform.position = new Vector3(_wheelyholder.transform.position.x, transform.position.y + slider.value, _wheelyholder.transform.position.z);
            }
        }
    }


    public void ShowShopTrucks()
    {
        Truck_data = DataController.Instance.Car_data;
        Truck_data._data = DataController.Instance.Get_Data();

        foreach (GameObject _trucks in _GarageInventory)
        {

            _trucks.SetActive(true);
        }

    }

    public void GetGarageValues()
    {
        Truck_data = DataController.Instance.Car_data;
        Truck_data._data = DataController.Instance.Get_Data();

        // If several records are selected, the last one wins. If none is selected, the public
        // fields keep their previous values.
        foreach (CarInventory _truck in Truck_data._data)
        {
            if (_truck._isselected)
            {
                Dampfront = _truck.DamperFront;
                DampRear = _truck.DamperRear;
                susFront = _truck.SuspensionFront;
                susRear = _truck.SuspensionRear;
                springfront = _truck.SpringFront;
                springRear = _truck.SpringRear;


            } 
        }
    }
}
