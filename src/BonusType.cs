/// <summary>
/// The two bonus kinds a pin can carry: slowing time or a shield.
/// </summary>
public enum BonusType { slowTime, shield };
