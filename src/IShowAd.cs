/// <summary>
/// ShowAd interface .
/// </summary>
public interface IShowAd
{
    /// <summary>
    /// Occurs when on fail call back.
    /// </summary>
    event System.Action OnFailCallBack;

    /// <summary>
    /// Occurs when on close back.
    /// </summary>
    event System.Action OnCloseCallBack;

    /// <summary>
    /// Invoke the close callback.
    /// </summary>
    void InvokeClose();

    /// <summary>
    /// Shows the ad.
    /// </summary>
    void Show();

    /// <summary>
    /// Preload the ad.
    /// </summary>
    void Preload();

    /// <summary>
    /// Clears the Fail Callback memory.
    /// </summary>
    void ClearFailCallBack();

    /// <summary>
    /// Clears the close Callback memory.
    /// </summary>
    void ClearCloseCallBack();
}
