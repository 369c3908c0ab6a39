using System;
using System.Xml;
using System.IO;

namespace Ingenuity
{
	/// <summary>
	/// Writer for IPA forms
	/// </summary>
	public abstract class IpaFormWriter : IDisposable
	{
		protected const string XmlNs = "http://www.w3.org/1999/xhtml";
		readonly XmlWriter writer;

		/// <summary>
		/// The HTML form element
		/// </summary>
		protected XmlWriter Writer { get { return writer; } }

		/// <summary>
		/// Leaves html, body and form open, so derived constructors and callers can add hidden
		/// inputs. WriteEnd closes exactly these three.
		/// </summary>
		protected IpaFormWriter(TextWriter output, string title, string formId, string formAction, string charset)
		{
			// CloseOutput is false, so closing this writer leaves the caller's TextWriter open for
			// the caller to dispose.
			writer = XmlWriter.Create(output, new XmlWriterSettings { CloseOutput = false, OmitXmlDeclaration = true });

			writer.WriteDocType("html", null, null, null);
			writer.WriteWhitespace("\r\n");
			// Mark-of-the-web comment that puts the local page in the Internet zone, so its onload
			// script can run; 0014 is the length of "about:internet".
			writer.WriteComment(" saved from url=(0014)about:internet ");
			writer.WriteWhitespace("\r\n");
			writer.WriteStartElement("", "html", XmlNs);

				writer.WriteStartElement("", "head", XmlNs);
				// A null charset omits the meta element entirely.
				if(charset != null)
				{
					writer.WriteStartElement("", "meta", XmlNs);
					writer.WriteAttributeString("charset", charset);
					writer.WriteEndElement();
				}
					writer.WriteStartElement("", "title", XmlNs);
					writer.WriteString(title);
					writer.WriteEndElement();
				writer.WriteEndElement();

				writer.WriteStartElement("", "body", XmlNs);
				// Submits the form as soon as the page loads. formId must equal the id written
				// below and must contain no single quote.
				writer.WriteAttributeString("onload", "document.forms['" + formId + "'].submit()");

					writer.WriteStartElement("", "form", XmlNs);
					writer.WriteAttributeString("id", formId);
					writer.WriteAttributeString("action", formAction);
					writer.WriteAttributeString("method", "POST");

						WriteHiddenInput("applicationname", "Progenesis");
		}

		/// <summary>Writes an input element</summary>
		/// <param name="name">the name attribute</param>
		/// <param name="value">the value attribute</param>
		protected void WriteHiddenInput(string name, string value)
		{
			writer.WriteStartElement("", "input", XmlNs);
			writer.WriteAttributeString("type", "hidden");
			writer.WriteAttributeString("name", name);
			writer.WriteAttributeString("value", value);
			writer.WriteEndElement();
		}

		/// <summary>Close the form elements from the constructor of the derived classes</summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Closes the form and
		/// writes the end element, end element, end element, end document, flushes the XmlWriter,
		/// and closes the XmlWriter passed into the constructor
		/// </summary>
		/// <param name="disposing">True if
		/// writes the end element, end element, end element, end document, flushes the XmlWriter,
		/// and closes the XmlWriter passed into the constructor</param>
		protected virtual void Dispose(bool disposing) { if(disposing) { WriteEnd(); } }

		/// <summary>
		/// Closes the form and
		/// writes the end element, end element, end element, end document, flushes the XmlWriter,
		/// and closes the XmlWriter passed into the constructor
		/// </summary>
		public void WriteEnd()
		{
			// Closes form, body and html, in that order.
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndDocument();
			// The writer is closed here, so use either WriteEnd or Dispose once, not both.
			writer.Close();
		}
	}
}
