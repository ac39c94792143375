using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
namespace Dbasic
{
public partial class b4p {
		private string __main_getlocalrss(string var__main_weatherurl)  {
string _main_ar="";
 string _main_functionreturnvalue = "";
try {
	
	 
	if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\cache\"+var__main_currentlocationcode+".cache")).ToString(cul).ToLower(cul) == "true") { 
	 
	htStreams.Add("_main_c1", new CStreamReader(Path.Combine(b4pdir, b4pdir+@"\cache\"+var__main_currentlocationcode+".cache"),Encoding.ASCII));
		
	_main_ar = ((StreamReader)htStreams["_main_c1"]).ReadToEnd();
		
		
	if (htStreams.Contains("_main_c1")) {
			((IStream)htStreams["_main_c1"]).Close();
			htStreams.Remove("_main_c1");
			GC.Collect();
		}
	
	 
	if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\cache\default.cache")).ToString(cul).ToLower(cul) == "false") { 
	 
	htStreams.Add("_main_c1", new CStreamWriter(Path.Combine(b4pdir, b4pdir+@"\cache\default.cache"),false,Encoding.ASCII));
		
	((StreamWriter)htStreams["_main_c1"]).WriteLine(_main_ar);
		
		
	if (htStreams.Contains("_main_c1")) {
			((IStream)htStreams["_main_c1"]).Close();
			htStreams.Remove("_main_c1");
			GC.Collect();
		}
	
	}
	
	return _main_ar;
	}
	else if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\cache\default.cache")).ToString(cul).ToLower(cul) == "true") { 
	 
	htStreams.Add("_main_c1", new CStreamReader(Path.Combine(b4pdir, b4pdir+@"\cache\default.cache"),Encoding.ASCII));
		
	_main_ar = ((StreamReader)htStreams["_main_c1"]).ReadToEnd();
		
		
	if (htStreams.Contains("_main_c1")) {
			((IStream)htStreams["_main_c1"]).Close();
			htStreams.Remove("_main_c1");
			GC.Collect();
		}
	
	return _main_ar;
	}
	
	_main_ar = __main_getremoterss(var__main_weatherurl);
	
	return _main_ar;
}
catch (Exception e) {
	ShowError(e, "__main_getlocalrss");
}
 return _main_functionreturnvalue;
}	

private string __main_checkmeout()  {
string _main_temp="";
string _main_x="";
string _main_m="";
double _main_di=0;
double _main_cx=0;
double _main_qi=0;
double _main_ek=0;
double _main_x2=0;
double _main_qj=0;
 string _main_functionreturnvalue = "";
try {
	
	 
	if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\weather.ini")).ToString(cul).ToLower(cul) == "false") { 
	 
	htStreams.Add("_main_c1", new CStreamWriter(Path.Combine(b4pdir, b4pdir+@"\weather.ini"),false,Encoding.ASCII));
		
	((StreamWriter)htStreams["_main_c1"]).WriteLine("themeDir=default");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("mainWeatherCode=77095");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("mainWeatherUnits=f");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("Location0=77095");
		
	_main_x = "1";
	
	_main_di = var__main_locationsnb == "" ? 0d : double.Parse(var__main_locationsnb,cul);
	
	_main_cx = double.Parse(_main_x,cul);
	for (;_main_cx <= _main_di;) {
		((StreamWriter)htStreams["_main_c1"]).WriteLine("Location" + _main_x + "="+"");
		 _main_x = (_main_cx = _main_cx + 1).ToString(cul);
}
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("refreshInterval=0");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("httpTimeout=20");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("language=0");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("errorLog=0");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("S2U=0");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("LVM=0");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("DateFormat=mm/dd/yy");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("RefreshOnLoad=1");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("Check4Update=1");
		
		
	if (htStreams.Contains("_main_c1")) {
			((IStream)htStreams["_main_c1"]).Close();
			htStreams.Remove("_main_c1");
			GC.Collect();
		}
	
	((string[])var__main_ini)[4] = "10";
	
	((string[])var__main_ini)[3] = "0";
	
	((string[])var__main_ini)[0] = "default";
	
	((string[])var__main_ini)[6] = "0";
	
	((string[])var__main_ini)[7] = "0";
	
	((string[])var__main_ini)[8] = "0";
	
	((string[])var__main_ini)[9] = "mm/dd/yy";
	
	((string[])var__main_ini)[11] = "1";
	
	((string[])var__main_ini)[12] = "1";
	}
	
	 
	if ((Directory.Exists(Path.Combine(b4pdir, b4pdir+@"\themes")).ToString(cul).ToLower(cul) == "false") || ((Directory.Exists(Path.Combine(b4pdir, b4pdir+@"\gfx")).ToString(cul).ToLower(cul) == "false") || (Directory.Exists(Path.Combine(b4pdir, b4pdir+@"\lng")).ToString(cul).ToLower(cul) == "false"))) { 
	 
	_main_temp = "It appears that Pocket Forecast is either ";
	
	 
	_main_temp += "not installed or is corrupted."+"\r"+"\n"+"\r"+"\n";
	
	 
	_main_temp += "Select YES to download & install, or ";
	
	 
	_main_temp += "NO to create missing directories.";
	
	 
	_main_m = ((int)MessageBox.Show(_main_temp, "Missing Files", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString(cul);
	
	 
	if (LCompareEqual(_main_m, "6")) { 
	 
	__main_getupdate(var__main_programcaburl);
	}
	else {
		 
		if (Directory.Exists(Path.Combine(b4pdir, b4pdir+@"\themes")).ToString(cul).ToLower(cul) == "false") {
			Directory.CreateDirectory(Path.Combine(b4pdir, b4pdir+@"\themes"));
		}
		 
		if (Directory.Exists(Path.Combine(b4pdir, b4pdir+@"\themes\default")).ToString(cul).ToLower(cul) == "false") {
			Directory.CreateDirectory(Path.Combine(b4pdir, b4pdir+@"\themes\default"));
		}
		 
		if (Directory.Exists(Path.Combine(b4pdir, b4pdir+@"\themes\default\conditions")).ToString(cul).ToLower(cul) == "false") {
			Directory.CreateDirectory(Path.Combine(b4pdir, b4pdir+@"\themes\default\conditions"));
		}
		 
		if (Directory.Exists(Path.Combine(b4pdir, b4pdir+@"\cache")).ToString(cul).ToLower(cul) == "false") {
			Directory.CreateDirectory(Path.Combine(b4pdir, b4pdir+@"\cache"));
		}
		 
		if (Directory.Exists(Path.Combine(b4pdir, b4pdir+@"\gfx")).ToString(cul).ToLower(cul) == "false") {
			Directory.CreateDirectory(Path.Combine(b4pdir, b4pdir+@"\gfx"));
		}
		 
		if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\themes\default\theme.ini")).ToString(cul).ToLower(cul) == "false") { 
	 
	htStreams.Add("_main_c1", new CStreamWriter(Path.Combine(b4pdir, b4pdir+@"\themes\default\theme.ini"),false,Encoding.ASCII));
			
		((StreamWriter)htStreams["_main_c1"]).WriteLine("FormColor=220,220,220");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("FormFontColor=0,0,0");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("LabelColor=220,220,220");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("LabelFontColor=0,0,0");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("BarColor=0,0,0");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("BorderColor=0,0,0");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("ImageColor=245,245,220");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("ButtonColor=212,208,200");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("PanelColor=220,220,220");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("RadioButtonColor=220,220,220");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("CheckBoxColor=220,220,220");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("TextColor=255,255,255");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("buttonImageType=gif");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("backgroundImageType=jpg");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("pdaFont=Tahoma");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("pcFont=Arial");
			
			
		if (htStreams.Contains("_main_c1")) {
				((IStream)htStreams["_main_c1"]).Close();
				htStreams.Remove("_main_c1");
				GC.Collect();
			}
		
		}
		
		 
		if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\themes\default\conditions.txt")).ToString(cul).ToLower(cul) == "false") { 
	 
	htStreams.Add("_main_c1", new CStreamWriter(Path.Combine(b4pdir, b4pdir+@"\themes\default\conditions.txt"),false,Encoding.ASCII));
			
		_main_x = "0";
		
		_main_qi = 47d;
		
		_main_ek = double.Parse(_main_x,cul);
		for (;_main_ek <= _main_qi;) {
			((StreamWriter)htStreams["_main_c1"]).WriteLine(_main_x + "||" + _main_x + ".gif");
			 _main_x = (_main_ek = _main_ek + 1).ToString(cul);
}
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("3200|Not Available|3200.gif");
			
			
		if (htStreams.Contains("_main_c1")) {
				((IStream)htStreams["_main_c1"]).Close();
				htStreams.Remove("_main_c1");
				GC.Collect();
			}
		
		}
		
		 
		if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\themes\default\details.txt")).ToString(cul).ToLower(cul) == "false") { 
	 
	htStreams.Add("_main_c1", new CStreamWriter(Path.Combine(b4pdir, b4pdir+@"\themes\default\details.txt"),false,Encoding.ASCII));
			
		_main_x = "0";
		
		_main_x2 = 47d;
		
		_main_qj = double.Parse(_main_x,cul);
		for (;_main_qj <= _main_x2;) {
			((StreamWriter)htStreams["_main_c1"]).WriteLine(_main_x + "||" + _main_x + ".gif");
			 _main_x = (_main_qj = _main_qj + 1).ToString(cul);
}
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("3200|Not Available|3200.gif");
			
			
		if (htStreams.Contains("_main_c1")) {
				((IStream)htStreams["_main_c1"]).Close();
				htStreams.Remove("_main_c1");
				GC.Collect();
			}
		
		}
		
		 
		if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\themes\default\buttons.txt")).ToString(cul).ToLower(cul) == "false") { 
	 
	htStreams.Add("_main_c1", new CStreamWriter(Path.Combine(b4pdir, b4pdir+@"\themes\default\buttons.txt"),false,Encoding.ASCII));
			
		((StreamWriter)htStreams["_main_c1"]).WriteLine("quit=button_quit.jpg");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("save=button_save.jpg");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("select=button_select.jpg");
		 
		((StreamWriter)htStreams["_main_c1"]).WriteLine("back=button_back.jpg");
			
			
		if (htStreams.Contains("_main_c1")) {
				((IStream)htStreams["_main_c1"]).Close();
				htStreams.Remove("_main_c1");
				GC.Collect();
			}
		
		}
		}
	}
	
