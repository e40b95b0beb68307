/// <summary>
/// Event handler that takes any number of arguments and returns an object result.
/// </summary>
public delegate object MyEventHandler(params object[] objs);
