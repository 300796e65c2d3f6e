/*
 * Defines a typed ADO.NET DataSet holding one table, Invoices, with 26 fixed columns of order,
 * customer, product and shipping data, plus a strongly typed row class and row-change event
 * arguments. The outer dataset builds its schema in InitClass, or rebuilds it from a serialized or
 * XML schema and merges it in. After any rebuild, InitVars must run to refresh the cached table
 * and column fields. Row properties read and write cells through those cached columns and convert
 * a DBNull read into a StrongTypingException. The table's overridden change hooks raise typed
 * events after the base events have run.
 */
namespace XtraReportsDemos.NorthwindTraders {
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Diagnostics;
	using System.Runtime.Serialization;
	using System.Xml;
	using System.Xml.Schema;
	using System.Collections;
	using System.Data.SqlTypes;
	using System.IO;

	/// <summary>
	/// Typed dataset whose only table is reached through the Invoices property. The field
	/// tableInvoices must always match the table actually stored under the name "Invoices" in
	/// Tables, so every path that replaces or rebuilds tables ends with InitVars.
	/// </summary>
	[Serializable, DesignerCategory("code"), DebuggerStepThrough, ToolboxItem(true)]
	public class dsInvoice : DataSet {
		/// <summary>
		/// Cached reference to the Invoices table, set by InitClass or InitVars; null only while no
		/// table named "Invoices" is present.
		/// </summary>
		private dsInvoice.InvoicesDataTable tableInvoices;

		/// <summary>
		/// Builds a fresh schema with no rows. InitClass must run before the handler is attached,
		/// because adding the table inside InitClass would otherwise fire SchemaChanged on a
		/// half-built object.
		/// </summary>
		public dsInvoice() {
			this.InitClass();
			// One handler watches both collections, so removing a table or a relation
			// resynchronizes the cached table field.
			CollectionChangeEventHandler CollectionChangeEventHandler1 = new CollectionChangeEventHandler(this.SchemaChanged);
			base.Tables.CollectionChanged += CollectionChangeEventHandler1;
			base.Relations.CollectionChanged += CollectionChangeEventHandler1;
		}

		/// <summary>
		/// Deserialization constructor. When the stream carries an "XmlSchema" string, the schema
		/// is rebuilt from it; otherwise the default schema from InitClass is used. In both cases
		/// the row data is then read by GetSerializationData.
		/// </summary>
		protected dsInvoice(SerializationInfo info, StreamingContext context) {
			string 
				strSchema = (string) info.GetValue("XmlSchema", typeof(string));
			if (strSchema != null) {
				DataSet 
					ds = new DataSet();
				// The schema is parsed into a scratch DataSet first, and setting XmlResolver to
				// null keeps the reader from fetching any external resources named in the schema.
				ds.ReadXmlSchema(new XmlTextReader(new StringReader(strSchema)) { XmlResolver = null });
				if (ds.Tables["Invoices"] != null) {
					// The typed table's copy constructor takes only table-level settings, not
					// columns; its columns arrive through the Merge call further down.
					base.Tables.Add(new dsInvoice.InvoicesDataTable(ds.Tables["Invoices"]));
				}
				// Dataset-level settings are copied from the scratch dataset so the rebuilt object
				// reports the same name, namespace, culture and constraint mode as the serialized
				// one.
				this.DataSetName = ds.DataSetName;
				this.Prefix = ds.Prefix;
				this.Namespace = ds.Namespace;
				this.Locale = ds.Locale;
				this.CaseSensitive = ds.CaseSensitive;
				this.EnforceConstraints = ds.EnforceConstraints;
				// Merge with MissingSchemaAction.Add adds the scratch table's columns to the typed
				// table already registered under "Invoices", instead of creating a second table.
				this.Merge(ds, false, MissingSchemaAction.Add);
				// Must follow Merge: until then the typed table has no columns, and its cached
				// column fields would stay null, so every row property would fail.
				this.InitVars();
			} else {
				// No schema in the stream, so the default 26-column layout is built.
				this.InitClass();
			}
			// Reads the serialized rows into the tables that now exist, which is why the schema
			// has to be in place first.
			base.GetSerializationData(info, context);
			// Attached last for the same reason as in the public constructor: schema building
			// above must not trigger SchemaChanged.
			CollectionChangeEventHandler CollectionChangeEventHandler1 = new CollectionChangeEventHandler(this.SchemaChanged);
			base.Tables.CollectionChanged += CollectionChangeEventHandler1;
			base.Relations.CollectionChanged += CollectionChangeEventHandler1;
		}
		
		/// <summary>
		/// Typed access to the Invoices table. It returns null once the table has been removed,
		/// since SchemaChanged then reruns InitVars.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public InvoicesDataTable Invoices {
			get {
				return this.tableInvoices;
			}
		}
		
		/// <summary>
		/// The base clone copies the schema into a new dsInvoice. InitVars on the copy points its
		/// cached fields at the copy's own table and columns rather than leaving them at whatever
		/// the constructor set.
		/// </summary>
		public override DataSet Clone() {
			dsInvoice cln = (dsInvoice) base.Clone();
			cln.InitVars();
			return cln;
		}
		
