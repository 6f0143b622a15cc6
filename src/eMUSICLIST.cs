/// <summary>
/// Music tracks that AudioManager plays by key; NONE is the track playing before any is asked for.
/// </summary>
public enum eMUSICLIST
{
    NONE,
    MENU,
    LEVEL
}
