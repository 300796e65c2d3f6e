namespace DevExpress.Data.Filtering {
	using System;
	using System.Globalization;

	/// <summary>
	/// A filter criterion; ToString gives the criteria text that filters store.
	/// </summary>
	public abstract class CriteriaOperator {
		/// <summary>
		/// Writes a constant: strings quoted with inner quotes doubled, dates as #...#, numbers in
		/// the invariant culture, null as null.
		/// </summary>
		protected static string ToCriteriaValue(object value) {
			if(value == null) return "null";
			if(value is string || value is char || value is Enum) return "'" + value.ToString().Replace("'", "''") + "'";
			if(value is bool) return (bool)value ? "True" : "False";
			if(value is DateTime) return "#" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
			IFormattable f = value as IFormattable;
			if(f != null) return f.ToString(null, CultureInfo.InvariantCulture);
			return "'" + value.ToString().Replace("'", "''") + "'";
		}
	}

	public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }

	/// <summary>
	/// A comparison of a property with a constant, e.g. [Qty] = 5 or [Name] Like 'ab%'.
	/// </summary>
	public class BinaryOperator : CriteriaOperator {
		static readonly string[] operatorText = { "=", "<>", ">", "<", "<=", ">=", "Like" };
		string propertyName;
		object value;
		BinaryOperatorType operatorType;
		public BinaryOperator(string propertyName, object value, BinaryOperatorType type) {
			this.propertyName = propertyName;
			this.value = value;
			this.operatorType = type;
		}
		public string PropertyName { get { return propertyName; } }
		public object Value { get { return value; } }
		public BinaryOperatorType OperatorType { get { return operatorType; } }
		public override string ToString() {
			return string.Format("[{0}] {1} {2}", propertyName, operatorText[(int)operatorType], ToCriteriaValue(value));
		}
	}
}
