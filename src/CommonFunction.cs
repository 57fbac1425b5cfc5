/// <summary>
/// Tells whether value is in array by Array.IndexOf's equality, so an empty array gives false and a
/// null array throws.
/// </summary>
public class CommonFunction {
    public static bool checkArrayContainString(string[] array, string value) {
        return System.Array.IndexOf(array, value) >= 0;
    }
}
