using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's gold, kept in PlayerPrefs.
/// </summary>
public class Gold : MonoBehaviour
{
    private const string _key = "Gold";
    private const string _format = "#,0";

    public int Amount
    {
        get { return PlayerPrefs.GetInt(_key, 0); }
    }

    public void Add(int n)
    {
        PlayerPrefs.SetInt(_key, Amount + n);
    }

    /// <summary>
    /// Takes n and returns true when there is enough gold; otherwise takes nothing and returns
    /// false.
    /// </summary>
    public bool Remove(int n)
    {
        int amount = Amount;

        if (amount < n)
        {
            return false;
        }

        PlayerPrefs.SetInt(_key, amount - n);
        return true;
    }

    /// <summary>
    /// Text for gold labels and price tags, e.g. 1500 reads "1,500".
    /// </summary>
    public static string Format(int n)
    {
        return n.ToString(_format, CultureInfo.InvariantCulture);
    }
}
