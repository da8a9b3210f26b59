using System;

namespace Plugins
{
	/// <summary>
	/// Represents the method that will handle the AlertHandle event.
	/// </summary>
	public delegate void AlertHandler(System.Object sender, EventArgs e);
}
