/// <summary>
/// Power-up kinds; it declares none, so default(PowerUpType) is plain zero.
/// </summary>
public enum PowerUpType
{
}
