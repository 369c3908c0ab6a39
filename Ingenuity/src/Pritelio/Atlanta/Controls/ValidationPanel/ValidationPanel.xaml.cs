using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics.CodeAnalysis;
using Pritelio.Atlanta.Extensions;

namespace Pritelio.Atlanta.Controls.ValidationPanel
{
	/// <summary>
	/// Displays a message if there is one
	/// </summary>
	public partial class ValidationPanel
	{
		/// <summary>Message</summary>
		public static readonly DependencyProperty MessageProperty
			= DependencyProperty.Register("Message", typeof(string), typeof(ValidationPanel), new UIPropertyMetadata(MessageChanged));
		
		/// <summary>Formatted message</summary>
		public static readonly DependencyProperty FormattedMessageProperty
			= DependencyProperty.Register("FormattedMessage", typeof(IEnumerable<Inline>), typeof(ValidationPanel), new PropertyMetadata(FormattedMessageChanged));

		/// <summary>Does this validation panel have any content</summary>
		public static readonly DependencyProperty PanelHasContentProperty
			= DependencyProperty.Register("PanelHasContent", typeof(bool), typeof(ValidationPanel), new PropertyMetadata(false, null, CoercePanelHasContentValue));

		/// <summary>Severity icon</summary>
		public static readonly DependencyProperty SeverityProperty
			= DependencyProperty.Register("Severity", typeof(Severity), typeof(ValidationPanel), new PropertyMetadata(Severity.Error));
		
		/// <summary>To Message</summary>
		public string Message { get { return (string)GetValue(MessageProperty); } set { SetValue(MessageProperty, value); } }

		/// <summary>To Formatted Message</summary>
		public IEnumerable<Inline> FormattedMessage { get { return (IEnumerable<Inline>)GetValue(FormattedMessageProperty); } set { SetValue(FormattedMessageProperty, value); } }

		/// <summary>Does this validation panel have any content</summary>
		private bool PanelHasContent { get { return (bool)GetValue(PanelHasContentProperty); } set { SetValue(PanelHasContentProperty, value); } }

		/// <summary>Gets or sets the severity</summary>
		public Severity Severity { get { return (Severity)GetValue(SeverityProperty); } set { SetValue(SeverityProperty, value); } }

		/// <summary>Constructor</summary>
		public ValidationPanel() { InitializeComponent(); }

		/// <summary>Formats the message based on the NewValue from the DependencyPropertyChangedEventArgs</summary>
		/// <param name="d">The validation panel</param>
		/// <param name="e">NewValue is an IEnumerable&lt;Inline&gt;</param>
		private static void FormattedMessageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Objects that are not a ValidationPanel are ignored.
			var validationPanel = d as ValidationPanel;
			if(validationPanel == null) { return; }
			// Old inlines are cleared even when the new value is null, so null leaves an empty
			// text.
			validationPanel.textBlock.Inlines.Clear();
			var formattedMessage = e.NewValue as IEnumerable<Inline>;
			if(formattedMessage != null)
			{
				foreach(var formattedInline in formattedMessage)
				{
					// An Inline can have only one parent, so the same inlines cannot be shown in
					// two panels at once.
					validationPanel.textBlock.Inlines.Add(formattedInline);
				}
			}
			// Re-runs the coerce callback, which works out content from the messages and ignores
			// any stored value.
			validationPanel.CoerceValue(PanelHasContentProperty);
		}

		/// <summary>Called when the Message Dependency Property changes</summary>
		/// <param name="d">Dependency Object</param>
		/// <param name="e">Not Used</param>
		private static void MessageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) { d.CoerceValue(PanelHasContentProperty); }

		/// <summary>Coerce the PanelHasContent dependency property when the Message or FormattedMessage dependency property changes</summary>
		/// <param name="dependencyObject">Dependency Object</param>
		/// <param name="baseValue">Not Used</param>
		/// <returns>True if there is any message to display</returns>
		private static object CoercePanelHasContentValue(DependencyObject dependencyObject, object baseValue)
		{
			var validationPanel = dependencyObject as ValidationPanel;
			// There is content when either the plain or the formatted message is non-empty. The
			// registered default of false is always replaced by this result.
			return validationPanel != null && (!validationPanel.Message.IsNullOrEmpty() || !validationPanel.FormattedMessage.IsNullOrEmpty());
		}
	}
}
