// Stand-in for the component framework: the mask engines behind a text editor. Each keystroke
// goes through the engine for the mask's current settings, which turns it into the new text and
// caret or refuses it, and gives the edit value the text stands for.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using Fare;

namespace DevExpress.XtraEditors.Mask {
	public abstract class MaskManager {
		static readonly Dictionary<string, MaskManager> cache = new Dictionary<string, MaskManager>();

		// The engine for the settings, or null when there is no mask.
		public static MaskManager Create(MaskProperties mask) {
			if(mask == null || mask.MaskType == MaskType.None) return null;
			string key = mask.MaskType + "|" + mask.AutoComplete + "|" + mask.EditMask;
			MaskManager m;
			if(!cache.TryGetValue(key, out m)) {
				string em = mask.EditMask ?? "";
				switch(mask.MaskType) {
					case MaskType.Numeric: m = new NumericMaskManager(em); break;
					case MaskType.DateTime: m = new DateTimeMaskManager(em); break;
					case MaskType.Simple: m = new SimpleMaskManager(em); break;
					default: m = new RegExMaskManager(em, mask.MaskType == MaskType.Regular, mask.AutoComplete); break;
				}
				cache[key] = m;
			}
			return m;
		}

		// Text shown while the editor has the focus.
		public virtual string GetEditText(object value) { return value == null ? "" : value.ToString(); }
		// Text shown when the editor is not focused (no display format set).
		public virtual string GetDisplayText(object value) { return GetEditText(value); }
		// The edit value the text stands for.
		public virtual object GetValue(string text, object oldValue) { return text; }
		// Whether the text is a full value; a blank one counts as blank, not complete.
		public abstract bool IsComplete(string text);
		public virtual bool IsBlank(string text) { return text.Length == 0; }

		// Types a char over the selection; false when the mask refuses it.
		public virtual bool Insert(ref string text, ref int caret, int selLength, char c) {
			string rest = text.Remove(caret, selLength);
			foreach(char v in new char[] { c, char.ToUpper(c), char.ToLower(c) }) {
				string s = rest.Insert(caret, v.ToString());
				int pos = caret + 1;
				if(Accept(ref s, ref pos)) { text = s; caret = pos; return true; }
			}
			return false;
		}
		// Removes the selection, or the char before (back) or after the caret.
		public virtual bool Delete(ref string text, ref int caret, int selLength, bool back) {
			int start = selLength > 0 ? caret : back ? caret - 1 : caret;
			int count = selLength > 0 ? selLength : 1;
			if(start < 0 || start + count > text.Length) return false;
			string s = text.Remove(start, count);
			int pos = start;
			if(s.Length > 0 && !AcceptDeleted(s)) return false;
			text = s; caret = pos;
			return true;
		}
		protected virtual bool AcceptDeleted(string text) { int pos = text.Length; return Accept(ref text, ref pos); }
		// Checks (and may complete) a candidate text.
		protected virtual bool Accept(ref string text, ref int caret) { return true; }
	}

	// Regular expression masks, and Regular masks (their simpler syntax), checked as a prefix of
	// the expression's language through a deterministic automaton.
	public class RegExMaskManager : MaskManager {
		readonly State start;
		readonly bool optimistic, complete;

		public RegExMaskManager(string mask, bool regular, AutoCompleteType autoComplete) {
			this.optimistic = autoComplete == AutoCompleteType.Optimistic;
			this.complete = autoComplete != AutoCompleteType.None;
			this.start = new RegExp(Translate(mask, regular), RegExpSyntaxOptions.Intersection).ToAutomaton().Initial;
		}

