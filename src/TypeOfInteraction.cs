/// <summary>
/// Lists four item interaction kinds: click, use, equip and remove.
/// </summary>
public enum TypeOfInteraction{
    CLICK,
    USE,
    EQUIP,
    REMOVE
}