	_main_functionreturnvalue = "";
	return _main_functionreturnvalue;
}
catch (Exception e) {
	ShowError(e, "__main_checkmeout");
}
 return _main_functionreturnvalue;
}	

private string __main_mnusettings_click()  {
try {
 string _main_functionreturnvalue = "";
	
	 
	__main_mnudefaultsettings_click();
	
	_main_functionreturnvalue = "";
	return _main_functionreturnvalue;
}
catch (Exception e) {
	ShowError(e, "__main_mnusettings_click");
}
 return "";}	

private string __main_setcolor(string var__main_strcolor)  {
string _main_r="";
string _main_g="";
string _main_b="";
 string _main_functionreturnvalue = "";
try {
	
	 
	var__main_arrcolorvalues = var__main_strcolor.Split(",".ToCharArray());
	
	_main_r = ((string[])var__main_arrcolorvalues)[0];
	
	int _main_tmp0=(int)(_main_r == "" ? 0d : double.Parse(_main_r == "" ? "0" : _main_r,cul));
	
	_main_g = ((string[])var__main_arrcolorvalues)[1];
	
	int _main_tmp1=(int)(_main_g == "" ? 0d : double.Parse(_main_g == "" ? "0" : _main_g,cul));
	
	_main_b = ((string[])var__main_arrcolorvalues)[2];
	
	_main_functionreturnvalue = Color.FromArgb(_main_tmp0, _main_tmp1, (int)(_main_b == "" ? 0d : double.Parse(_main_b == "" ? "0" : _main_b,cul))).ToArgb().ToString(cul);
	return _main_functionreturnvalue;
}
catch (Exception e) {
	ShowError(e, "__main_setcolor");
}
 return _main_functionreturnvalue;
}	

