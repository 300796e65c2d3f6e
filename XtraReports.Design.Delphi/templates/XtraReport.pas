unit [!UserControlName];

interface

uses
  System.ComponentModel, DevExpress.XtraReports.UI;

type
  T[!UserControlName] = class(DevExpress.XtraReports.UI.XtraReport)
  strict private
    procedure InitializeComponent;
  public
    constructor Create;
  end;

implementation

constructor T[!UserControlName].Create;
begin
  inherited Create;
  InitializeComponent;
end;

procedure T[!UserControlName].InitializeComponent;
begin
end;

end.