		/// <summary>
		/// Returning false keeps the designer from writing the Tables collection into code, since
		/// InitClass already recreates it.
		/// </summary>
		protected override bool ShouldSerializeTables() {
			return false;
		}
		
		/// <summary>
		/// Same as ShouldSerializeTables, for relations; this dataset defines none.
		/// </summary>
		protected override bool ShouldSerializeRelations() {
			return false;
		}

		/// <summary>
		/// Loads schema and data from XML in one pass. Reset empties this dataset first, then the
		/// table is rebuilt from the scratch dataset in the same order as the deserialization
		/// constructor: typed table, settings, Merge, InitVars.
		/// </summary>
		protected override void ReadXmlSerializable(XmlReader reader) {
			// Without Reset, the existing "Invoices" table would clash with the one added just
			// below.
			this.Reset();
			DataSet 
				ds = new DataSet();
			// ReadXml reads both the schema and the rows into the scratch dataset, so the Merge
			// below brings in data as well as columns.
			ds.ReadXml(reader);
			if (ds.Tables["Invoices"] != null) {
				base.Tables.Add(new dsInvoice.InvoicesDataTable(ds.Tables["Invoices"]));
			}
			this.DataSetName = ds.DataSetName;
			this.Prefix = ds.Prefix;
			this.Namespace = ds.Namespace;
			this.Locale = ds.Locale;
			this.CaseSensitive = ds.CaseSensitive;
			this.EnforceConstraints = ds.EnforceConstraints;
			// Copies columns and rows from the scratch dataset into the typed table added above.
			this.Merge(ds, false, MissingSchemaAction.Add);
			// Refreshes the cached column fields, which were null after the copy constructor.
			this.InitVars();
		}
		
		/// <summary>
		/// Produces an XmlSchema object describing this dataset by writing the schema text to
		/// memory and parsing it back.
		/// </summary>
		protected override XmlSchema GetSchemaSerializable() {
			MemoryStream stream = new MemoryStream();
			base.WriteXmlSchema(new XmlTextWriter(stream, null));
			// Rewinds the stream after writing; otherwise the reader would start at the end and
			// find no schema to read.
			stream.Position = 0;
			return XmlSchema.Read(new XmlTextReader(stream), null);
		}

		/// <summary>
		/// Re-reads the table by name and, when it exists, lets the table re-read its columns by
		/// name. A table under "Invoices" that is not an InvoicesDataTable would make the cast
		/// throw.
		/// </summary>
		internal void InitVars() {
			this.tableInvoices = ((dsInvoice.InvoicesDataTable)(base.Tables["Invoices"]));
			if ((this.tableInvoices != null)) {
				this.tableInvoices.InitVars();
			}
		}

		/// <summary>
		/// Default schema: name, culture and constraint settings, then one new InvoicesDataTable
		/// added to Tables. Only the public constructor and the schema-less deserialization path
		/// call it.
		/// </summary>
		private void InitClass() {
			this.DataSetName = "dsInvoice";
			this.Prefix = "";
			this.Namespace = "http://www.tempuri.org/dsInvoice.xsd";
			// A fixed culture keeps string comparison and sorting the same on every machine
			// instead of following the current thread culture.
			this.Locale = new System.Globalization.CultureInfo("en-US");
			this.CaseSensitive = false;
			this.EnforceConstraints = true;
			this.tableInvoices = new dsInvoice.InvoicesDataTable();
			// Adding the table is the step that makes it reachable by name, which InitVars depends
			// on.
			base.Tables.Add(this.tableInvoices);
		}
		
		/// <summary>
		/// Keeps the Invoices property out of designer code serialization, in line with
		/// ShouldSerializeTables.
		/// </summary>
		private bool ShouldSerializeInvoices() {
			return false;
		}
		
		/// <summary>
		/// Reacts only to removals: after a table or relation is removed, InitVars re-reads the
		/// table by name, so a removed Invoices table leaves the cached field null.
		/// </summary>
		private void SchemaChanged(object sender, CollectionChangeEventArgs e) {
			if ((e.Action == CollectionChangeAction.Remove)) {
				this.InitVars();
			}
		}
		
		/// <summary>
		/// Signature of the four typed row events; the argument carries the row already cast to
		/// InvoicesRow.
		/// </summary>
		public delegate void InvoicesRowChangeEventHandler(object sender, InvoicesRowChangeEvent e);
		
