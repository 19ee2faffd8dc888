/*
 * Appends time-stamped lines to a per-day log file in the user folder, and can show the whole file
 * in a TextBox after each write. FileName settles the path on first use and keeps it for the life
 * of the instance. WriteToLog opens the file, appends one line, closes it and then refreshes the
 * TextBox. LogError and DeleteOldLogs write through WriteToLog, so each of their lines repeats
 * that open, append and close.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;

namespace AMP1_8_M
{
	public class LogFile
	{
		private TextBox _tb;
		private string _filename;

		/// <summary>
		/// When false, lines still reach the file, but the TextBox is not refreshed.
		/// </summary>
		public bool bLogUpdate = true;

		public LogFile()
		{
		}

		public LogFile(TextBox tb)
		{
			_tb = tb;
		}

		public LogFile(string filename, TextBox tb)
		{
			this._filename = filename;
			this._tb = tb;
		}

		public string FileName()
		{
			if (this._filename == null)
			{
				string pattern = Path.Combine(cProgrammingFiles.UserPath, "Ralvoria_AMP1-8-M_Update_Log _{0}_{1}.txt");
				// Tries counters 1 to 98 (0x63 is 99 and excluded) and stops at the first unused
				// name: with _1 and _2 present, it picks _3. If all 98 names exist, the name with
				// counter 98 is kept and appended to. The date is fixed at the first call.
				for (int i = 1; i < 0x63; i++)
				{
					_filename = string.Format(pattern, System.DateTime.Now.ToString("yyyyMMdd"), i);
					if (!File.Exists(_filename))
					{
						break;
					}
				}
			}
			return _filename;
		}

		public string GetCurrentLog()
		{
			string path = FileName();
			if (File.Exists(path))
			{
				StringBuilder builder = new StringBuilder();
				string[] lines = File.ReadAllLines(path);
				foreach (string fullLine in lines)
				{
					string line = fullLine;
					// Long lines, such as stack traces, are cut to 200 characters only in the
					// returned text; the file keeps them whole.
					if (line.Length > 200)
					{
						line = line.Substring(0, 200);
					}
					builder.AppendLine(line);
				}
				return builder.ToString();
			}
			return "";
		}

		public void WriteToLog(string text)
		{
			StreamWriter writer = null;
			string path = FileName();
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
			}
			bool opened = false;
			// Retries every 10 ms, for about a second at most, while the file is held elsewhere.
			// A file that does not open by then leaves the line out of the file.
			for (int tries = 0; !opened && tries < 100; tries++)
			{
				try
				{
					// The header goes in only when this call creates the file.
					if (!File.Exists(path))
					{
						writer = File.CreateText(path);
						lock(writer)
						{
							writer.Write(LogHeader());
						}
					}
					else
					{
						writer = File.AppendText(path);
					}
					opened = true;
				}
				catch
				{
					opened = false;
					// Joining the current thread with a timeout acts as a 10 ms sleep.
					System.Threading.Thread.CurrentThread.Join(10);
				}
			}
			if (writer != null)
			{
				try
				{
					// Whitespace-only text writes an untimestamped blank line, which callers use
					// as a separator.
					if (text.Trim().Length == 0)
					{
						writer.WriteLine("");
					}
					else
					{
						writer.WriteLine(System.DateTime.Now.ToString("HH:mm:ss") + '\t' + text);
					}
					writer.Close();
					writer = null;
				}
				catch
				{
				}
			}
			if (bLogUpdate && (_tb != null))
			{
				// The whole file is re-read on every write, so each refresh costs more as the log
				// grows.
				_tb.Text = GetCurrentLog();
			}
		}

		private string LogHeader()
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendLine("Log started on " + System.DateTime.Now.ToString("f") + ".");
			builder.AppendLine("Ralvoria AMP1-8-M Manager v05.30");
			builder.AppendLine("");
			return builder.ToString();
		}

		public void LogError(Exception e)
		{
			WriteToLog(" --- Error Details: ");
			WriteToLog(" --- " + e.GetType().Name);
			WriteToLog(" --- " + e.Message);
			WriteToLog(" --- " + e.StackTrace);
		}

		public void DeleteOldLogs()
		{
			string UserPath = Path.Combine(cProgrammingFiles.InstallRoot, @"Ralvoria\AMP1-8-M", "User");

			ArrayList files = null;
			DialogResult result;
			int MaxFiles = 0;
			bool fError = false;

			// Get the file count
			try
			{
				// On failure, files stays null, and fError stops the Count check below from
				// reading it.
				files = new ArrayList(Directory.GetFiles(UserPath, "*Update_Log*.txt"));
			}
			catch (Exception e)
			{
				WriteToLog(" - Error while counting log files. Details:");
				LogError(e);
				fError = true;
			}

			// Cleanup
			if (!fError && files.Count >= 100)
			{
				WriteToLog("");
				WriteToLog("Number of log files: " + files.Count);
				// Keeps the 50 newest logs: with 120 files, 70 are offered for deletion. Under 100
				// files, MaxFiles stays 0 and nothing is deleted.
				MaxFiles = files.Count - 50;
				result = MessageBox.Show("There are " + files.Count + " log files stored on this computer.  Would you like to delete the oldest " + MaxFiles + "?", "Delete Old Logs", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (DialogResult.No == result)
				{
					result = MessageBox.Show("To prevent this dialog from appearing at the next startup, delete or move the log files from: " + UserPath.ToString() + ".", "Delete Old Logs", MessageBoxButtons.OK, MessageBoxIcon.Information);
					MaxFiles = 0;
				}
			}
			if (MaxFiles != 0)
			{
				// Oldest files go first
				WriteToLog(" Deleting " + MaxFiles + " log files.");
				// The names embed a yyyyMMdd date, so a string sort puts earlier days first.
				files.Sort();

				// The first failed delete ends the loop, and the finishing message is skipped.
				for (int i = 0; (!fError && MaxFiles > i); i++)
				{
					try
					{
						File.Delete((string)files[i]);
					}
					catch (Exception e)
					{
						WriteToLog(" - Error while deleting log files. Details:");
						LogError(e);
						fError = true;
					}
				}
				if (!fError)
					WriteToLog(" -- Finished cleaning up log files.");
			}
		}
	}
}
