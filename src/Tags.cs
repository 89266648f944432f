/// <summary>
/// Shared tag name strings, kept as static fields for tag lookups.
/// </summary>
public class Tags {
	public static string Trap = "Trap";
	public static string ScoreSign = "ScoreSign";
	public static string SheepNoCounter = "SheepNoCounter";
	public static string Shepherd = "Shepherd";
}
