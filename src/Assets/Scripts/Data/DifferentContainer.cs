/*
 * Defines the serializable records for race listings, owned vehicles, race results and career
 * events that the rest of the game reads and saves. Race and career descriptions take their values
 * through constructors and expose them through properties, most of them read-only. Race results
 * and vehicle inventory expose public fields that other code changes directly. GameData,
 * ResultData and CareerList each wrap one list, so a whole collection can be serialized as a
 * single object. CarInventory holds a vehicle's specs, upgrades, fluid levels and tuning values,
 * and other code uses its _TruckId as a one-based index into scene object lists.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

#region Race_Desciption,

/// <summary>
/// Marked [Serializable] so Unity can serialize it, and the private fields carry [SerializeField]
/// for the same reason. The properties below only have getters, so they give no way to change
/// values after construction.
/// </summary>
[Serializable]
public class RaceDescription
{
    [SerializeField] private string _name;
    [SerializeField] private int _id;
    [SerializeField] private RaceName _raceName;
    [SerializeField] private CarCategory _truckCategory;
    [SerializeField] private string _info;
    [SerializeField] private int _entryfee;
    [SerializeField] private int _payout;
    [SerializeField] private InventoryType _type;
    [SerializeField] private int _AiSpeed;

    /// <summary>
    /// Copies each argument into its matching field. entryFee and payOut feed the race panel text,
    /// and AiSpeed is returned later through AIScore.
    /// </summary>
    public RaceDescription(int id, RaceName raceName, CarCategory truckCategory, string name,string info, int entryFee, int payOut,InventoryType type,int AiSpeed)
    {
        _id = id;
        _raceName = raceName;
        _truckCategory = truckCategory;
        _name = name;
        _info = info;
        _entryfee = entryFee;
        _payout = payOut;
        _type = type;
        _AiSpeed = AiSpeed;

    }

    public int ID
    {
        get
        {
            return _id;
        }
    }
    public string Name
    {
        get
        {
            return _name;
        }
    }


    public RaceName RaceName
    {
        get
        {
            return _raceName;
        }
       
    }

    public CarCategory TruckCategories
    {
        get
        {
            return _truckCategory;
        }
       
    }
    public string Info
    {
        get
        {
            return _info;
        }
    }

    public int EntryFee
    {
        get
        {
            return _entryfee;
        }
    }

    public int Payout
    {
        get
        {
            return _payout;
        }
       
    }
    public InventoryType IType
    {
        get
        {
            return _type;
        }
       
    }
    /// <summary>
    /// Returns the value that was passed as AiSpeed, not a separately computed score.
    /// </summary>
    public int AIScore
    {
        get
        {
            return _AiSpeed;
        }
    }

}

#endregion

#region TruckInventory
/// <summary>
/// Wrapper whose _data list holds every vehicle record. The garage and service code refresh it from
/// DataController.Get_Data before reading it.
/// </summary>
[Serializable]
public class GameData
{
    public List<CarInventory> _data;
}
#endregion

#region Race_Info
[Serializable]
public class ResultData
{
    public List<RaceResult> _resultdata;
}

[Serializable]
public class RaceResult
{
   
    public string _name;
    public int _raceid;
    public bool _iscomplete;
    public int _finalScore;


    /// <summary>
    /// A result starts with the given completion flag and score. The public fields and the setters
    /// below let other code update them later.
    /// </summary>
    public RaceResult(string name,int raceid, bool iscomplete,int finalScore)
    {
        _name = name;
        _raceid = raceid;
        _iscomplete = iscomplete;
        _finalScore = finalScore;
    }
    public string Name
    {
        set
        {
            _name = value;
        }
        get
        {
            return _name;
        }
    }
    public int RaceID
    {
        set
        {
            _raceid = value;
        }
        get
        {
            return _raceid;
        }
    }

    // to determine if the race is commpleted or not
    public bool ISComplete
    {
        set
        {
            _iscomplete = value;
        }
        get
        {
            return _iscomplete;
        }
    }

    public int FinalScore
    {
        set
        {
            _finalScore = value;
        }
        get
        {
            return _finalScore;
        }
    }
}

#endregion


#region Career_Info

[Serializable]
public class CareerList
{
    public List<CareerDesciption> _careerdata;
}

[Serializable]
public class CareerDesciption
{
    [SerializeField] private string _careerName;
    /// <summary>
    /// Unlike the fields around it, this one is public, so other code can write the id directly
    /// even though CarrerID only reads it.
    /// </summary>
    [SerializeField] public int _careerID;
    [SerializeField] private CareerMode _careerMode;
    [SerializeField] private int _pullRaceNumber;
    [SerializeField] private int _entryfee;
    [SerializeField] private int _award;
    [SerializeField] private int _goal;
    [SerializeField] private bool _iscompleted;


    /// <summary>
    /// The name is built by joining the id to the mode's enum name, so id 3 with a mode whose name
    /// is M gives "3M". _iscompleted is not set here and starts false.
    /// </summary>
    public CareerDesciption(int careerID, CareerMode careerMode, int pullRaceNumber, int entryfee, int award,  int goal)
    {
        _careerID = careerID;
        _careerName = careerID+ careerMode.ToString(); 
        _careerMode = careerMode;
        _pullRaceNumber = pullRaceNumber;
        _entryfee = entryfee;
        _award = award;
        _goal = goal;

    }

    public int CarrerID
    {
        get
        {
            return _careerID;
        }
    }

    public string CareerName
    {
        get
        {
            return _careerName;
        }
    }

    public CareerMode CareerMode
    {
        get
        {
            return _careerMode;
        }
    }

    public int PullRaceNumber
    {
        get
        {
            return _pullRaceNumber;
        }
    }

    public int Entryfee
    {
        get
        {
            return _entryfee;
        }
    }

    public int Award
    {
        get
        {
            return _award;
        }
    }


    public int Goal
    {
        get
        {
            return _goal;
        }
    }

    /// <summary>
    /// The only career property with a setter, which lets other code mark the entry finished after
    /// construction.
    /// </summary>
    public bool Completed
    {
        set
        {
            _iscompleted = value;
        }
        get
        {
            return _iscompleted;
        }
    }

}
#endregion

/// <summary>
/// All fields are public, so the garage and service code read and overwrite fluid levels and tuning
/// values in place before saving through DataController.
/// </summary>
[Serializable]
public class CarInventory
{
    public string _name;
    public int _MaxRMP, _MinRMP, _MaxSpeed, _MaxEngineTorque;
    public WheelTypeChoice _WheelType;
    public int _GearsCount;
    public int _TruckId;
    public CarCategory _tc;
    public int _cost;
    public int _Manifold, _PipingKit, _Pistons, _Rods, _Head, _Cam, _Turbo, _interCooler, _EGR, _injectors, _pump, _water, _GTTuner, _BDXTuner;
    public int _Axles, _RearEnd, _Converter, _BilletShafts, _ValveBody, _Transmissions, _TractionBars, _SolidSuspensions;
    public bool _isbuy;
    public bool _isselected;
    public int Fuel, EngineOil, GearOil;
    public float DamperFront, DamperRear, SuspensionFront, SuspensionRear, CamberFront, CamberRear, SpringFront, SpringRear, FinalGear;
    public float _shift;
    /// <summary>
    /// Sets only name, id, cost, category and drivetrain specs. Every upgrade count, the _isbuy and
    /// _isselected flags, the fluid levels and the tuning floats keep their default of zero or
    /// false until other code assigns them.
    /// </summary>
    public CarInventory(string name, int carkId, WheelTypeChoice wheeltype, int MaxEngineTorque, int MAxSpeed, float Gearshift,int MinRMP ,int MaxRMP, int GearCount, int cost, CarCategory tc)
    {
        _name = name;
        _TruckId = carkId;
        _cost = cost;
        _tc = tc;
        _shift = Gearshift;
        _MaxRMP = MaxRMP;
        _MinRMP = MinRMP;
        _MaxEngineTorque = MaxEngineTorque;
        _WheelType = wheeltype;
        _GearsCount = GearCount;
        _MaxSpeed = MAxSpeed;
    }
}
