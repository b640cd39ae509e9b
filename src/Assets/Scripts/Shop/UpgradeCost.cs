/// <summary>
/// Price of each upgrade item at each level 0..5; level 5 is fully upgraded and costs nothing.
/// 11000100 marks a level that is bought in the store for $0.99 (first Nitrous and first Tires).
/// </summary>
public static class UpgradeCost
{
    /// <summary>
    /// Every array has six entries ending in 0, indexed by level, and in most of them levels 0 to 4
    /// rise by 150: ManifoldLevel[2] is 450 and ManifoldLevel[4] is 750.
    /// </summary>
    public static int[] ManifoldLevel = { 150, 300, 450, 600, 750, 0 };
    public static int[] PipingLevel = { 200, 350, 500, 650, 800, 0 };
    public static int[] PistonsLevel = { 250, 400, 550, 700, 850, 0 };
    public static int[] RodLevel = { 300, 450, 600, 750, 900, 0 };
    public static int[] HeadLevel = { 250, 400, 550, 700, 850, 0 };
    public static int[] CamLevel = { 200, 350, 500, 650, 800, 0 };

    /// <summary>
    /// Turbo steps by 200 instead, from 400 to 1200.
    /// </summary>
    public static int[] TurboLevel = { 400, 600, 800, 1000, 1200, 0 };
    public static int[] InterCoolerLevel = { 350, 500, 650, 800, 950, 0 };
    public static int[] EGR = { 300, 450, 600, 750, 900, 0 };

    /// <summary>
    /// After its first entry this price rises by 250 a level, 500 to 1250; RearLevel follows the
    /// same pattern.
    /// </summary>
    public static int[] WaterLevel = { 11000100, 500, 750, 1000, 1250, 0 };
    public static int[] InjectorsLevel = { 350, 500, 650, 800, 950, 0 };
    public static int[] PumpLevel = { 300, 450, 600, 750, 900, 0 };
    public static int[] GtLevel = { 400, 550, 700, 850, 1000, 0 };
    public static int[] BDXTunerLevel = { 400, 550, 700, 850, 1000, 0 };

    /// <summary>
    /// Axles keeps the usual 150 step from 250, while the Rear line below follows WaterLevel.
    /// </summary>
    public static int[] AxlesLevel = { 250, 400, 550, 700, 850, 0 };
    public static int[] RearLevel = { 11000100, 500, 750, 1000, 1250, 0 };

    public static int[] ConverterLevel = { 300, 450, 600, 750, 900, 0 };
    public static int[] BilletLevel = { 250, 400, 550, 700, 850, 0 };
    public static int[] ValveBodyLevel = { 300, 450, 600, 750, 900, 0 };
    public static int[] TransmissionLevel = { 400, 550, 700, 850, 1000, 0 };

    public static int[] TranctionBarLevel = { 200, 350, 500, 650, 800, 0 };
    public static int[] SolidLevel = { 250, 400, 550, 700, 850, 0 };
}
