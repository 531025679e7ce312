/*
 * Appends one UTF-8 line per call to a daily file named "yyyy-MM-dd name.ext" inside
 * DirectoryPath. Each line is a timestamp and separator followed by optional " Name=[value]"
 * elements for IP, User, Action and Detail. PrintIP builds the line, and xWrite switches files
 * when the date changes and closes the file after each write if KeepOpen is false. All state is
 * read and written under lock(this), and any failure while printing is swallowed so logging never
 * throws to callers.
 */
using System;
using System.IO;
using System.Text;
using System.Net;

namespace Lorletor.Utils
{
	/// <summary>
	/// Basic log functionality. Designed to resemble the log4net implementation as much as possible.
	/// </summary>
	public class LogFile : IDisposable
	{
        /// <summary>
		/// The base name for the log.
		/// </summary>
		public string LogName
		{
			get
			{
				lock (this)
				{
                    return mLogName;
				}
			}
		}

        /// <summary>
        /// The directory in which you would like the log file placed.
        /// </summary>
        public string DirectoryPath
        {
            get
            {
                lock (this)
                {
                    return mDirectoryPath;
                }
            }
            set
            {
                lock (this)
                {
                    mDirectoryPath = value;
                }
            }
        }

        /// <summary>
        /// The file extension (filename = Date logName.extension)
        /// </summary>
        public string FileExtension
        {
            get
            {
                lock (this)
                {
                    return mExtension;
                }
            }
            set
            {
                lock (this)
                {
                    mExtension = value;
                }
            }
        }

        /// <summary>
        /// If true, logs existing notes and then leaves the file open, adding to it as you go.
        /// If false, logs existing notes and closes the file when done. Strains OS resources a bit.
        /// </summary>
        public bool KeepOpen
        {
            get
            {
                lock (this)
                {
                    return mKeepOpen;
                }
            }
            set
            {
                lock (this)
                {
                    mKeepOpen = value;
                    // Switching off closes the current file at once; switching on has no immediate
                    // effect, and the next write opens the file.
                    if (!mKeepOpen)
                        xClose();
                }
            }
        }

		private FileStream mFile;
		private string mCurrentFile;
		private string mLogName;
		private bool mKeepOpen = true;
		private string mExtension = "txt";
        /// <summary>
        /// A relative path, so it resolves against the process's current directory.
        /// </summary>
        private string mDirectoryPath = "Logs";
		
		private string mTextTimeStampSep   = ":";
		private string mTextElementStart   = " ";
		private string mTextElementSep     = "=[";
		private string mTextElementEnd     = "]";
		/// <summary>
		/// With these separators a line reads like "&lt;timestamp&gt;: User=[u1] Detail=[text]"
		/// followed by CRLF.
		/// </summary>
		private string mTextLineEnd        = "\r\n";

        /// <summary>
        /// Create a Logger to log to the default directory.
        /// </summary>
        public LogFile(string logName)
        {
            lock (this)
            {
                mLogName = logName;
            }
        }

		public LogFile(string logName, string directory)
		{
			lock (this)
			{
				mLogName = logName;
				mDirectoryPath = directory;
			}
		}

		public void CreateDirIfReq()
		{
			string p;
			lock (this)
			{
				// Only the path is copied under the lock; the existence check and creation run
				// outside it.
				p = mDirectoryPath;
			}

			if (!Directory.Exists(p))
				Directory.CreateDirectory(p);
		}

		public void PrintBasic(string action, string detail)
		{
			PrintBasic(action, detail, null);
		}

		public void PrintBasic(string action, string detail, bool? success)
		{
			PrintIP(null, null, action, detail, success);
		}

		public void PrintIP(IPAddress ip, string user, string action, string detail)
		{
			PrintIP(ip, user, action, detail, null);
		}

		public void PrintIP(IPAddress ip, string user, string action, string detail, bool? success)
		{
			lock (this)
			{
				try
				{
					StringBuilder sb = new StringBuilder();
					xPrintStart(sb);
					// Null values, here and for user or detail, leave their element out entirely.
					xPrintElement(sb, "IP", ip == null ? null : ip.ToString());
					xPrintElement(sb, "User", user);
					xPrintAction(sb, action, success);
					xPrintElement(sb, "Detail", detail);
					xPrintEnd(sb);
					xWrite(sb);
				}
				catch (Exception)
				{
				}
			}
		}

        private void xOpen(string fileName)
		{
            xClose();
			mCurrentFile = fileName;
			// OpenOrCreate followed by a seek to the end appends to an existing file, and
			// FileShare.Read lets other readers open it meanwhile.
			mFile = new FileStream(Path.Combine(mDirectoryPath, mCurrentFile), FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);

            mFile.Seek(0, SeekOrigin.End);
        }

		//A failing LogFile should not end the program
		private void xClose()
		{
			if (mFile == null)
				return;

			try
			{
				mFile.Flush();
				mFile.Close();
				// The catch path still disposes the stream, and finally always clears both fields
				// so the next write reopens the file.
				mFile.Dispose();
			}
			catch (Exception)
			{
				//continue, we are in extended fail mode
				mFile.Dispose();
			}
			finally
			{
				mFile = null;
				mCurrentFile = null;
			}
		}

		private void xWrite(StringBuilder build)
		{
			string expectedFileName = xGetFileName();

			// The file name is recomputed on every write, so the first write after local midnight
			// closes the old file and starts a new one.
			if (mFile != null && !mCurrentFile.Equals(expectedFileName))
			{
				xClose();
			}

			if (mFile == null)
			{
				xOpen(expectedFileName);
			}
			byte[] bLNE = Encoding.UTF8.GetBytes(build.ToString());
			mFile.Write(bLNE, 0, bLNE.Length);
			mFile.Flush();

			// Reading KeepOpen takes the lock again on the same thread, which Monitor locks allow.
			if (!KeepOpen)
				xClose();
		}

		private void xPrintStart(StringBuilder build)
		{
			build.Append(DateTime.Now.ToString("F"));
			build.Append(mTextTimeStampSep);
		}

		private void xPrintElement(StringBuilder build, string name, string element)
		{
			if (element == null)
				return;

			build.Append(mTextElementStart);
			build.Append(name);
			build.Append(mTextElementSep);
			// Line breaks are stripped and square brackets turned into braces, so a value cannot
			// split a line or end its own "[...]" early; "a]b" becomes "a}b".
			build.Append(element.Replace("\r", "").Replace("\n", "").Replace("[", "{").Replace("]", "}"));
			build.Append(mTextElementEnd);
		}

        private void xPrintAction(StringBuilder build, string action, bool? success)
        {
            if (success == null)
                xPrintElement(build, "Action", action);
            else
                xPrintElement(build, "Action", action + (success.Value ? Properties.Resources.LogEndSuccess : Properties.Resources.LogEndFail));
        }

		private void xPrintEnd(StringBuilder build)
		{
			build.Append(mTextLineEnd);
		}

        private string xGetFileName()
        {
            // For a log name "App" with the extension "txt", this gives "<yyyy-MM-dd> App.txt" in
            // local time.
            return DateTime.Now.ToString("yyyy-MM-dd") + " " + mLogName + "." + mExtension;
        }

        public void Dispose()
        {
            xClose();
        }
	}

}
