// Item wizard script: renders each template listed in Templates.inf into the folder of the
// selected project items, named after the new item, and adds it to the project.
function OnFinish(selProj, selObj)
{
	try
	{
		var itemName = wizard.FindSymbol("ITEM_NAME");
		var safeName = itemName.indexOf(".") > 0 ? itemName.substr(0, itemName.indexOf(".")) : itemName;
		var ns = safeName;
		try { ns = selProj.Properties.Item("RootNamespace").Value; } catch(e) { }
		wizard.AddSymbol("SAFE_ITEM_NAME", safeName);
		wizard.AddSymbol("SAFE_NAMESPACE_NAME", ns);
		var folder = selObj.Parent.Properties.Item("FullPath").Value;
		var templates = wizard.FindSymbol("TEMPLATES_PATH");
		var fso = new ActiveXObject("Scripting.FileSystemObject");
		var inf = fso.OpenTextFile(fso.BuildPath(templates, "Templates.inf"));
		var first = null;
		while(!inf.AtEndOfStream)
		{
			var line = inf.ReadLine().replace(/^OpenFile \| /, "");
			if(line == "") continue;
			var target = fso.BuildPath(folder, safeName + line.substr(line.indexOf(".")));
			wizard.RenderTemplate(fso.BuildPath(templates, line), target, false, true);
			var item = selObj.AddFromFile(target);
			if(first == null) first = item;
		}
		inf.Close();
		if(first != null) first.Open().Visible = true;
	}
	catch(e)
	{
		wizard.ReportError(e.description);
		return e.number;
	}
}