		// Rewrites the mask into the automaton library's syntax: every literal is quoted, the
		// class escapes are spelt out; in Regular masks '(' and ')' are literals and '>' / '<'
		// make what follows upper / lower case.
		static string Translate(string mask, bool regular) {
			StringBuilder sb = new StringBuilder();
			int caseMode = 0;
			for(int i = 0; i < mask.Length; i++) {
				char c = mask[i];
				string atom;
				if(regular && (c == '>' || c == '<')) { caseMode = c == '>' ? 1 : -1; continue; }
				if(c == '\\' && i + 1 < mask.Length) {
					char n = mask[++i];
					string cls = ClassOf(n);
					atom = cls != null ? "[" + cls + "]" : Literal(n, caseMode);
					if(cls != null) atom = CaseOf(atom, caseMode);
				}
				else if(c == '[') {
					StringBuilder cs = new StringBuilder("[");
					int j = i + 1;
					if(j < mask.Length && mask[j] == '^') { cs.Append('^'); j++; }
					for(; j < mask.Length && (mask[j] != ']' || j == i + 1); j++) {
						char k = mask[j];
						if(k == '\\' && j + 1 < mask.Length) {
							k = mask[++j];
							cs.Append(ClassOf(k) ?? "\\" + k);
						}
						else if(k == '-' && cs.Length > 1 && j + 1 < mask.Length && mask[j + 1] != ']') cs.Append('-');
						else cs.Append('\\').Append(k);
					}
					i = j;
					atom = CaseOf(cs.Append(']').ToString(), caseMode);
				}
				else if(c == '{') {
					int j = mask.IndexOf('}', i);
					if(j < 0) j = mask.Length - 1;
					sb.Append(mask, i, j - i + 1);
					i = j;
					continue;
				}
				else if(c == '.') atom = CaseOf(".", caseMode);
				else if("|*+?".IndexOf(c) >= 0 || (!regular && (c == '(' || c == ')'))) {
					if(c == '(' && i + 2 < mask.Length && mask[i + 1] == '?' && mask[i + 2] == ':') i += 2;
					sb.Append(c);
					continue;
				}
				else atom = Literal(c, caseMode);
				sb.Append(atom);
			}
			return sb.ToString();
		}
		static string ClassOf(char c) {
			switch(c) {
				case 'd': return "0-9";
				case 'w': return "0-9a-zA-Z_";
				case 's': return " \\\t";
				case 'D': return "^0-9";
				case 'W': return "^0-9a-zA-Z_";
				case 'S': return "^ \\\t";
				default: return null;
			}
		}
		static string Literal(char c, int caseMode) {
			if(caseMode > 0) c = char.ToUpper(c);
			if(caseMode < 0) c = char.ToLower(c);
			return "\\" + c;
		}
		static string CaseOf(string atom, int caseMode) {
			if(caseMode == 0) return atom;
			return "(" + atom + "&" + (caseMode > 0 ? "[^a-z]" : "[^A-Z]") + ")";
		}

		State Walk(string text) {
			State s = start;
			for(int i = 0; i < text.Length && s != null; i++) s = s.Step(text[i]);
			return s;
		}
		// The literal chars that must follow a state, up to the first choice or accept state.
		static string Forced(ref State s) {
			StringBuilder sb = new StringBuilder();
			while(!s.Accept && s.Transitions.Count == 1 && s.Transitions[0].Min == s.Transitions[0].Max && sb.Length < 256) {
				sb.Append(s.Transitions[0].Min);
				s = s.Transitions[0].To;
			}
			return sb.ToString();
		}
		protected override bool Accept(ref string text, ref int caret) {
			State s = Walk(text);
			if(s == null) return false;
			if(optimistic && caret == text.Length) {
				text += Forced(ref s);
				caret = text.Length;
			}
			return true;
		}
		public override bool Insert(ref string text, ref int caret, int selLength, char c) {
			if(base.Insert(ref text, ref caret, selLength, c)) return true;
			// Unless auto-complete is off, a char that fits after the literals that must come next
			// is taken with them (Optimistic puts them in before it is typed).
			if(!complete || caret + selLength != text.Length) return false;
			string head = text.Substring(0, caret);
			State s = Walk(head);
			if(s == null) return false;
			string f = head + Forced(ref s);
			int pos = f.Length;
			if(pos == caret || !base.Insert(ref f, ref pos, 0, c)) return false;
			text = f; caret = pos;
			return true;
		}
		public override bool IsComplete(string text) {
			State s = Walk(text);
			return s != null && s.Accept;
		}
	}

	// Simple masks: fixed placeholders ('0', '9', 'L', ...) and literals, shown with '_' for
	// blanks; the value is the entered chars without literals.
	public class SimpleMaskManager : MaskManager {
		readonly string mask;
		public SimpleMaskManager(string mask) { this.mask = mask; }

		MaskedTextProvider Load(string text) {
			MaskedTextProvider p = new MaskedTextProvider(mask, CultureInfo.CurrentCulture, true, '_', '\0', false);
			for(int i = 0; i < text.Length && i < p.Length; i++)
				if(p.IsEditPosition(i) && text[i] != '_') p.Replace(text[i], i);
			return p;
		}
		public override string GetEditText(object value) {
			MaskedTextProvider p = Load("");
			if(value != null) p.Set(value.ToString());
			return p.ToDisplayString();
		}
		public override string GetDisplayText(object value) {
			if(value == null || value.ToString().Length == 0) return "";
			MaskedTextProvider p = Load("");
			p.Set(value.ToString());
			return p.ToString(false, true);
		}
		public override object GetValue(string text, object oldValue) { return Load(text).ToString(false, false); }
		public override bool IsComplete(string text) { return Load(text).MaskCompleted; }
		public override bool IsBlank(string text) { return Load(text).AssignedEditPositionCount == 0; }
		public override bool Insert(ref string text, ref int caret, int selLength, char c) {
			MaskedTextProvider p = Load(text);
			if(selLength > 0) p.RemoveAt(caret, Math.Min(p.Length - 1, caret + selLength - 1));
			// A caret past the blanks (a click beyond the text) types into the first blank.
			caret = Math.Min(caret, p.LastAssignedPosition + 1);
			int pos;
			MaskedTextResultHint hint;
			if(caret >= p.Length || !p.Replace(c, caret, out pos, out hint)) return false;
			text = p.ToDisplayString();
			int next = p.FindEditPositionFrom(pos + 1, true);
			caret = next < 0 ? p.Length : next;
			return true;
		}
		public override bool Delete(ref string text, ref int caret, int selLength, bool back) {
			MaskedTextProvider p = Load(text);
			int start = caret, end = caret + selLength - 1;
			if(selLength == 0) {
				start = end = p.FindEditPositionFrom(back ? caret - 1 : caret, !back);
				if(start < 0 || caret - (back ? 1 : 0) < 0) return false;
			}
			if(!p.RemoveAt(start, Math.Min(end, p.Length - 1))) return false;
			text = p.ToDisplayString();
			caret = start;
			return true;
		}
	}

