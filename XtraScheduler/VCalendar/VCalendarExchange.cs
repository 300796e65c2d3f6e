/*
 * Moves appointments between a scheduler storage and vCalendar 1.0 text. The exporter writes a
 * VEVENT for each appointment that no export handler cancels; the importer has
 * VCalendarFormat.ReadEvents unfold the stream into one property dictionary per VEVENT and builds
 * appointments from them in one storage update batch. VCalendarFormat holds the date, text and
 * rule forms that both directions share.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using DevExpress.XtraScheduler.Exchange;
using DevExpress.XtraScheduler.Native;

namespace DevExpress.XtraScheduler.VCalendar {
	/// <summary>
	/// Writes the storage's appointments as one VCALENDAR (version 1.0) with a VEVENT for each
	/// base appointment: its times (a date alone for an all-day one), text, an AALARM for a
	/// reminder, an RRULE for a pattern with its range and an EXDATE for each deleted or changed
	/// occurrence; a changed occurrence follows as an event of its own.
	/// </summary>
	public class VCalendarExporter : AppointmentExporter {
		public VCalendarExporter(SchedulerStorage storage) : base(storage) {
		}
		/// <summary>
		/// Output is UTF-8 without a byte order mark, with CRLF line ends; the writer is flushed
		/// but not closed, so the caller's stream stays open.
		/// </summary>
		public override void Export(Stream stream) {
			StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
			writer.NewLine = "\r\n";
			writer.WriteLine("BEGIN:VCALENDAR");
			writer.WriteLine("VERSION:1.0");
			foreach (Appointment apt in Storage.Appointments.Items) {
				ExportAppointmentEventArgs e = new ExportAppointmentEventArgs(apt);
				RaiseOnExportAppointment(e);
				if (e.Cancel)
					continue;
				WriteEvent(writer, apt);
				// Changed occurrences follow their pattern as separate VEVENTs; deleted ones
				// appear only in the pattern's EXDATE.
				foreach (Appointment exception in apt.GetExceptions())
					if (exception.Type == AppointmentType.ChangedOccurrence)
						WriteEvent(writer, exception);
			}
			writer.WriteLine("END:VCALENDAR");
			writer.Flush();
		}
		void WriteEvent(TextWriter writer, Appointment apt) {
			writer.WriteLine("BEGIN:VEVENT");
			writer.WriteLine("DTSTART:" + VCalendarFormat.FormatDate(apt.Start, apt.AllDay));
			writer.WriteLine("DTEND:" + VCalendarFormat.FormatDate(apt.End, apt.AllDay));
			WriteText(writer, "SUMMARY", apt.Subject);
			WriteText(writer, "LOCATION", apt.Location);
			WriteText(writer, "DESCRIPTION", apt.Description);
			if (apt.HasReminder)
				writer.WriteLine("AALARM:" + VCalendarFormat.FormatDate(apt.Reminder.AlertTime, false));
			if (apt.Type == AppointmentType.Pattern) {
				writer.WriteLine("RRULE:" + VCalendarFormat.FormatRule(apt.RecurrenceInfo));
				List<string> dates = new List<string>();
				// Every exception, deleted or changed, is listed by the start its occurrence would
				// have had, computed from its RecurrenceIndex, and all the dates go on one EXDATE
				// line joined with ';'.
				OccurrenceCalculator calculator = OccurrenceCalculator.CreateInstance(apt.RecurrenceInfo);
				foreach (Appointment exception in apt.GetExceptions())
					dates.Add(VCalendarFormat.FormatDate(calculator.CalcOccurrenceStartTime(exception.RecurrenceIndex), false));
				if (dates.Count > 0)
					writer.WriteLine("EXDATE:" + string.Join(";", dates.ToArray()));
			}
			writer.WriteLine("END:VEVENT");
		}
		static void WriteText(TextWriter writer, string name, string text) {
			if (!string.IsNullOrEmpty(text))
				writer.WriteLine(name + VCalendarFormat.EncodeText(text));
		}
	}

	/// <summary>
	/// Reads the VEVENTs of a vCalendar 1.0 stream into new appointments of the storage, in one
	/// batch; an ImportAppointment handler may cancel an appointment before it is added.
	/// </summary>
	public class VCalendarImporter : AppointmentImporter {
		public VCalendarImporter(SchedulerStorage storage) : base(storage) {
		}
		/// <summary>
		/// EndUpdate runs in finally, so the batch is closed even when an event fails to parse;
		/// events imported before the failure stay in the storage.
		/// </summary>
		public override void Import(Stream stream) {
			List<Dictionary<string, string>> events = VCalendarFormat.ReadEvents(new StreamReader(stream, Encoding.UTF8));
			Storage.BeginUpdate();
			try {
				foreach (Dictionary<string, string> properties in events)
					ImportEvent(properties);
			} finally {
				Storage.EndUpdate();
			}
		}
		void ImportEvent(Dictionary<string, string> properties) {
			string value;
			bool isPattern = properties.TryGetValue("RRULE", out value);
			Appointment apt = Storage.CreateAppointment(isPattern ? AppointmentType.Pattern : AppointmentType.Normal);
			bool allDay;
			// DTSTART is always present because ReadEvents drops events without it; its date-only
			// form alone decides AllDay, and the form of DTEND is ignored.
			DateTime start = VCalendarFormat.ParseDate(properties["DTSTART"], out allDay);
			apt.Start = start;
			bool dateOnly;
			apt.End = properties.TryGetValue("DTEND", out value) ? VCalendarFormat.ParseDate(value, out dateOnly) : start;
			apt.AllDay = allDay;
			apt.Subject = Get(properties, "SUMMARY");
			apt.Location = Get(properties, "LOCATION");
			apt.Description = Get(properties, "DESCRIPTION");
			if (properties.TryGetValue("AALARM", out value)) {
				apt.HasReminder = true;
				// Only the part before the first ';' is read as the alert time, so a 10:00 start
				// with a 09:45 alarm gives a 15-minute offset.
				apt.Reminder.TimeBeforeStart = start - VCalendarFormat.ParseDate(value.Split(';')[0], out dateOnly);
			}
			if (isPattern)
				VCalendarFormat.ParseRule(properties["RRULE"], apt.RecurrenceInfo);
			ImportAppointmentEventArgs e = new ImportAppointmentEventArgs(apt);
			RaiseOnImportAppointment(e);
			// A cancelled event, or one that Add reports with a negative index, is dropped before
			// any exceptions are made for it.
			if (e.Cancel || Storage.Appointments.Add(apt) < 0)
				return;
			// Exceptions need the pattern already in the storage. Each EXDATE date is looked up as
			// an occurrence index, dates matching none are skipped, and every match becomes a
			// deleted occurrence, so an exported changed occurrence returns as a deleted slot plus
			// a normal appointment.
			if (isPattern && properties.TryGetValue("EXDATE", out value)) {
				OccurrenceCalculator calculator = OccurrenceCalculator.CreateInstance(apt.RecurrenceInfo);
				foreach (string date in value.Split(';')) {
					int index = calculator.FindOccurrenceIndex(VCalendarFormat.ParseDate(date, out dateOnly), apt);
					if (index >= 0)
						Storage.Appointments.CreateException(apt, AppointmentType.DeletedOccurrence, index);
				}
			}
		}
		static string Get(Dictionary<string, string> properties, string name) {
			string value;
			return properties.TryGetValue(name, out value) ? value : string.Empty;
		}
	}

	static class VCalendarFormat {
		const string DateTimeFormat = "yyyyMMdd'T'HHmmss";
		const string DateFormat = "yyyyMMdd";
		static readonly string[] Days = { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };
		public static string FormatDate(DateTime date, bool dateOnly) {
			return date.ToString(dateOnly ? DateFormat : DateTimeFormat, CultureInfo.InvariantCulture);
		}
		public static DateTime ParseDate(string text, out bool dateOnly) {
			// A trailing 'Z' is stripped and the time is taken as written; the presence of 'T'
			// picks the pattern and is reported in dateOnly, and any other shape makes ParseExact
			// throw.
			text = text.Trim().TrimEnd('Z');
			dateOnly = text.IndexOf('T') < 0;
			return DateTime.ParseExact(text, dateOnly ? DateFormat : DateTimeFormat, CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Text with line breaks, '=' or characters beyond printable ASCII goes as quoted
		/// printable UTF-8.
		/// </summary>
		public static string EncodeText(string text) {
			bool plain = true;
			foreach (char c in text)
				plain &= c >= ' ' && c <= '~' && c != '=';
			if (plain)
				return ":" + text;
			StringBuilder result = new StringBuilder(";ENCODING=QUOTED-PRINTABLE;CHARSET=UTF-8:");
			foreach (byte b in Encoding.UTF8.GetBytes(text))
				result.Append(b > ' ' && b <= '~' && b != '=' ? ((char)b).ToString() : "=" + b.ToString("X2"));
			return result.ToString();
		}
		static string DecodeText(string text) {
			List<byte> bytes = new List<byte>();
			for (int i = 0; i < text.Length; i++) {
				if (text[i] == '=' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2])) {
					bytes.Add(byte.Parse(text.Substring(i + 1, 2), NumberStyles.HexNumber));
					i += 2;
				} else
					bytes.Add((byte)text[i]);
			}
			return Encoding.UTF8.GetString(bytes.ToArray());
		}
		/// <summary>
		/// The properties of each VEVENT by name; folded and soft-broken lines are joined and
		/// quoted printable values decoded.
		/// </summary>
		public static List<Dictionary<string, string>> ReadEvents(TextReader reader) {
			List<string> lines = new List<string>();
			string line;
			while ((line = reader.ReadLine()) != null) {
				// A line starting with a space or tab continues the previous one, minus its first
				// character. If the previous line ends in '=' and mentions QUOTED-PRINTABLE in any
				// case, it is a soft break: the trailing '=' is removed and the next line is
				// appended.
				if (lines.Count > 0 && (line.StartsWith(" ") || line.StartsWith("\t")))
					lines[lines.Count - 1] += line.Substring(1);
				else if (lines.Count > 0 && lines[lines.Count - 1].EndsWith("=") && lines[lines.Count - 1].ToUpperInvariant().Contains("QUOTED-PRINTABLE"))
					lines[lines.Count - 1] = lines[lines.Count - 1].TrimEnd('=') + line;
				else
					lines.Add(line);
			}
			List<Dictionary<string, string>> events = new List<Dictionary<string, string>>();
			Dictionary<string, string> current = null;
			foreach (string text in lines) {
				int colon = text.IndexOf(':');
				if (colon < 0)
					continue;
				string[] parameters = text.Substring(0, colon).Split(';');
				string name = parameters[0].Trim().ToUpperInvariant();
				string value = text.Substring(colon + 1);
				if (name == "BEGIN" && value.Trim().ToUpperInvariant() == "VEVENT")
					current = new Dictionary<string, string>();
				else if (name == "END" && current != null) {
					if (current.ContainsKey("DTSTART"))
						events.Add(current);
					current = null;
				} else if (current != null) {
					if (Array.IndexOf(parameters, "ENCODING=QUOTED-PRINTABLE") > 0)
						value = DecodeText(value);
					// A repeated property is joined with ';', so two EXDATE lines "A" and "B" give
					// "A;B"; that is why the importer splits EXDATE and AALARM on ';'.
					current[name] = current.ContainsKey(name) ? current[name] + ";" + value : value;
				}
			}
			return events;
		}
		/// <summary>
		/// A vCalendar 1.0 rule: D (daily), W (weekly with days), MD (monthly on a day), MP
		/// (monthly on the n-th day, also yearly as every 12 months), YM (yearly in a month), with
		/// #count (#0 for no end) or an end date.
		/// </summary>
		public static string FormatRule(RecurrenceInfo info) {
			StringBuilder rule = new StringBuilder();
			int period = Math.Max(1, info.Periodicity);
			switch (info.Type) {
				case RecurrenceType.Daily:
					// Daily on every day is "D<period>"; daily on chosen days becomes "W1" plus
					// those days, without the period.
					if (info.WeekDays == WeekDays.EveryDay)
						rule.Append("D" + period);
					else
						rule.Append("W1" + FormatDays(info.WeekDays));
					break;
				case RecurrenceType.Weekly:
					rule.Append("W" + period + FormatDays(info.WeekDays));
					break;
				case RecurrenceType.Monthly:
				case RecurrenceType.Yearly:
					// Yearly with a week of month is written as monthly in months, so every 2
					// years in the last week on flag 1 << 5 gives "MP24 1- FR"; other weeks write
					// the enum's integer value followed by '+'.
					int months = info.Type == RecurrenceType.Yearly ? 12 * period : period;
					if (info.WeekOfMonth != WeekOfMonth.None)
						rule.Append("MP" + months + " " + (info.WeekOfMonth == WeekOfMonth.Last ? "1-" : (int)info.WeekOfMonth + "+") + FormatDays(info.WeekDays));
					else if (info.Type == RecurrenceType.Yearly)
						rule.Append("YM" + period + " " + info.Month);
					else
						rule.Append("MD" + period + " " + info.DayNumber);
					break;
			}
			// The range comes last: an end date in date-time form, else "#count", or "#0" for no
			// end. Weekly every 2 weeks with flags 1 << 1 and 1 << 3, 5 times, gives "W2 MO WE
			// #5".
			if (info.Range == RecurrenceRange.EndByDate)
				rule.Append(" " + FormatDate(info.End, false));
			else
				rule.Append(" #" + (info.Range == RecurrenceRange.OccurrenceCount ? info.OccurrenceCount : 0));
			return rule.ToString();
		}
		static string FormatDays(WeekDays days) {
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < 7; i++)
				if ((days & (WeekDays)(1 << i)) != 0)
					result.Append(" " + Days[i]);
			return result.ToString();
		}
		public static void ParseRule(string text, RecurrenceInfo info) {
			string[] tokens = text.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string head = tokens[0].ToUpperInvariant();
			// A head starting with M or Y has a two-letter kind (MD, MP, YM), and any other has
			// one letter (D, W); the digits after it are the period, so "MP24" gives MP and 24.
			int letters = head.StartsWith("M") || head.StartsWith("Y") ? 2 : 1;
			string kind = head.Substring(0, letters);
			int period = int.Parse(head.Substring(letters), CultureInfo.InvariantCulture);
			WeekDays days = 0;
			info.Range = RecurrenceRange.NoEndDate;
			info.DayNumber = info.Start.Day;
			info.Month = info.Start.Month;
			for (int i = 1; i < tokens.Length; i++) {
				string token = tokens[i].ToUpperInvariant();
				int day = Array.IndexOf(Days, token);
				bool dummy;
				// Tokens are tried in order: a day name, "#count" (0 or less means no end and
				// leaves OccurrenceCount alone), a value with 'T' after its first character as the
				// end date, "n+" or "n-" for MP, then a number as the YM month or MD day.
				if (day >= 0)
					days |= (WeekDays)(1 << day);
				else if (token.StartsWith("#")) {
					int count = int.Parse(token.Substring(1), CultureInfo.InvariantCulture);
					info.Range = count > 0 ? RecurrenceRange.OccurrenceCount : RecurrenceRange.NoEndDate;
					if (count > 0)
						info.OccurrenceCount = count;
				} else if (token.IndexOf('T') > 0) {
					info.Range = RecurrenceRange.EndByDate;
					info.End = ParseDate(token, out dummy);
				} else if (kind == "MP" && (token.EndsWith("+") || token.EndsWith("-")))
					info.WeekOfMonth = token.EndsWith("-") ? WeekOfMonth.Last : (WeekOfMonth)Math.Min(4, int.Parse(token.TrimEnd('+'), CultureInfo.InvariantCulture));
				else if (kind == "YM")
					info.Month = int.Parse(token, CultureInfo.InvariantCulture);
				else if (kind == "MD")
					info.DayNumber = int.Parse(token, CultureInfo.InvariantCulture);
			}
			info.Periodicity = period;
			// Without day tokens, W and MP fall back to the weekday of info.Start and the others
			// to every day.
			info.WeekDays = days != 0 ? days : kind == "W" || kind == "MP" ? (WeekDays)(1 << (int)info.Start.DayOfWeek) : WeekDays.EveryDay;
			if (kind == "D")
				info.Type = RecurrenceType.Daily;
			else if (kind == "W")
				info.Type = RecurrenceType.Weekly;
			else if (kind == "YM" || (kind == "MP" && period % 12 == 0)) {
				info.Type = RecurrenceType.Yearly;
				info.Periodicity = kind == "YM" ? period : period / 12;
			} else
				info.Type = RecurrenceType.Monthly;
		}
	}
}