		/// <summary>
		/// Typed table for invoice lines. Each column is cached in a field so row properties avoid
		/// a lookup by name, and every path that creates or rebuilds the columns must leave those
		/// fields pointing at the table's current columns.
		/// </summary>
		[DebuggerStepThrough]
		public class InvoicesDataTable : DataTable, IEnumerable {
			private DataColumn columnAddress;
			private DataColumn columnCity;
			private DataColumn columnCountry;
			private DataColumn columnCustomerID;
			private DataColumn columnCustomersCompanyName;
			private DataColumn columnDiscount;
			private DataColumn columnExtendedPrice;
			private DataColumn columnFreight;
			private DataColumn columnOrderDate;
			private DataColumn columnOrderID;
			private DataColumn columnPostalCode;
			private DataColumn columnProductID;
			private DataColumn columnProductName;
			private DataColumn columnQuantity;
			private DataColumn columnRegion;
			private DataColumn columnRequiredDate;
			private DataColumn columnSalesperson;
			private DataColumn columnShipAddress;
			private DataColumn columnShipCity;
			private DataColumn columnShipCountry;
			private DataColumn columnShipName;
			private DataColumn columnShippedDate;
			private DataColumn columnShippersCompanyName;
			private DataColumn columnShipPostalCode;
			private DataColumn columnShipRegion;
			private DataColumn columnUnitPrice;
			
			/// <summary>
			/// Builds a table named "Invoices" with all 26 columns. CreateInstance uses it too, so
			/// clones start from the full layout.
			/// </summary>
			internal InvoicesDataTable() : 
					base("Invoices") {
				this.InitClass();
			}

