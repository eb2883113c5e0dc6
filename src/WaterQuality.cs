/// <summary>
/// Three levels rank from Low 0 to High 2, so a higher value is better and Low is the default.
/// </summary>
public enum WaterQuality {High=2,Medium=1,Low=0}
