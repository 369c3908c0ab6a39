/*
 * Defines three severity levels whose underlying values follow declaration order: Error 0, Warning
 * 1, Information 2.
 */
namespace Pritelio.Atlanta.Controls.ValidationPanel
{
	public enum Severity
	{
		Error,
		Warning,
		Information
	}
}
