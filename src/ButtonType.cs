/// <summary>
/// Button identifiers sent as integers with ad requests to SDKManager.
/// </summary>
public enum ButtonType
{
    NO_CALLBACK = 0,
    B1 = 1,
    B2 = 2,
    B3 = 3,
    B4 = 4,
    B5 = 5,
    B6 = 6,
    B7 = 7,
    B8 = 8,
    B9 = 9,
    B10 = 10,
}
