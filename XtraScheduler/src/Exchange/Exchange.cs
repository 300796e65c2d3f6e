/*
 * Provides the abstract bases for moving appointments between a SchedulerStorage and an outside
 * source, plus a helper that builds one of them by reflection. Importers and exporters work on a
 * stream. They raise an event for each appointment that handlers can cancel, and both can ask
 * handlers for an appointment's foreign id. Synchronizers take no stream and keep the other side's
 * id in the custom field named by ForeignIdFieldName. ExchangeHelper loads an assembly by name,
 * looks up the type and calls its one-argument constructor with the storage.
 */
using System;
using System.IO;
using System.Reflection;

namespace DevExpress.XtraScheduler.Exchange {
	/// <summary>
	/// The base of the classes that move appointments between a storage and something else.
	/// </summary>
	public abstract class AppointmentExchanger {
		SchedulerStorage storage;
		/// <summary>
		/// Backing delegate for GetAppointmentForeignId. It is null until a handler is added, and
		/// the explicit add and remove accessors combine into it.
		/// </summary>
		ExchangeAppointmentEventHandler onGetAppointmentForeignId;
		protected AppointmentExchanger(SchedulerStorage storage) {
			this.storage = storage;
		}
		public SchedulerStorage Storage { get { return storage; } }
		public event ExchangeAppointmentEventHandler GetAppointmentForeignId { add { onGetAppointmentForeignId += value; } remove { onGetAppointmentForeignId -= value; } }
		/// <summary>
		/// A handler is expected to put the id in e.Id. With no handler nothing runs, and e.Id
		/// keeps whatever the caller set, which is null for fresh args.
		/// </summary>
		protected virtual void RaiseGetAppointmentForeignId(ExchangeAppointmentEventArgs e) {
			if (onGetAppointmentForeignId != null)
				onGetAppointmentForeignId(this, e);
		}
	}
	public abstract class AppointmentImporter : AppointmentExchanger {
		ImportAppointmentEventHandler onImportAppointment;
		protected AppointmentImporter(SchedulerStorage storage) : base(storage) {
		}
		public event ImportAppointmentEventHandler ImportAppointment { add { onImportAppointment += value; } remove { onImportAppointment -= value; } }
		public abstract void Import(Stream stream);
		/// <summary>
		/// This only raises the event. The caller has to read e.Cancel afterwards to skip the
		/// appointment.
		/// </summary>
		protected virtual void RaiseOnImportAppointment(ImportAppointmentEventArgs e) {
			if (onImportAppointment != null)
				onImportAppointment(this, e);
		}
	}
	public abstract class AppointmentExporter : AppointmentExchanger {
		ExportAppointmentEventHandler onExportAppointment;
		protected AppointmentExporter(SchedulerStorage storage) : base(storage) {
		}
		public event ExportAppointmentEventHandler ExportAppointment { add { onExportAppointment += value; } remove { onExportAppointment -= value; } }
		public abstract void Export(Stream stream);
		/// <summary>
		/// As with import, a handler can set e.Cancel, and the caller must check it after this
		/// returns.
		/// </summary>
		protected virtual void RaiseOnExportAppointment(ExportAppointmentEventArgs e) {
			if (onExportAppointment != null)
				onExportAppointment(this, e);
		}
	}
	/// <summary>
	/// Keeps a storage and something else in step; each appointment keeps the other side's id in
	/// the data field named ForeignIdFieldName.
	/// </summary>
	public abstract class AppointmentSynchronizer {
		SchedulerStorage storage;
		/// <summary>
		/// Starts empty, so a synchronizer has no field name until one is assigned.
		/// </summary>
		string foreignIdFieldName = string.Empty;
		protected AppointmentSynchronizer(SchedulerStorage storage) {
			this.storage = storage;
		}
		public SchedulerStorage Storage { get { return storage; } }
		public string ForeignIdFieldName { get { return foreignIdFieldName; } set { foreignIdFieldName = value; } }
		public abstract void Synchronize();
	}
	public abstract class AppointmentImportSynchronizer : AppointmentSynchronizer {
		protected AppointmentImportSynchronizer(SchedulerStorage storage) : base(storage) {
		}
	}
	public abstract class AppointmentExportSynchronizer : AppointmentSynchronizer {
		protected AppointmentExportSynchronizer(SchedulerStorage storage) : base(storage) {
		}
	}
	/// <summary>
	/// Makes an exchange object of a type found by name in an assembly loaded by name, passing
	/// the storage to its constructor; null when the assembly or the type is missing.
	/// </summary>
	public static class ExchangeHelper {
		public static AppointmentImporter CreateImporter(SchedulerStorage storage, string assemblyName, string typeName) {
			// Because of the as cast, a type that exists but is not an importer also gives null,
			// and the object already built is dropped.
			return Create(storage, assemblyName, typeName) as AppointmentImporter;
		}
		public static AppointmentExporter CreateExporter(SchedulerStorage storage, string assemblyName, string typeName) {
			return Create(storage, assemblyName, typeName) as AppointmentExporter;
		}
		public static AppointmentImportSynchronizer CreateImportSynchronizer(SchedulerStorage storage, string assemblyName, string typeName) {
			return Create(storage, assemblyName, typeName) as AppointmentImportSynchronizer;
		}
		public static AppointmentExportSynchronizer CreateExportSynchronizer(SchedulerStorage storage, string assemblyName, string typeName) {
			return Create(storage, assemblyName, typeName) as AppointmentExportSynchronizer;
		}
		/// <summary>
		/// Only the three load failures below become null. A null or empty assembly name, a type
		/// with no matching public constructor, or a constructor that throws still raises an
		/// exception.
		/// </summary>
		static object Create(SchedulerStorage storage, string assemblyName, string typeName) {
			Assembly assembly;
			try {
				assembly = Assembly.Load(assemblyName);
			} catch (FileNotFoundException) {
				return null;
			} catch (FileLoadException) {
				return null;
			} catch (BadImageFormatException) {
				return null;
			}
			// GetType returns null for an unknown name, so a wrong type name gives null rather
			// than an exception.
			Type type = assembly.GetType(typeName);
			return type != null ? Activator.CreateInstance(type, storage) : null;
		}
	}
}
