using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Pathways.Common;

namespace Ingenuity
{
	/// <summary>
	/// IPA Service
	/// </summary>
	public class IpaService : IIpaService
	{
		/// <summary>
		/// Writes a CreateListFormWriter to a temp file and opens the file in the user's browser
		/// </summary>
		/// <param name="geneIds">Gene IDs</param>
		/// <param name="geneIdType">Gene ID type</param>
		public void CreateList(IEnumerable<string> geneIds, string geneIdType)
		{
			// The charset is taken from the file writer's own encoding, so the browser decodes the
			// page the way it was written.
			WriteTempFileAndOpenInBrowser(tempFileWriter => new CreateListFormWriter(tempFileWriter, geneIdType, "https://analysis.ingenuity.com/pa/", tempFileWriter.Encoding.WebName), formWriter => { foreach(var geneId in geneIds) { formWriter.WriteGeneId(geneId); } });
		}

		/// <summary>Writes a UploadDatasetFormWriter to a temp file and opens the file in the user's browser</summary>
		/// <param name="geneExpressions">Gene expressions</param>
		/// <param name="geneIdType">Gene ID type</param>
		public void UploadDataset(IEnumerable<PathwaysComparison> geneExpressions, string geneIdType)
		{
			WriteTempFileAndOpenInBrowser(tempFileWriter => new UploadDatasetFormWriter(tempFileWriter, geneIdType, "https://analysis.ingenuity.com/pa/", tempFileWriter.Encoding.WebName), formWriter => { foreach(var geneExpression in geneExpressions) { formWriter.WriteExpressionValue(geneExpression.Name, geneExpression.Value); } });
		}

		/// <summary>Writes the contents of an IpaFormWriter to a temp file and opens the file in the user's browser</summary>
		/// <param name="createWriter">Creates the writer from a TextWriter</param>
		/// <param name="action">The action to upload either a list or dataset</param>
		/// <typeparam name="T">The type of IpaFormWriter</typeparam>
		private static void WriteTempFileAndOpenInBrowser<T>(Func<TextWriter, T> createWriter, Action<T> action) where T : IpaFormWriter
		{
			// GetTempFileName creates an empty .tmp file. It is renamed only after every writer
			// has closed, so the browser opens complete content.
			var tempFileName = Path.GetTempFileName();
			using(var stream = File.OpenWrite(tempFileName))
			{
				using(var streamWriter = new StreamWriter(stream))
				{
					// Disposal runs inner first: the form is closed, then the StreamWriter
					// flushes, then the stream is closed.
					using(var formWriter = createWriter(streamWriter))
					{
						action(formWriter);
					}
				}
			}

			var htmlFileName = Path.ChangeExtension(tempFileName, ".html");
			// The temp name can be issued again once an earlier export renamed it, so that
			// export's .html file is replaced rather than making the move fail.
			File.Delete(htmlFileName);
			File.Move(tempFileName, htmlFileName);
			// Opens the .html file with its default handler, normally the browser.
			Process.Start(htmlFileName);
		}
	}
}
