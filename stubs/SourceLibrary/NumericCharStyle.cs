// Stand-in for SourceLibrary (the helper library that ships with the SourceGrid2 grid, served by
// no registry): only the member P3Tools calls.
namespace SourceLibrary.Windows.Forms
{
	/// <summary>
	/// The characters a numeric editor accepts: Decimal takes whole numbers in decimal digits.
	/// </summary>
	public enum NumericCharStyle
	{
		Decimal
	}
}
