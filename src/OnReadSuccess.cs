/// <summary>
/// Callback run after a successful read, which receives the result as an object.
/// </summary>
public delegate void OnReadSuccess(object dic);
