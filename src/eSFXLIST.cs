/// <summary>
/// Sound effects that AudioManager plays by key.
/// </summary>
public enum eSFXLIST
{
    BUBBLEPOP,
    BUBBLEBUTTON,
    SWITCH,
    SUCCES
}
