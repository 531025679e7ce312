/*
 * Declares the contracts through which shared code reaches its host: serial port and database
 * access, progress reporting, user messages and display settings, plus an empty marker interface.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Lorletor.Utils {
	public interface InterfaceProvider {
		string SerialPort { get; }
		bool ValidateComPort();
		IDbConnection Database { get; }
		ProgressReporter GetProgressReporter();
		void UserMessage(string msg, string caption);

		UserSettings Settings { get; }
	}

	/// <summary>
	/// Reporters are disposable and receive their task through a write-only property.
	/// </summary>
	public interface ProgressReporter : IDisposable {
		LongRunningTask Task { set; }
		void BeginTask();
	}

	public interface UserSettings {
		FlatStyle ButtonFlatStyle { get; }
		Font AttribLabelFont { get; }
		Color BackgroundColour { get; }
		double PopupOpacity { get; }
		int MaxTextLength { get; }

		int DropDownWidthLabelledObject { get; }
		int DropDownWidthNumberedObject { get; }
	}

	/// <summary>
	/// Marks a class whose public members may be called from several threads at once.
	/// </summary>
	public interface IThreadSafe { }
}