private string __main_browsesubregional(string var__main_rss)  {
string _main_p="";
string _main_z="";
string _main_q="";
string _main_r="";
string _main_t="";
string _main_w="";
string _main_v="";
string _main_y="";
string _main_p0="";
string _main_e1="";
double _main_ve=0;
double _main_be=0;
 string _main_functionreturnvalue = "";
try {
	
	 
	htControls.Remove("__main_sl");
	
	__main_sl = new B4ppcCollections.SortedList();
	htControls.Add("__main_sl",__main_sl);
	 
	if (!CEnhancedObject.htShemotAzamim.Contains(__main_sl)) {
		CEnhancedObject.htShemotAzamim.Add(__main_sl,"__main_sl");
	}
	 
	if (!LCompareEqual(var__main_rss, "")) { 
	 
	__main_al3.Clear();
		
		
	__main_cbxcity.Items.Clear();
		
	_main_y = var__main_rss.IndexOf("yw-regionalloc",0).ToString(cul);
	
	_main_p = var__main_rss.IndexOf("</div>",(int)(_main_y == "" ? 0d : double.Parse(_main_y,cul))).ToString(cul);
	
	while (true) { 
	 
	_main_z = ((_main_z == "" ? 0d : double.Parse(_main_z,cul)) + 1L).ToString(cul);
	
	_main_y = var__main_rss.IndexOf("href=",(int)(_main_y == "" ? 0d : double.Parse(_main_y,cul))).ToString(cul);
	
	_main_w = var__main_rss.IndexOf("href=",(int)((_main_y == "" ? 0d : double.Parse(_main_y,cul)) + 7L)).ToString(cul);
	
	_main_q = ((_main_w == "" ? 0d : double.Parse(_main_w,cul)) - (_main_y == "" ? 0d : double.Parse(_main_y,cul))).ToString(cul);
	
	var__main_txt = Other.SubString(var__main_rss, (int)((_main_y == "" ? 0d : double.Parse(_main_y,cul)) + 7L), (int)(_main_q == "" ? 0d : double.Parse(_main_q,cul)));
	
	_main_t = (var__main_txt.IndexOf(">",1) - 1L).ToString(cul);
	
	_main_r = Other.SubString(var__main_txt, 0, (int)(_main_t == "" ? 0d : double.Parse(_main_t,cul)));
	
	__main_al3.Add(_main_r);
	 
	_main_p0 = (var__main_txt.IndexOf("<",(int)(_main_t == "" ? 0d : double.Parse(_main_t,cul))) - (_main_t == "" ? 0d : double.Parse(_main_t,cul)) - 2L).ToString(cul);
	
	_main_v = Other.SubString(var__main_txt, (int)((_main_t == "" ? 0d : double.Parse(_main_t,cul)) + 2L), (int)(_main_p0 == "" ? 0d : double.Parse(_main_p0,cul)));
	
	_main_t = _main_r.IndexOf("/",0).ToString(cul);
	
	_main_e1 = Other.SubString(var__main_txt, (int)((_main_t == "" ? 0d : double.Parse(_main_t,cul)) + 1L), 8);
	
	if (__main_sl.ContainsKey(_main_v).ToString(cul).ToLower(cul) == "false") {
		
		__main_sl.Add(_main_v, _main_e1);
	}
	
	_main_y = ((_main_w == "" ? 0d : double.Parse(_main_w,cul)) - 7L).ToString(cul);
	
	if ((_main_w == "" ? 0d : double.Parse(_main_w,cul)) > (_main_p == "" ? 0d : double.Parse(_main_p,cul))) { 
	 
	break; 
	}
	}
	
	 
	__main_cbxcity.Items.Clear();
	
	_main_y = "0";
	
	_main_ve = __main_sl.Count - 1d;
	
	_main_be = double.Parse(_main_y,cul);
	for (;_main_be <= _main_ve;) {
		
		__main_cbxcity.Items.Add(__main_sl.GetKeyAt((int)(_main_y == "" ? 0d : double.Parse(_main_y,cul))));
		 _main_y = (_main_be = _main_be + 1).ToString(cul);
}
	
	((ListControl)__main_cbxcity).SelectedIndex = 0;
	}
	
	_main_functionreturnvalue = "";
	return _main_functionreturnvalue;
}
catch (Exception e) {
	ShowError(e, "__main_browsesubregional");
}
 return _main_functionreturnvalue;
}	

