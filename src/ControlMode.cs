/// <summary>
/// Two control modes numbered from one, so the default zero names neither.
/// </summary>
public enum ControlMode
{
    simple = 1, touch = 2
}
