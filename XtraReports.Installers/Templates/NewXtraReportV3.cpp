#include "StdAfx.h"
#include "[!output SAFE_ITEM_NAME].h"

[!output SAFE_ITEM_NAME]::[!output SAFE_ITEM_NAME]()
{
}