private string __main_drawcomment(string var__main_tx)  {
string _main_tmp="";
 string _main_functionreturnvalue = "";
try {
	
	
	 
	if (LCompareEqual(var__main_flagorientation, "0")) { 
	 
	string _main_tmp0 = var__main_tx;
	 
	string _main_tmp1 = var__main_messagefont;
	 
	string _main_tmp2 = "10";
	
	string _main_tmp3 = ((var__main_top == "" ? 0d : double.Parse(var__main_top,cul)) + 192L).ToString(cul);
	
	string _main_tmp4 = ((string[])var__main_theme)[1];
	_main_tmp = _main_tmp4;
	string _main_tmp5 = (_main_tmp4 == null ? "" : _main_tmp);
	 
	string _main_tmp6 = "0";
	 
	__main_drawtext(_main_tmp0, _main_tmp1, _main_tmp2,_main_tmp3, _main_tmp5, _main_tmp6, var__main_cleft , "0");
	}
	else { 
	 
	string _main_tmp7 = var__main_tx;
	 
	string _main_tmp8 = var__main_messagefont;
	 
	string _main_tmp9 = "245";
	
	string _main_tmp10 = ((var__main_top == "" ? 0d : double.Parse(var__main_top,cul)) + 5L).ToString(cul);
	
	string _main_tmp11 = ((string[])var__main_theme)[1];
	_main_tmp = _main_tmp11;
	string _main_tmp12 = (_main_tmp11 == null ? "" : _main_tmp);
	 
	string _main_tmp13 = "0";
	 
	__main_drawtext(_main_tmp7, _main_tmp8, _main_tmp9,_main_tmp10, _main_tmp12, _main_tmp13, var__main_cleft , "0");
	}
	
	_main_functionreturnvalue = "";
	return _main_functionreturnvalue;
}
catch (Exception e) {
	ShowError(e, "__main_drawcomment");
}
 return _main_functionreturnvalue;
}	

