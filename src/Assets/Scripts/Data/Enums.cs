/// <summary>
/// Drive class of a car, and the class a race asks for (any: every class may enter).
/// </summary>
public enum CarCategory
{
    any, FWD, RWD, AWD
}

public enum WheelTypeChoice
{
    FWD, RWD, AWD
}

/// <summary>
/// The upgrade items of the shop; None for a race that asks for no item.
/// </summary>
public enum InventoryType
{
    None,
    Engine_Manifold, Engine_PipingKit, Engine_Pistons, Engine_Rod, Engine_Hads, Engine_Cam,
    Turbo_Turbo, Turbo_InterCooler, Turbo_EGR,
    Fuel_Injectors, Fuel_Pump, Fuel_Water, Fuel_GTTuner, Fuel_BDXTuner,
    DriveTrain_Axles, DriveTrain_RearEnd,
    Transmissions_Converter, Transmissions_BilletShafts, Transmissions_ValveBody, Transmissions_Transmission,
    Suspensions_TractionBars, Suspensions_SolidSuspension
}

public enum RaceName
{
    QuickRace, ROOKIE_RACE,
    T26_AMERICAN_FORCE, T26_200_FEET, T26_250_FEET, T26_300_FEET, T26_DRAG_RUN, T26_INTERNALLY_STRONG, T26_POWER_PULL, T26_TUNED_UP,
    T30_STAINLESS_DIESEL, T30_200_FEET, T30_300_FEET, T30_DRAG_RUN, T30_COOL_MIST, T30_P2R_TRUCK, T30_POWER_PULL, T30_TORQUE_RUN, T30_350_FEET
}

public enum CareerMode
{
    ROOKIE, CLUB, PRO
}

public enum GameCategory
{
    Normal, Career, Daily
}

public enum ServicesType
{
    Fuel, Engine, Gear
}