			/// <summary>
			/// Copies table-level settings from an untyped table but no columns or rows; the caller
			/// is expected to Merge the columns in and then call InitVars. The source must belong
			/// to a DataSet, because its DataSet's settings are read here.
			/// </summary>
			internal InvoicesDataTable(DataTable table) : 
					base(table.TableName) {
				// Case sensitivity, culture and namespace are copied only when the source table
				// overrides its dataset's value, so otherwise the typed table keeps inheriting
				// them from its own dataset.
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					base.CaseSensitive = table.CaseSensitive;
				}
				// Cultures are compared by their names, so two CultureInfo objects for the same
				// culture count as equal.
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					base.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					base.Namespace = table.Namespace;
				}
				// Prefix, capacity and display expression are copied unconditionally.
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
				this.DisplayExpression = table.DisplayExpression;
			}
			
			/// <summary>
			/// Number of rows in the table, including rows marked deleted but not yet accepted.
			/// </summary>
			[Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			
			/// <summary>
			/// Column accessors from here on return the cached fields; they are internal so the row
			/// class can reach them without looking columns up by name.
			/// </summary>
			internal DataColumn AddressColumn {
				get {
					return this.columnAddress;
				}
			}
			
			internal DataColumn CityColumn {
				get {
					return this.columnCity;
				}
			}
			
			internal DataColumn CountryColumn {
				get {
					return this.columnCountry;
				}
			}
			
			internal DataColumn CustomerIDColumn {
				get {
					return this.columnCustomerID;
				}
			}
			
			internal DataColumn CustomersCompanyNameColumn {
				get {
					return this.columnCustomersCompanyName;
				}
			}
			
			internal DataColumn DiscountColumn {
				get {
					return this.columnDiscount;
				}
			}
			
			internal DataColumn ExtendedPriceColumn {
				get {
					return this.columnExtendedPrice;
				}
			}
			
			internal DataColumn FreightColumn {
				get {
					return this.columnFreight;
				}
			}
			
			internal DataColumn OrderDateColumn {
				get {
					return this.columnOrderDate;
				}
			}
			
			internal DataColumn OrderIDColumn {
				get {
					return this.columnOrderID;
				}
			}
			
			internal DataColumn PostalCodeColumn {
				get {
					return this.columnPostalCode;
				}
			}
			
			internal DataColumn ProductIDColumn {
				get {
					return this.columnProductID;
				}
			}
			
			internal DataColumn ProductNameColumn {
				get {
					return this.columnProductName;
				}
			}
			
			internal DataColumn QuantityColumn {
				get {
					return this.columnQuantity;
				}
			}
			
			internal DataColumn RegionColumn {
				get {
					return this.columnRegion;
				}
			}
			
			internal DataColumn RequiredDateColumn {
				get {
					return this.columnRequiredDate;
				}
			}
			
			internal DataColumn SalespersonColumn {
				get {
					return this.columnSalesperson;
				}
			}
			
			internal DataColumn ShipAddressColumn {
				get {
					return this.columnShipAddress;
				}
			}
			
			internal DataColumn ShipCityColumn {
				get {
					return this.columnShipCity;
				}
			}
			
			internal DataColumn ShipCountryColumn {
				get {
					return this.columnShipCountry;
				}
			}
			
			internal DataColumn ShipNameColumn {
				get {
					return this.columnShipName;
				}
			}
			
			internal DataColumn ShippedDateColumn {
				get {
					return this.columnShippedDate;
				}
			}
			
			internal DataColumn ShippersCompanyNameColumn {
				get {
					return this.columnShippersCompanyName;
				}
			}
			
			internal DataColumn ShipPostalCodeColumn {
				get {
					return this.columnShipPostalCode;
				}
			}
			
			internal DataColumn ShipRegionColumn {
				get {
					return this.columnShipRegion;
				}
			}
			
			internal DataColumn UnitPriceColumn {
				get {
					return this.columnUnitPrice;
				}
			}
			
			/// <summary>
			/// Positional row access cast to InvoicesRow; an index outside 0 to Count minus 1
			/// throws from the underlying row collection.
			/// </summary>
			public InvoicesRow this[int index] {
				get {
					return ((InvoicesRow)(Rows[index]));
				}
			}
			
			/// <summary>
			/// Raised by OnRowChanged after the untyped RowChanged event has been delivered.
			/// </summary>
			public event InvoicesRowChangeEventHandler InvoicesRowChanged;

			public event InvoicesRowChangeEventHandler InvoicesRowChanging;

			public event InvoicesRowChangeEventHandler InvoicesRowDeleted;

			public event InvoicesRowChangeEventHandler InvoicesRowDeleting;

			/// <summary>
			/// Adds a row made by NewInvoicesRow; a row that belongs to another table, or is
			/// already added, is rejected by the row collection.
			/// </summary>
			public void AddInvoicesRow(InvoicesRow row) {
				this.Rows.Add(row);
			}
			
			/// <summary>
			/// Creates, fills and adds a row in one call. There is no OrderID parameter, because
			/// that column numbers itself.
			/// </summary>
			public InvoicesRow AddInvoicesRow(string Address, string City, string Country, string CustomerID, string CustomersCompanyName, float Discount, decimal ExtendedPrice, decimal Freight, DateTime OrderDate, string PostalCode, int ProductID, string ProductName, short Quantity, string Region, DateTime RequiredDate, string Salesperson, string ShipAddress, string ShipCity, string ShipCountry, string ShipName, DateTime ShippedDate, string ShippersCompanyName, string ShipPostalCode, string ShipRegion, decimal UnitPrice) {
				InvoicesRow rowInvoicesRow = ((InvoicesRow)(this.NewRow()));
				// Values go by position and must follow the column order in InitClass. The tenth
				// entry, index 9, is OrderID; null there leaves the column's value untouched, so
				// the auto-incremented number stays. Moving a column in InitClass without changing
				// this list would put values in the wrong cells.
				rowInvoicesRow.ItemArray = new object[] {
						Address,
						City,
						Country,
						CustomerID,
						CustomersCompanyName,
						Discount,
						ExtendedPrice,
						Freight,
						OrderDate,
						null,
						PostalCode,
						ProductID,
						ProductName,
						Quantity,
						Region,
						RequiredDate,
						Salesperson,
						ShipAddress,
						ShipCity,
						ShipCountry,
						ShipName,
						ShippedDate,
						ShippersCompanyName,
						ShipPostalCode,
						ShipRegion,
						UnitPrice};
				// Adding the row raises the changing and changed events, and the typed events
				// after them.
				this.Rows.Add(rowInvoicesRow);
				return rowInvoicesRow;
			}
			
			/// <summary>
			/// Lets foreach run over the rows; the items come back typed as object and can be cast
			/// to InvoicesRow.
			/// </summary>
			public IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			
			/// <summary>
			/// Refreshes the copy's cached columns so they belong to the copy and not to this
			/// table.
			/// </summary>
			public override DataTable Clone() {
				InvoicesDataTable cln = ((InvoicesDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			
			/// <summary>
			/// Base cloning and copying create their new table here, so the copy is an
			/// InvoicesDataTable with its columns already in place.
			/// </summary>
			protected override DataTable CreateInstance() {
				return new InvoicesDataTable();
			}

			/// <summary>
			/// Re-reads every cached column by name after the columns were added from outside, as
			/// by Merge. A name that is missing leaves its field null, and the matching row
			/// property then fails.
			/// </summary>
			internal void InitVars() {
				this.columnAddress = base.Columns["Address"];
				this.columnCity = base.Columns["City"];
				this.columnCountry = base.Columns["Country"];
				this.columnCustomerID = base.Columns["CustomerID"];
				this.columnCustomersCompanyName = base.Columns["CustomersCompanyName"];
				this.columnDiscount = base.Columns["Discount"];
				this.columnExtendedPrice = base.Columns["ExtendedPrice"];
				this.columnFreight = base.Columns["Freight"];
				this.columnOrderDate = base.Columns["OrderDate"];
				this.columnOrderID = base.Columns["OrderID"];
				this.columnPostalCode = base.Columns["PostalCode"];
				this.columnProductID = base.Columns["ProductID"];
				this.columnProductName = base.Columns["ProductName"];
				this.columnQuantity = base.Columns["Quantity"];
				this.columnRegion = base.Columns["Region"];
				this.columnRequiredDate = base.Columns["RequiredDate"];
				this.columnSalesperson = base.Columns["Salesperson"];
				this.columnShipAddress = base.Columns["ShipAddress"];
				this.columnShipCity = base.Columns["ShipCity"];
				this.columnShipCountry = base.Columns["ShipCountry"];
				this.columnShipName = base.Columns["ShipName"];
				this.columnShippedDate = base.Columns["ShippedDate"];
				this.columnShippersCompanyName = base.Columns["ShippersCompanyName"];
				this.columnShipPostalCode = base.Columns["ShipPostalCode"];
				this.columnShipRegion = base.Columns["ShipRegion"];
				this.columnUnitPrice = base.Columns["UnitPrice"];
			}
			
			/// <summary>
			/// Creates the columns in a fixed order, the same order AddInvoicesRow relies on, all
			/// mapped as XML elements.
			/// </summary>
			private void InitClass() {
				this.columnAddress = new DataColumn("Address", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnAddress);
				this.columnCity = new DataColumn("City", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnCity);
				this.columnCountry = new DataColumn("Country", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnCountry);
				this.columnCustomerID = new DataColumn("CustomerID", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnCustomerID);
				this.columnCustomersCompanyName = new DataColumn("CustomersCompanyName", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnCustomersCompanyName);
				this.columnDiscount = new DataColumn("Discount", typeof(float), null, MappingType.Element);
				base.Columns.Add(this.columnDiscount);
				this.columnExtendedPrice = new DataColumn("ExtendedPrice", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(this.columnExtendedPrice);
				this.columnFreight = new DataColumn("Freight", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(this.columnFreight);
				this.columnOrderDate = new DataColumn("OrderDate", typeof(DateTime), null, MappingType.Element);
				base.Columns.Add(this.columnOrderDate);
				this.columnOrderID = new DataColumn("OrderID", typeof(int), null, MappingType.Element);
				base.Columns.Add(this.columnOrderID);
				this.columnPostalCode = new DataColumn("PostalCode", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnPostalCode);
				this.columnProductID = new DataColumn("ProductID", typeof(int), null, MappingType.Element);
				base.Columns.Add(this.columnProductID);
				this.columnProductName = new DataColumn("ProductName", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnProductName);
				this.columnQuantity = new DataColumn("Quantity", typeof(short), null, MappingType.Element);
				base.Columns.Add(this.columnQuantity);
				this.columnRegion = new DataColumn("Region", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnRegion);
				this.columnRequiredDate = new DataColumn("RequiredDate", typeof(DateTime), null, MappingType.Element);
				base.Columns.Add(this.columnRequiredDate);
				this.columnSalesperson = new DataColumn("Salesperson", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnSalesperson);
				this.columnShipAddress = new DataColumn("ShipAddress", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnShipAddress);
				this.columnShipCity = new DataColumn("ShipCity", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnShipCity);
				this.columnShipCountry = new DataColumn("ShipCountry", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnShipCountry);
				this.columnShipName = new DataColumn("ShipName", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnShipName);
				this.columnShippedDate = new DataColumn("ShippedDate", typeof(DateTime), null, MappingType.Element);
				base.Columns.Add(this.columnShippedDate);
				this.columnShippersCompanyName = new DataColumn("ShippersCompanyName", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnShippersCompanyName);
				this.columnShipPostalCode = new DataColumn("ShipPostalCode", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnShipPostalCode);
				this.columnShipRegion = new DataColumn("ShipRegion", typeof(string), null, MappingType.Element);
				base.Columns.Add(this.columnShipRegion);
				this.columnUnitPrice = new DataColumn("UnitPrice", typeof(decimal), null, MappingType.Element);
				base.Columns.Add(this.columnUnitPrice);
				// Marked read-only so the row's ExtendedPrice and Salesperson setters cannot
				// change these cells like the others.
				this.columnExtendedPrice.ReadOnly = true;
				// Gives each new row the next OrderID automatically, which is why AddInvoicesRow
				// passes null for this column.
				this.columnOrderID.AutoIncrement = true;
				this.columnSalesperson.ReadOnly = true;
			}
			
			/// <summary>
			/// Returns a detached typed row with the column defaults; it is not in the table until
			/// AddInvoicesRow or Rows.Add is called.
			/// </summary>
			public InvoicesRow NewInvoicesRow() {
				return ((InvoicesRow)(this.NewRow()));
			}
			
			/// <summary>
			/// The base table calls this for each new row, so every row in the table is an
			/// InvoicesRow and the casts in the indexer and the events always succeed.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new InvoicesRow(builder);
			}
			
			/// <summary>
			/// Tells the base table which row type this table holds.
			/// </summary>
			protected override Type GetRowType() {
				return typeof(InvoicesRow);
			}
			
			/// <summary>
			/// Each of these four hooks calls the base first, so handlers of the untyped events run
			/// before the typed event, which fires only when it has a subscriber.
			/// </summary>
			protected override void OnRowChanged(DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.InvoicesRowChanged != null)) {
					this.InvoicesRowChanged(this, new InvoicesRowChangeEvent(((InvoicesRow)(e.Row)), e.Action));
				}
			}
			
			protected override void OnRowChanging(DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.InvoicesRowChanging != null)) {
					this.InvoicesRowChanging(this, new InvoicesRowChangeEvent(((InvoicesRow)(e.Row)), e.Action));
				}
			}
			
			protected override void OnRowDeleted(DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.InvoicesRowDeleted != null)) {
					this.InvoicesRowDeleted(this, new InvoicesRowChangeEvent(((InvoicesRow)(e.Row)), e.Action));
				}
			}
			
			protected override void OnRowDeleting(DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.InvoicesRowDeleting != null)) {
					this.InvoicesRowDeleting(this, new InvoicesRowChangeEvent(((InvoicesRow)(e.Row)), e.Action));
				}
			}
			
			/// <summary>
			/// Removes the row from the collection at once rather than marking it deleted, so no
			/// deleted copy is kept for later update.
			/// </summary>
			public void RemoveInvoicesRow(InvoicesRow row) {
				this.Rows.Remove(row);
			}
		}
		
		/// <summary>
		/// Typed row whose properties read and write cells through the owning table's cached
		/// columns. A getter throws StrongTypingException when the cell holds DBNull, so callers
		/// test the Is...Null method before reading a nullable column.
		/// </summary>
		[DebuggerStepThrough]
		public class InvoicesRow : DataRow {
			/// <summary>
			/// Owning table, cached in the constructor so the properties can reach its column
			/// fields.
			/// </summary>
			private InvoicesDataTable tableInvoices;

			/// <summary>
			/// The builder ties the row to its table before the constructor body runs, so Table is
			/// already the InvoicesDataTable here.
			/// </summary>
			internal InvoicesRow(DataRowBuilder rb) : 
					base(rb) {
				this.tableInvoices = ((InvoicesDataTable)(this.Table));
			}
			
			/// <summary>
			/// Every getter follows this pattern: the cell is cast to the column's type, and the
			/// InvalidCastException thrown when the cell holds DBNull is wrapped as a
			/// StrongTypingException.
			/// </summary>
			public string Address {
				get {
					try {
						return ((string)(this[this.tableInvoices.AddressColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				// Setters store the value as given; assigning C# null is not the same as
				// SetAddressNull, which stores DBNull.
				set {
					this[this.tableInvoices.AddressColumn] = value;
				}
			}
			
			public string City {
				get {
					try {
						return ((string)(this[this.tableInvoices.CityColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.CityColumn] = value;
				}
			}
			
			public string Country {
				get {
					try {
						return ((string)(this[this.tableInvoices.CountryColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.CountryColumn] = value;
				}
			}
			
			public string CustomerID {
				get {
					try {
						return ((string)(this[this.tableInvoices.CustomerIDColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.CustomerIDColumn] = value;
				}
			}
			
			public string CustomersCompanyName {
				get {
					try {
						return ((string)(this[this.tableInvoices.CustomersCompanyNameColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.CustomersCompanyNameColumn] = value;
				}
			}
			
			/// <summary>
			/// Unboxing needs the exact stored type, which the column typed as float guarantees; a
			/// DBNull cell fails with InvalidCastException here too.
			/// </summary>
			public float Discount {
				get {
					try {
						return ((float)(this[this.tableInvoices.DiscountColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.DiscountColumn] = value;
				}
			}
			
			public decimal ExtendedPrice {
				get {
					try {
						return ((decimal)(this[this.tableInvoices.ExtendedPriceColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				// Writing here goes against the read-only flag set on this column in InitClass.
				set {
					this[this.tableInvoices.ExtendedPriceColumn] = value;
				}
			}
			
			public decimal Freight {
				get {
					try {
						return ((decimal)(this[this.tableInvoices.FreightColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.FreightColumn] = value;
				}
			}
			
			public System.DateTime OrderDate {
				get {
					try {
						return ((DateTime)(this[this.tableInvoices.OrderDateColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.OrderDateColumn] = value;
				}
			}
			
			/// <summary>
			/// Holds the auto-incremented number unless a value is set here or through
			/// SetOrderIDNull.
			/// </summary>
			public int OrderID {
				get {
					try {
						return ((int)(this[this.tableInvoices.OrderIDColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.OrderIDColumn] = value;
				}
			}
			
			public string PostalCode {
				get {
					try {
						return ((string)(this[this.tableInvoices.PostalCodeColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.PostalCodeColumn] = value;
				}
			}
			
			public int ProductID {
				get {
					try {
						return ((int)(this[this.tableInvoices.ProductIDColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.ProductIDColumn] = value;
				}
			}
			
			public string ProductName {
				get {
					try {
						return ((string)(this[this.tableInvoices.ProductNameColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.ProductNameColumn] = value;
				}
			}
			
			/// <summary>
			/// Read as short to match the column type set in InitClass.
			/// </summary>
			public short Quantity {
				get {
					try {
						return ((short)(this[this.tableInvoices.QuantityColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.QuantityColumn] = value;
				}
			}
			
			public string Region {
				get {
					try {
						return ((string)(this[this.tableInvoices.RegionColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.RegionColumn] = value;
				}
			}
			
			public System.DateTime RequiredDate {
				get {
					try {
						return ((DateTime)(this[this.tableInvoices.RequiredDateColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.RequiredDateColumn] = value;
				}
			}
			
			public string Salesperson {
				get {
					try {
						return ((string)(this[this.tableInvoices.SalespersonColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				// Writing here goes against the read-only flag set on this column in InitClass.
				set {
					this[this.tableInvoices.SalespersonColumn] = value;
				}
			}
			
			public string ShipAddress {
				get {
					try {
						return ((string)(this[this.tableInvoices.ShipAddressColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.ShipAddressColumn] = value;
				}
			}
			
			public string ShipCity {
				get {
					try {
						return ((string)(this[this.tableInvoices.ShipCityColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.ShipCityColumn] = value;
				}
			}
			
			public string ShipCountry {
				get {
					try {
						return ((string)(this[this.tableInvoices.ShipCountryColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.ShipCountryColumn] = value;
				}
			}
			
			public string ShipName {
				get {
					try {
						return ((string)(this[this.tableInvoices.ShipNameColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.ShipNameColumn] = value;
				}
			}
			
			public System.DateTime ShippedDate {
				get {
					try {
						return ((DateTime)(this[this.tableInvoices.ShippedDateColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.ShippedDateColumn] = value;
				}
			}
			
			public string ShippersCompanyName {
				get {
					try {
						return ((string)(this[this.tableInvoices.ShippersCompanyNameColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.ShippersCompanyNameColumn] = value;
				}
			}
			
			public string ShipPostalCode {
				get {
					try {
						return ((string)(this[this.tableInvoices.ShipPostalCodeColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.ShipPostalCodeColumn] = value;
				}
			}
			
			public string ShipRegion {
				get {
					try {
						return ((string)(this[this.tableInvoices.ShipRegionColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.ShipRegionColumn] = value;
				}
			}
			
			public decimal UnitPrice {
				get {
					try {
						return ((decimal)(this[this.tableInvoices.UnitPriceColumn]));
					}
					catch (InvalidCastException e) {
						throw new StrongTypingException("Cannot get value because it is DBNull.", e);
					}
				}
				set {
					this[this.tableInvoices.UnitPriceColumn] = value;
				}
			}
			
			/// <summary>
			/// Each Is...Null method checks the cell for DBNull and is the way to test a column
			/// before calling its getter.
			/// </summary>
			public bool IsAddressNull() {
				return this.IsNull(this.tableInvoices.AddressColumn);
			}
			
			/// <summary>
			/// Each Set...Null method stores DBNull, after which the matching getter throws until a
			/// real value is set.
			/// </summary>
			public void SetAddressNull() {
				this[this.tableInvoices.AddressColumn] = Convert.DBNull;
			}
			
			public bool IsCityNull() {
				return this.IsNull(this.tableInvoices.CityColumn);
			}
			
			public void SetCityNull() {
				this[this.tableInvoices.CityColumn] = Convert.DBNull;
			}
			
			public bool IsCountryNull() {
				return this.IsNull(this.tableInvoices.CountryColumn);
			}
			
			public void SetCountryNull() {
				this[this.tableInvoices.CountryColumn] = Convert.DBNull;
			}
			
			public bool IsCustomerIDNull() {
				return this.IsNull(this.tableInvoices.CustomerIDColumn);
			}
			
			public void SetCustomerIDNull() {
				this[this.tableInvoices.CustomerIDColumn] = Convert.DBNull;
			}
			
			public bool IsCustomersCompanyNameNull() {
				return this.IsNull(this.tableInvoices.CustomersCompanyNameColumn);
			}
			
			public void SetCustomersCompanyNameNull() {
				this[this.tableInvoices.CustomersCompanyNameColumn] = Convert.DBNull;
			}
			
			public bool IsDiscountNull() {
				return this.IsNull(this.tableInvoices.DiscountColumn);
			}
			
			public void SetDiscountNull() {
				this[this.tableInvoices.DiscountColumn] = Convert.DBNull;
			}
			
			public bool IsExtendedPriceNull() {
				return this.IsNull(this.tableInvoices.ExtendedPriceColumn);
			}
			
			public void SetExtendedPriceNull() {
				this[this.tableInvoices.ExtendedPriceColumn] = Convert.DBNull;
			}
			
			public bool IsFreightNull() {
				return this.IsNull(this.tableInvoices.FreightColumn);
			}
			
			public void SetFreightNull() {
				this[this.tableInvoices.FreightColumn] = Convert.DBNull;
			}
			
			public bool IsOrderDateNull() {
				return this.IsNull(this.tableInvoices.OrderDateColumn);
			}
			
			public void SetOrderDateNull() {
				this[this.tableInvoices.OrderDateColumn] = Convert.DBNull;
			}
			
			/// <summary>
			/// After SetOrderIDNull the cell holds DBNull, and reading OrderID then throws.
			/// </summary>
			public bool IsOrderIDNull() {
				return this.IsNull(this.tableInvoices.OrderIDColumn);
			}
			
			public void SetOrderIDNull() {
				this[this.tableInvoices.OrderIDColumn] = Convert.DBNull;
			}
			
			public bool IsPostalCodeNull() {
				return this.IsNull(this.tableInvoices.PostalCodeColumn);
			}
			
			public void SetPostalCodeNull() {
				this[this.tableInvoices.PostalCodeColumn] = Convert.DBNull;
			}
			
			public bool IsProductIDNull() {
				return this.IsNull(this.tableInvoices.ProductIDColumn);
			}
			
			public void SetProductIDNull() {
				this[this.tableInvoices.ProductIDColumn] = Convert.DBNull;
			}
			
			public bool IsProductNameNull() {
				return this.IsNull(this.tableInvoices.ProductNameColumn);
			}
			
			public void SetProductNameNull() {
				this[this.tableInvoices.ProductNameColumn] = Convert.DBNull;
			}
			
			public bool IsQuantityNull() {
				return this.IsNull(this.tableInvoices.QuantityColumn);
			}
			
			public void SetQuantityNull() {
				this[this.tableInvoices.QuantityColumn] = Convert.DBNull;
			}
			
			public bool IsRegionNull() {
				return this.IsNull(this.tableInvoices.RegionColumn);
			}
			
			public void SetRegionNull() {
				this[this.tableInvoices.RegionColumn] = Convert.DBNull;
			}
			
			public bool IsRequiredDateNull() {
				return this.IsNull(this.tableInvoices.RequiredDateColumn);
			}
			
			public void SetRequiredDateNull() {
				this[this.tableInvoices.RequiredDateColumn] = Convert.DBNull;
			}
			
			public bool IsSalespersonNull() {
				return this.IsNull(this.tableInvoices.SalespersonColumn);
			}
			
			public void SetSalespersonNull() {
				this[this.tableInvoices.SalespersonColumn] = Convert.DBNull;
			}
			
			public bool IsShipAddressNull() {
				return this.IsNull(this.tableInvoices.ShipAddressColumn);
			}
			
			public void SetShipAddressNull() {
				this[this.tableInvoices.ShipAddressColumn] = Convert.DBNull;
			}
			
			public bool IsShipCityNull() {
				return this.IsNull(this.tableInvoices.ShipCityColumn);
			}
			
			public void SetShipCityNull() {
				this[this.tableInvoices.ShipCityColumn] = Convert.DBNull;
			}
			
			public bool IsShipCountryNull() {
				return this.IsNull(this.tableInvoices.ShipCountryColumn);
			}
			
			public void SetShipCountryNull() {
				this[this.tableInvoices.ShipCountryColumn] = Convert.DBNull;
			}
			
			public bool IsShipNameNull() {
				return this.IsNull(this.tableInvoices.ShipNameColumn);
			}
			
			public void SetShipNameNull() {
				this[this.tableInvoices.ShipNameColumn] = Convert.DBNull;
			}
			
			public bool IsShippedDateNull() {
				return this.IsNull(this.tableInvoices.ShippedDateColumn);
			}
			
			public void SetShippedDateNull() {
				this[this.tableInvoices.ShippedDateColumn] = Convert.DBNull;
			}
			
			public bool IsShippersCompanyNameNull() {
				return this.IsNull(this.tableInvoices.ShippersCompanyNameColumn);
			}
			
			public void SetShippersCompanyNameNull() {
				this[this.tableInvoices.ShippersCompanyNameColumn] = Convert.DBNull;
			}
			
			public bool IsShipPostalCodeNull() {
				return this.IsNull(this.tableInvoices.ShipPostalCodeColumn);
			}
			
			public void SetShipPostalCodeNull() {
				this[this.tableInvoices.ShipPostalCodeColumn] = Convert.DBNull;
			}
			
			public bool IsShipRegionNull() {
				return this.IsNull(this.tableInvoices.ShipRegionColumn);
			}
			
			public void SetShipRegionNull() {
				this[this.tableInvoices.ShipRegionColumn] = Convert.DBNull;
			}
			
			public bool IsUnitPriceNull() {
				return this.IsNull(this.tableInvoices.UnitPriceColumn);
			}
			
			public void SetUnitPriceNull() {
				this[this.tableInvoices.UnitPriceColumn] = Convert.DBNull;
			}
		}
		
		/// <summary>
		/// Event data for the four typed row events: the affected row, already typed, and the
		/// action that was taken on it.
		/// </summary>
		[DebuggerStepThrough]
		public class InvoicesRowChangeEvent : EventArgs {
			private InvoicesRow eventRow;

			private DataRowAction eventAction;
			
			/// <summary>
			/// Stores the row and action as given; both are exposed read-only through Row and
			/// Action.
			/// </summary>
			public InvoicesRowChangeEvent(InvoicesRow row, DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}
			
			public InvoicesRow Row {
				get {
					return this.eventRow;
				}
			}
			
			public DataRowAction Action {
				get {
					return this.eventAction;
				}
			}
		}
	}
}