	// Numeric masks: the .NET numeric format in the mask gives the text; typing takes a number
	// with at most the format's decimals, and the value keeps the old value's numeric type.
	public class NumericMaskManager : MaskManager {
		readonly string format;
		readonly int precision;
		readonly bool percent;
		readonly string extra;

		public NumericMaskManager(string mask) {
			format = mask;
			string zero, neg;
			try { zero = 0m.ToString(format); neg = (-1234.5m).ToString(format) + 1234.5m.ToString(format); }
			catch(FormatException) { zero = "0"; neg = (-1234L).ToString(format) + 1234L.ToString(format); }
			NumberFormatInfo nf = NumberFormatInfo.CurrentInfo;
			int d = zero.IndexOf(nf.NumberDecimalSeparator);
			if(d < 0) d = zero.IndexOf(nf.CurrencyDecimalSeparator);
			for(int i = d + 1; d >= 0 && i < zero.Length && char.IsDigit(zero[i]); i++) precision++;
			percent = format.Trim().ToLower() == "p" || format.IndexOf('%') >= 0;
			StringBuilder sb = new StringBuilder("-");
			foreach(char c in neg) if(!char.IsDigit(c)) sb.Append(c);
			extra = sb.ToString();
		}
		public override string GetEditText(object value) {
			IFormattable f = value as IFormattable;
			return f != null && IsNumber(value) ? f.ToString(format, null) : "";
		}
		public override string GetDisplayText(object value) { return value == null ? "" : value.ToString(); }
		static bool IsNumber(object value) {
			TypeCode t = Type.GetTypeCode(value.GetType());
			return t >= TypeCode.SByte && t <= TypeCode.Decimal;
		}
		// The number the text holds ("" for none, "-" alone), or null when the text isn't one.
		string Number(string text) {
			string sep = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
			StringBuilder sb = new StringBuilder();
			bool negative = false, point = false;
			int decimals = 0;
			for(int i = 0; i < text.Length; i++) {
				char c = text[i];
				if(char.IsDigit(c)) { sb.Append(c); if(point) decimals++; }
				else if(string.Compare(text, i, sep, 0, sep.Length) == 0 && precision > 0 && !point) { point = true; sb.Append('.'); }
				else if(c == '-' || c == '(' || c == '<') negative = true;
				else if(extra.IndexOf(c) < 0) return null;
			}
			if(decimals > precision) return null;
			return (negative ? "-" : "") + sb;
		}
		protected override bool Accept(ref string text, ref int caret) { return Number(text) != null; }
		public override object GetValue(string text, object oldValue) {
			string n = Number(text);
			if(n == null || n.Length == 0) return null;
			decimal v;
			if(!decimal.TryParse(n, NumberStyles.Number, CultureInfo.InvariantCulture, out v)) return oldValue;
			if(percent) v /= 100;
			Type t = oldValue != null && IsNumber(oldValue) ? oldValue.GetType() : typeof(decimal);
			try { return Convert.ChangeType(v, t); }
			catch(OverflowException) { return oldValue; }
		}
		public override bool IsComplete(string text) { return Number(text) != null; }
	}

	// DateTime masks: the .NET date format in the mask gives and parses the text; a keystroke
	// is taken when it is a char the format can show, and a text that does not parse keeps the
	// old value.
	public class DateTimeMaskManager : MaskManager {
		readonly string format;
		readonly string chars;

		public DateTimeMaskManager(string mask) {
			format = mask.Length > 0 ? mask : "G";
			StringBuilder sb = new StringBuilder("0123456789");
			for(int m = 1; m <= 12; m++) {
				string s = new DateTime(2001, m, m, m + 10, 0, 0).ToString(format);
				sb.Append(s.ToUpper()).Append(s.ToLower());
			}
			chars = sb.ToString();
		}
		public override string GetEditText(object value) { return value is DateTime ? ((DateTime)value).ToString(format) : ""; }
		public override string GetDisplayText(object value) { return value is DateTime ? value.ToString() : ""; }
		protected override bool Accept(ref string text, ref int caret) {
			foreach(char c in text) if(chars.IndexOf(c) < 0) return false;
			return true;
		}
		bool TryParse(string text, out DateTime d) {
			return DateTime.TryParseExact(text, format, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d);
		}
		public override object GetValue(string text, object oldValue) {
			DateTime d;
			return TryParse(text, out d) ? d : oldValue;
		}
		public override bool IsComplete(string text) { DateTime d; return TryParse(text, out d); }
	}
}
