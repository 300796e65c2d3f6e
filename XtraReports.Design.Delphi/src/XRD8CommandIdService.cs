/*
 * Supplies the designer's view-code command ID, built anew on each read from the selection-menu
 * command group GUID and the fixed number 4098.
 */
using System;

namespace DevExpress.XtraReports.Design.Delphi {
    using System.ComponentModel.Design;
    using System.Windows.Forms.Design;

    public class XRD8CommandIdService : IXRCommandIdService {
        public CommandID ViewCodeCommandId {
            get { return new CommandID(MenuCommands.SelectionMenu.Guid, 4098); }
        }
    }
}
