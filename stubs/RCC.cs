// Stand-in for Realistic Car Controller (a paid asset, not to be had): only the members the game's scripts use.
// RCC_Customization's setters store each value on the car they are given; there are no vehicle physics.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public enum WheelType
    {
        FWD,
        RWD,
        AWD
    }

    public WheelType wheelTypeChoice = WheelType.RWD;
    public float speed;
    public bool canControl = true;
    public bool NGear;
    public bool useNOS;
    public bool useTurbo;
    public float maxEngineSoundVolume = 1f;
    public float maxEngineTorque;
    public float maxspeed;
    public float gearShiftingThreshold;
    public float frontSpringDamper, rearSpringDamper, frontSpringForce, rearSpringForce;
}

public class RCC_AICarController : MonoBehaviour
{
    public float maximumSpeed;
    public float sideRayLength, wideRayLength, tightRayLength;
}

public class RCC_UIController : MonoBehaviour
{
    public bool pressing;
}

public class RCC_Settings
{
    public static RCC_Settings Instance { get; } = new RCC_Settings();

    public bool useAutomaticGear;
}

public static class RCC_Customization
{
    public static void SetFrontSuspensionsSpringDamper(RCC_CarControllerV3 car, float damper)
    {
        car.frontSpringDamper = damper;
    }

    public static void SetRearSuspensionsSpringDamper(RCC_CarControllerV3 car, float damper)
    {
        car.rearSpringDamper = damper;
    }

    public static void SetFrontSuspensionsSpringForce(RCC_CarControllerV3 car, float force)
    {
        car.frontSpringForce = force;
    }

    public static void SetRearSuspensionsSpringForce(RCC_CarControllerV3 car, float force)
    {
        car.rearSpringForce = force;
    }

    public static void SetMaximumTorque(RCC_CarControllerV3 car, float torque)
    {
        car.maxEngineTorque = torque;
    }

    public static void SetMaximumSpeed(RCC_CarControllerV3 car, float speed)
    {
        car.maxspeed = speed;
    }

    public static void SetGearShiftingThreshold(RCC_CarControllerV3 car, float threshold)
    {
        car.gearShiftingThreshold = threshold;
    }

    public static void SetTurbo(RCC_CarControllerV3 car, bool state)
    {
        car.useTurbo = state;
    }

    public static void SetNOS(RCC_CarControllerV3 car, bool state)
    {
        car.useNOS = state;
    }

    public static void SetDrivetrainMode(RCC_CarControllerV3 car, RCC_CarControllerV3.WheelType mode)
    {
        car.wheelTypeChoice = mode;
    }
}
