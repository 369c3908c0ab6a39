using System.IO;

namespace Ingenuity
{
	/// <summary>
	/// Create List IPA Form Writer
	/// </summary>
	public class CreateListFormWriter : IpaFormWriter
	{
		/// <summary>
		/// Constructs the Create List IPA form writer
		/// </summary>
		/// <param name="output">Output</param>
		/// <param name="geneIdType">Gene ID type</param>
		/// <param name="baseUrl">IPA base URL</param>
		/// <param name="charset">Character set</param>
		public CreateListFormWriter(TextWriter output, string geneIdType, string baseUrl = "https://analysis.ingenuity.com/pa/", string charset = null)
			: base(output, "Create a list in IPA", "mylist", baseUrl + "api/v2/mylist", charset) { WriteHiddenInput("geneidtype", geneIdType); }

		/// <summary>
		/// Writes a geneid hidden input
		/// </summary>
		/// <param name="geneId">Gene id</param>
		public void WriteGeneId(string geneId) { WriteHiddenInput("geneid", geneId); }
	}
}
