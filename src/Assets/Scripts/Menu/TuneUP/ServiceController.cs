/*
 * Sells fuel, engine oil and gear oil refills for the selected vehicle, paid with points or with a
 * rewarded video ad. GetServiceType picks one of six offers, shows its button and price, caches
 * the selected vehicle's fluid levels and records the service kind in _services. ServiceReward and
 * UpgradeServices then act on that recorded kind, so GetServiceType must run first.
 * UpgradeServices fills the chosen fluid to its cap (16 for fuel, 35 for gear oil, 23 for engine
 * oil) and saves the data.
 */
using UnityEngine;
using UnityEngine.UI;
public class ServiceController : MonoSingleton<ServiceController>
{
    private int CostAmount;
    public Text Price;
    public GameObject[] ServiceButton;
    private int FuelFill;
    private GameData Truck_data;
    /// <summary>
    /// Copies of the selected vehicle's fluid levels. GetServiceType refreshes them, each refill
    /// updates them, and ServiceReward compares them against the caps.
    /// </summary>
    public int DieselOil, EngineOil, GearOil;


    public ServicesType _services
    {
        get; private set;
    }
    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

   /// <summary>
   /// Indices 0 to 5 come in one pair per fluid: even indices cost points, and odd ones are ad
   /// offers with cost 0. For example, index 4 sets CostAmount to 275 and shows "275 Points". An
   /// index outside 0 to 5 hides every button and leaves the cost, price and service kind
   /// unchanged.
   /// </summary>
   public void GetServiceType(int _ServiceType)
    {
       // Hides every offer button so that only the chosen one is visible afterwards.
       foreach(GameObject _items in ServiceButton)
       {
            _items.SetActive(false);
       }

        Truck_data = DataController.Instance.Car_data;
        Truck_data._data = DataController.Instance.Get_Data();

        // If several vehicles are flagged as selected, the last one's levels are kept.
        foreach(CarInventory _cars in Truck_data._data)
        {
            if (_cars._isselected)
            {
                DieselOil = _cars.Fuel;
                EngineOil = _cars.EngineOil;
                GearOil = _cars.GearOil;
            }
        }

        switch(_ServiceType)
        {
            case 0:
                CostAmount = 150; ServiceButton[_ServiceType].SetActive(true); FuelFill = 5;
                _services = ServicesType.Fuel;
                Price.text = CostAmount.ToString() + " Points";
                break;
            case 1:
                CostAmount = 0; ServiceButton[_ServiceType].SetActive(true); FuelFill = 16;
                _services = ServicesType.Fuel;
                Price.text = "Video Ad";
                break;
            case 2:
                CostAmount = 150; ServiceButton[_ServiceType].SetActive(true); FuelFill = 10;
                _services = ServicesType.Engine;
                Price.text = CostAmount.ToString() + " Points";
                break;
            case 3:
                CostAmount = 0; ServiceButton[_ServiceType].SetActive(true);
                _services = ServicesType.Engine;
                FuelFill = 23;
                Price.text = "Video Ad";
                break;
            case 4:
                CostAmount = 275; ServiceButton[_ServiceType].SetActive(true); FuelFill = 15;
                _services = ServicesType.Gear;
                Price.text = CostAmount.ToString() + " Points";
                break;
            case 5:
                CostAmount = 0; ServiceButton[_ServiceType].SetActive(true); FuelFill = 35;
                _services = ServicesType.Gear;
                Price.text = "Video Ad";
                break;
        }
    }

    /// <summary>
    /// Requests an ad only when the cached level is below that fluid's cap, so a full fluid shows
    /// no ad. The isServiceReward flag is set before the ad is shown.
    /// </summary>
    public void ServiceReward()
    {
        switch(_services)
        {
            case ServicesType.Fuel:
                if(DieselOil < 16)
                {
                    AdManager.Instance.isServiceReward = true;
                    AdManager.Instance.ShowRewardedAd();
                }
                break;
            case ServicesType.Gear:
                if (GearOil < 35)
                {
                    AdManager.Instance.isServiceReward = true;
                    AdManager.Instance.ShowRewardedAd();
                }
                break;
            case ServicesType.Engine:
                if (EngineOil < 23)
                {
                    AdManager.Instance.isServiceReward = true;
                    AdManager.Instance.ShowRewardedAd();
                }
                break;
        }
       
    }

    /// <summary>
    /// With reward true the refill is free. With reward false it goes through only if
    /// ShopInventory.DeductAmount(CostAmount) returns true. For example, with fuel at 10 and
    /// CostAmount 150 from index 0, a successful deduction sets fuel to 16. At the cap or above,
    /// only the "full" message appears and nothing is charged.
    /// </summary>
    public void UpgradeServices(bool reward)
    {
        Truck_data = DataController.Instance.Car_data;
        Truck_data._data = DataController.Instance.Get_Data();

        foreach( CarInventory _cars in Truck_data._data)
        {
            if (_cars._isselected)
            {
                switch (_services)
                {
                    case ServicesType.Fuel:
                        if (_cars.Fuel < 16)
                        {
                            if (!reward)
                            {
                                if (ShopInventory.Instance.DeductAmount(CostAmount))
                                {
                                    _cars.Fuel = 16;
                                    DieselOil = _cars.Fuel;
                                }

                            }
                            else
                            {
                                _cars.Fuel = 16;
                                DieselOil = _cars.Fuel;
                            }
                        }

                        else
                        {
                            Message.instance.AppearMessage("Fuel is full");
                        }
                        break;
                    case ServicesType.Gear:
                        if (_cars.GearOil < 35)
                        {
                            if (!reward)
                            {
                                if (ShopInventory.Instance.DeductAmount(CostAmount))
                                {
                                   
                                    _cars.GearOil = 35;
                                    GearOil = _cars.GearOil;
                                }
                            }
                            else
                            {
                               
                                _cars.GearOil = 35;
                                GearOil = _cars.GearOil;
                            }
                        }
                        else
                        {
                            Message.instance.AppearMessage("Gear Oil is full");
                        }
                        break;
                    case ServicesType.Engine:
                        if (_cars.EngineOil < 23)
                        {
                            if (!reward)
                            {
                                if (ShopInventory.Instance.DeductAmount(CostAmount))
                                {
                                   
                                    _cars.EngineOil = 23;
                                    EngineOil = _cars.EngineOil;
                                }
                            }
                            else
                            {
                               
                                _cars.EngineOil = 23;
                                EngineOil = _cars.EngineOil;
                            }
                        }
                        else
                        {
                            Message.instance.AppearMessage("Engine Oil is full");
                        }
                        break;
                }
            }
               
        }
        // Runs after the loop on every call, whether or not a refill happened.
        DataController.Instance.Save_Data();
    }
}
