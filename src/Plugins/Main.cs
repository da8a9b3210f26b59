/*
 * Builds ConfigureDA forms from one XML configuration string. One form masks each frame, draws on
 * it and checks for alerts. A separate form is shown as the dialog while Configure runs. Each user
 * action in the dialog writes the settings back into the string, and that rebuilds the processing
 * form.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using DA;

namespace Plugins
{
	/// <summary>
	/// The plug-in class that the host creates: configuration, frames and alert.
	/// </summary>
	public class Main
	{
		string _configuration = "";
		ConfigureDA _configureDA;
		ConfigureDA _dialog;

		public event AlertHandler Alert;

		public Main()
		{
			_configureDA = CreateForm();
		}

		/// <summary>
		/// Gets or sets the saved settings (Polygon, Fences, Actions, Keywords, bRekoFace) as one string.
		/// </summary>
		public string Configuration
		{
			get { return _configuration; }
			set
			{
				_configuration = value;
				// Rebuilding the form here makes ProcessFrame use the new settings from its next
				// frame on.
				_configureDA = CreateForm();
			}
		}

		ConfigureDA CreateForm()
		{
			// An empty string gives an empty config, so every setter receives null and bRekoFace
			// defaults to false.
			XElement config = string.IsNullOrEmpty(_configuration) ? new XElement("config") : XElement.Parse(_configuration);
			ConfigureDA form = new ConfigureDA();
			form.SetMask((string)config.Element("Polygon"));
			form.SetFences((string)config.Element("Fences"));
			form.SetActions((string)config.Element("Actions"));
			form.SetKeywords((string)config.Element("Keywords"));
			form.bRekoFace = (bool?)config.Element("bRekoFace") ?? false;
			return form;
		}

		public string Configure()
		{
			ConfigureDA form = CreateForm();
			form.NewUserAction += form_NewUserAction;
			_dialog = form;
			form.ShowDialog();
			_dialog = null;
			return Configuration;
		}

		void form_NewUserAction(System.Object sender, EventArgs e)
		{
			ConfigureDA form = (ConfigureDA)sender;
			Configuration = new XElement("config",
				new XElement("Polygon", form.Polygon),
				new XElement("Fences", form.Fences),
				new XElement("Actions", form.Actions),
				new XElement("Keywords", form.Keywords),
				new XElement("bRekoFace", form.bRekoFace)).ToString();
		}

		public Bitmap ProcessFrame(Bitmap frame)
		{
			// The field is read once into a local, so Configure clearing it between the check and
			// the call cannot cause a null reference.
			ConfigureDA dialog = _dialog;
			// The dialog gets its own copy, kept apart from the bitmap that is drawn on below.
			if (dialog != null)
				dialog.UpdateFrame((Bitmap)frame.Clone());
			ConfigureDA form = _configureDA;
			form.ApplyMask(frame);
			form.DrawMaskContour(ref frame);
			form.DrawFences(ref frame);
			form.CheckAlert();
			if (form.GetAlert())
			{
				form.SendAlert("DA alert", "", "alert.jpg", frame);
				AlertHandler alert = Alert;
				if (alert != null)
					alert(this, EventArgs.Empty);
			}
			// The returned bitmap may differ from the one passed in, since the Draw calls take it
			// by ref.
			return frame;
		}
	}
}