private string __main_rbtnwindspeedkmh_click()  {
try {
 string _main_functionreturnvalue = "";
	
	 
	((string[])var__main_ini)[10] = "km/h";
	
	_main_functionreturnvalue = "";
	return _main_functionreturnvalue;
}
catch (Exception e) {
	ShowError(e, "__main_rbtnwindspeedkmh_click");
}
 return "";}	

private string __main_rbtgerman_click()  {
try {
 string _main_functionreturnvalue = "";
	
	 
	var__main_language_i = var__main_cgerman;
	
	__main_loadlanguagetext();
	
	__main_loadweathercondtexts();
	
	__main_updatelanguage();
	
	_main_functionreturnvalue = "";
	return _main_functionreturnvalue;
}
catch (Exception e) {
	ShowError(e, "__main_rbtgerman_click");
}
 return "";}	

private string __main_setportraitmode()  {
try {
 string _main_functionreturnvalue = "";
	
	 
	__main_btnquit.Top = (int)(200d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	
	__main_btnquit.Left = (int)(180d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)) + (var__main_wscale == "" ? 0d : double.Parse(var__main_wscale,cul)));
	
	__main_btnquit.Width = (int)(48d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	
	__main_btnquit.Height = (int)(48d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	 
	__main_pnlabout.Top = (int)(25d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	
	__main_pnlabout.Left = (int)(5d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	
	__main_lblabout.Top = (int)(200d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	
	__main_lblabout.Left = (int)(5d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	
	__main_lblabout.Width = (int)(175d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	
	__main_lblabout.Height = (int)(60d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	 
	__main_frm3btnclose.Top = (int)(200d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	
	__main_frm3btnclose.Left = (int)(180d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)) + (var__main_wscale == "" ? 0d : double.Parse(var__main_wscale,cul)));
	
	__main_frm3btnclose.Width = (int)(48d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	
	__main_frm3btnclose.Height = (int)(48d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	 
	__main_btnlocationsave.Top = (int)(200d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	
	__main_btnlocationsave.Left = (int)(180d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)) + (var__main_wscale == "" ? 0d : double.Parse(var__main_wscale,cul)));
	
	__main_btnlocationsave.Width = (int)(48d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	
	__main_btnlocationsave.Height = (int)(48d * (var__main_scale == "" ? 0d : double.Parse(var__main_scale,cul)));
	 
	__main_form1.Refresh();
	
	__main_form3.Refresh();
	 
	__main_pnlmessage.Top = 75;
	
	__main_pnlmessage.Left = 15;
	
	var__main_flagorientation = "0";
	
	_main_functionreturnvalue = "";
	return _main_functionreturnvalue;
}
catch (Exception e) {
	ShowError(e, "__main_setportraitmode");
}
 return "";}	

private string __main_getupdate(string var__main_prg)  {
string _main_functionreturnvalue = "";
try {
	
	 
	if (Directory.Exists(Path.Combine(b4pdir, b4pdir+@"\cabs")).ToString(cul).ToLower(cul) == "false") {
		Directory.CreateDirectory(Path.Combine(b4pdir, b4pdir+@"\cabs"));
	}
	 
	__main_downloadfile(b4pdir+@"\cabs\update.cab",var__main_prg);
	 
	if (cPPC=="true") { 
	 
	if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\cabs\update.cab")).ToString(cul).ToLower(cul) == "true") { 
	 
	__main_shellandwait(b4pdir+@"\cabs\update.cab", "");
	}
	else { 
	 
	MessageBox.Show("There was a problem downloading the update.", "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
	}
	}
	
	_main_functionreturnvalue = "";
	return _main_functionreturnvalue;
}
catch (Exception e) {
	ShowError(e, "__main_getupdate");
}
 return _main_functionreturnvalue;
}	

private string __main_mnulocations_click()  {
try {
 string _main_functionreturnvalue = "";
	
	 
	__main_mnulocations.Checked = bool.Parse(("true").ToLower(cul));
	 
	__main_mnudefaultsettings.Checked = bool.Parse(("false").ToLower(cul));
	 
	__main_mnulanguage.Checked = bool.Parse(("false").ToLower(cul));
	
	__main_editlocations();
	
	_main_functionreturnvalue = "";
	return _main_functionreturnvalue;
}
catch (Exception e) {
	ShowError(e, "__main_mnulocations_click");
}
 return "";}	

private string __main_pnlsearchlocations_show(string var__main_x)  {
string _main_btnalpha="";
 string _main_functionreturnvalue = "";
try {
	
	 
	__main_lbllocationdescription.Visible = bool.Parse(("false").ToLower(cul));
	 
	__main_frm3btnclose.Visible = bool.Parse(("false").ToLower(cul));
	 
	__main_btnlocationsave.Visible = bool.Parse(("true").ToLower(cul));
	 
	__main_pnlsearchlocations.Visible = bool.Parse(("true").ToLower(cul));
	
	__main_pnlsearchlocations.BringToFront();
	
	__main_btnlocationsave.BringToFront();
	
	Dbasic.EnhancedControls.CEnhancedLabel _main_tmp0 = __main_lblcode;
	
	string _main_tmp1 = ((string[])var__main_text)[58];
	_main_btnalpha = _main_tmp1;
	_main_tmp0.Text = (_main_tmp1 == null ? "" : _main_btnalpha);
	 
	__main_form3.Refresh();
	 
	__main_cbxcontinent.Visible = bool.Parse(("false").ToLower(cul));
	 
	__main_cbxcountry.Visible = bool.Parse(("false").ToLower(cul));
	 
	__main_cbxcity.Visible = bool.Parse(("false").ToLower(cul));
	
	__main_initalphabet();
	 
	__main_cbxalphabet.Visible = bool.Parse(("false").ToLower(cul));
	
	__main_cbxlocationindex.SelectedIndex = (int)(var__main_x == "" ? 0d : double.Parse(var__main_x,cul));
	
	_main_functionreturnvalue = "";
	return _main_functionreturnvalue;
}
catch (Exception e) {
	ShowError(e, "__main_pnlsearchlocations_show");
}
 return _main_functionreturnvalue;
}
}
}
