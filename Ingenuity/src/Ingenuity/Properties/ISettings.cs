/*
 * Declares settings holding an identifier type name, plus a Save method.
 */
namespace Ingenuity.Properties
{
	public interface ISettings
	{
		string IdentifierTypeName { get; set; }
		void Save();
	}
}
