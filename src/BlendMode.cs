/// <summary>
/// Enum names are kept as written, since renaming changes the values' names.
/// </summary>
public enum BlendMode
{
	Copy,
	Multiply,
	MultiplyDouble,
	Add,
	AddSmoooth,
	Blend
}
