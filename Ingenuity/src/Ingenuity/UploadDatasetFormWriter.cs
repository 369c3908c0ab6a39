using System.Globalization;
using System.IO;

namespace Ingenuity
{
	public class UploadDatasetFormWriter : IpaFormWriter
	{
		/// <summary>
		/// Constructs the Upload Dataset IPA form writer
		/// </summary>
		/// <param name="output">Output</param>
		/// <param name="geneIdType">Gene ID type</param>
		/// <param name="baseUrl">IPA base URL</param>
		/// <param name="charset">Character set</param>
		public UploadDatasetFormWriter(TextWriter output, string geneIdType, string baseUrl = "https://analysis.ingenuity.com/pa/", string charset = null)
			: base(output, "Upload dataset to IPA", "dataupload", baseUrl + "api/v2/dataupload", charset)
		{
			WriteHiddenInput("geneidtype", geneIdType);
			// Every expvalue in this form is declared as a fold change.
			WriteHiddenInput("expvaltype", "foldchange");
		}

		/// <summary>
		/// Writes a geneid and expvalue hidden input
		/// </summary>
		/// <param name="geneId">Gene id</param>
		/// <param name="expressionValue">Gene expression</param>
		public void WriteExpressionValue(string geneId, double expressionValue)
		{
			// Each geneid and expvalue pair is matched by order in the form.
			WriteHiddenInput("geneid", geneId);
			// Invariant culture keeps a dot separator, so 1.5 never becomes 1,5 under a comma
			// locale.
			WriteHiddenInput("expvalue", expressionValue.ToString(CultureInfo.InvariantCulture));
		}
	}
}
