#pragma once

using namespace DevExpress::XtraReports::UI;

public __gc class [!output SAFE_ITEM_NAME] : public XtraReport
{
public:
	[!output SAFE_ITEM_NAME]();
};
