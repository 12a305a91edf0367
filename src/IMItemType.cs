/// <summary>
/// Three item kinds numbered zero to two: consumable, durable, personalization.
/// </summary>
public enum IMItemType
{
    CONSUMABLE,
    DURABLE,
    PERSONALIZATION
}
