/*
 * Handles startup checks and UI helpers for a partial form class that keeps weather settings,
 * theme files and cached feed text under b4pdir. These methods read and write files through the
 * shared htStreams table under the single key "_main_c1". Each block adds a reader or writer, uses
 * it, then closes it and removes the key before the next block reuses it. The startup check writes
 * a default weather.ini and a default theme when files or folders are missing, or hands off to the
 * update download. Other members parse colour text, collect city links from page text into a
 * sorted list and combo box, and lay out controls for portrait mode. Every method catches its own
 * exceptions, reports them through ShowError with its name and returns an empty string.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
namespace Dbasic
{
public partial class b4p {
		/// <summary>
		/// Returns the feed text for the current location, trying sources in this order: the
		/// location's own cache file, then cache\default.cache, and only when neither exists a
		/// fetch through __main_getremoterss with the given URL. On any exception it reports
		/// through ShowError and returns an empty string.
		/// </summary>
		private string __main_getlocalrss(string var__main_weatherurl)  {
string _main_rss="";
 string _main_functionreturnvalue = "";
try {
	
	 
	// bool.ToString gives "True" or "False" whatever cul is, so after lowering this comparison is
	// a plain existence test; the same pattern recurs throughout the class.
	if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\cache\"+var__main_currentlocationcode+".cache")).ToString(cul).ToLower(cul) == "true") { 
	 
	// The reader is registered under "_main_c1" and is removed again before the next block adds
	// that same key, which is why each read or write is followed by Close, Remove and a
	// collection.
	htStreams.Add("_main_c1", new CStreamReader(Path.Combine(b4pdir, b4pdir+@"\cache\"+var__main_currentlocationcode+".cache"),Encoding.ASCII));
		
	_main_rss = ((StreamReader)htStreams["_main_c1"]).ReadToEnd();
		
		
	if (htStreams.Contains("_main_c1")) {
			((IStream)htStreams["_main_c1"]).Close();
			htStreams.Remove("_main_c1");
			GC.Collect();
		}
	
	 
	// The first successful location cache read also seeds default.cache when that file is missing,
	// so a later call whose location cache is absent still has text to fall back on.
	if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\cache\default.cache")).ToString(cul).ToLower(cul) == "false") { 
	 
	htStreams.Add("_main_c1", new CStreamWriter(Path.Combine(b4pdir, b4pdir+@"\cache\default.cache"),false,Encoding.ASCII));
		
	((StreamWriter)htStreams["_main_c1"]).WriteLine(_main_rss);
		
		
	if (htStreams.Contains("_main_c1")) {
			((IStream)htStreams["_main_c1"]).Close();
			htStreams.Remove("_main_c1");
			GC.Collect();
		}
	
	}
	
	// Reached whether or not default.cache was just written; an existing default.cache is never
	// overwritten here.
	return _main_rss;
	}
	else if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\cache\default.cache")).ToString(cul).ToLower(cul) == "true") { 
	 
	htStreams.Add("_main_c1", new CStreamReader(Path.Combine(b4pdir, b4pdir+@"\cache\default.cache"),Encoding.ASCII));
		
	_main_rss = ((StreamReader)htStreams["_main_c1"]).ReadToEnd();
		
		
	if (htStreams.Contains("_main_c1")) {
			((IStream)htStreams["_main_c1"]).Close();
			htStreams.Remove("_main_c1");
			GC.Collect();
		}
	
	return _main_rss;
	}
	
	// Reached only when neither cache file exists.
	_main_rss = __main_getremoterss(var__main_weatherurl);
	
	return _main_rss;
}
catch (Exception e) {
	ShowError(e, "__main_getlocalrss");
}
 return _main_functionreturnvalue;
}	

/// <summary>
/// Creates a default weather.ini when none exists. When the themes, gfx or lng folder is missing,
/// it asks whether to download the program package or to build a minimal default theme on disk.
/// Each file is written only when it is absent, so existing files are left unchanged.
/// </summary>
private string __main_checkmeout()  {
string _main_message="";
string _main_index="";
string _main_answer="";
double _main_lastlocation=0;
double _main_locationcounter=0;
double _main_lastcondition=0;
double _main_conditioncounter=0;
double _main_lastdetail=0;
double _main_detailcounter=0;
 string _main_functionreturnvalue = "";
try {
	
	 
	if (File.Exists(Path.Combine(b4pdir, b4pdir+@"\weather.ini")).ToString(cul).ToLower(cul) == "false") { 
	 
	htStreams.Add("_main_c1", new CStreamWriter(Path.Combine(b4pdir, b4pdir+@"\weather.ini"),false,Encoding.ASCII));
		
	((StreamWriter)htStreams["_main_c1"]).WriteLine("themeDir=default");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("mainWeatherCode=77095");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("mainWeatherUnits=f");
	 
	((StreamWriter)htStreams["_main_c1"]).WriteLine("Location0=77095");
		
	// Writes empty Location1 through LocationN, with N parsed from var__main_locationsnb. For "3"
	// the counter runs 1, 2, 3 and writes Location1= to Location3=; an empty value gives N 0 and
	// no lines. The counter is a double mirrored into _main_index as the text used in the key.
	_main_index = "1";
	
	_main_lastlocation = var__main_locationsnb == "" ? 0d : double.Parse(var__main_locationsnb,cul);
	
	_main_locationcounter = double.Parse(_main_index,cul);
	for (;_main_locationcounter <= _main_lastlocation;) {
		((StreamWriter)htStreams["_main_c1"]).WriteLine("Location" + _main_index + "="+"");
		 _main_index = (_main_locationcounter = _main_locationcounter + 1).ToString(cul);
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
		
		
	// After the file is closed, in-memory settings slots 0, 3, 4, 6, 7, 8, 9, 11 and 12 of
	// var__main_ini are also set; slots 1, 2, 5 and 10 are left as they are.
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
	
	 
	// Any one of themes, gfx or lng being missing is enough to trigger the prompt.
	if ((Directory.Exists(Path.Combine(b4pdir, b4pdir+@"\themes")).ToString(cul).ToLower(cul) == "false") || ((Directory.Exists(Path.Combine(b4pdir, b4pdir+@"\gfx")).ToString(cul).ToLower(cul) == "false") || (Directory.Exists(Path.Combine(b4pdir, b4pdir+@"\lng")).ToString(cul).ToLower(cul) == "false"))) { 
	 
	_main_message = "It appears that Pocket Forecast is either ";
	
	 
	_main_message += "not installed or is corrupted."+"\r"+"\n"+"\r"+"\n";
	
	 
	_main_message += "Select YES to download & install, or ";
	
	 
	_main_message += "NO to create missing directories.";
	
	 
	// The DialogResult is turned into its integer text, so "6" below is DialogResult.Yes. The only
	// other answer this Yes/No box allows, No, takes the local repair path.
	_main_answer = ((int)MessageBox.Show(_main_message, "Missing Files", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString(cul);
	
	 
	if (LCompareEqual(_main_answer, "6")) { 
	 
	__main_getupdate(var__main_programcaburl);
	}
	else {
		 
		// Creates themes, themes\default, its conditions subfolder, cache and gfx, each only if
		// absent.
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
	 
	// Theme colours are written as "r,g,b" triples, the same form that __main_setcolor parses.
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
			
		// Writes 48 placeholder lines for codes 0 to 47, each "n||n.gif" with an empty middle
		// field, such as "5||5.gif". A separate entry for code 3200 follows them.
		_main_index = "0";
		
		_main_lastcondition = 47d;
		
		_main_conditioncounter = double.Parse(_main_index,cul);
		for (;_main_conditioncounter <= _main_lastcondition;) {
			((StreamWriter)htStreams["_main_c1"]).WriteLine(_main_index + "||" + _main_index + ".gif");
			 _main_index = (_main_conditioncounter = _main_conditioncounter + 1).ToString(cul);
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
			
		// Uses the same layout as conditions.txt: 48 lines from "0||0.gif" to "47||47.gif",
		// followed by the 3200 entry.
		_main_index = "0";
		
		_main_lastdetail = 47d;
		
		_main_detailcounter = double.Parse(_main_index,cul);
		for (;_main_detailcounter <= _main_lastdetail;) {
			((StreamWriter)htStreams["_main_c1"]).WriteLine(_main_index + "||" + _main_index + ".gif");
			 _main_index = (_main_detailcounter = _main_detailcounter + 1).ToString(cul);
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

/// <summary>
/// Only forwards to __main_mnudefaultsettings_click, so both menu items run the same code.
/// </summary>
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

/// <summary>
/// Converts "r,g,b" text, such as a theme.ini colour, into the integer ARGB value as text. Each
/// part is parsed as a double with cul; an empty part counts as 0 and the int cast drops any
/// fraction. For "220,220,220", FromArgb gives alpha 255 and ToArgb returns 0xFFDCDCDC, which as a
/// signed int is "-2302756". Fewer than three parts, or a part outside 0 to 255, raises an
/// exception that is reported and yields "".
/// </summary>
private string __main_setcolor(string var__main_strcolor)  {
string _main_r="";
string _main_g="";
string _main_b="";
 string _main_functionreturnvalue = "";
try {
	
	 
	// The split parts are stored in the shared field var__main_arrcolorvalues, replacing whatever
	// an earlier call left there.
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

/// <summary>
/// Rebuilds the city list from page text. Each link between the first "yw-regionalloc" marker and
/// the following "&lt;/div&gt;" adds a path to __main_al3 and a name-to-code entry to the sorted
/// list __main_sl. The list's keys then fill __main_cbxcity. An empty input leaves the new list
/// empty and the combo box and __main_al3 untouched.
/// </summary>
private string __main_browsesubregional(string var__main_rss)  {
string _main_endpos="";
string _main_segmentlength="";
string _main_path="";
string _main_tagpos="";
string _main_nextpos="";
string _main_cityname="";
string _main_startpos="";
string _main_namelength="";
string _main_citycode="";
string _main_slashpos="";
string _main_index="";
double _main_lastcity=0;
double _main_citycounter=0;
 string _main_functionreturnvalue = "";
try {
	
	 
	// The old list is dropped and a fresh one is registered in both htControls and
	// CEnhancedObject.htShemotAzamim, so entries from an earlier call never carry over.
	htControls.Remove("__main_sl");
	
	__main_sl = new B4ppcCollections.SortedList();
	htControls.Add("__main_sl",__main_sl);
	 
	if (!CEnhancedObject.htShemotAzamim.Contains(__main_sl)) {
		CEnhancedObject.htShemotAzamim.Add(__main_sl,"__main_sl");
	}
	 
	if (!LCompareEqual(var__main_rss, "")) { 
	 
	__main_al3.Clear();
		
		
	__main_cbxcity.Items.Clear();
		
	// Positions are kept as text and reparsed at each use. Since they come from int.ToString, the
	// "" test never applies, and a missing match appears as "-1".
	_main_startpos = var__main_rss.IndexOf("yw-regionalloc",0).ToString(cul);
	
	_main_endpos = var__main_rss.IndexOf("</div>",(int)(_main_startpos == "" ? 0d : double.Parse(_main_startpos,cul))).ToString(cul);
	
	while (true) { 
	 
	// Each pass finds the current "href=" match, then the next one searched from 7 characters
	// further on. The slice handed to Other.SubString starts 7 characters past the match and uses
	// the distance between the two matches as its length argument.
	_main_startpos = var__main_rss.IndexOf("href=",(int)(_main_startpos == "" ? 0d : double.Parse(_main_startpos,cul))).ToString(cul);
	
	_main_nextpos = var__main_rss.IndexOf("href=",(int)((_main_startpos == "" ? 0d : double.Parse(_main_startpos,cul)) + 7L)).ToString(cul);
	
	_main_segmentlength = ((_main_nextpos == "" ? 0d : double.Parse(_main_nextpos,cul)) - (_main_startpos == "" ? 0d : double.Parse(_main_startpos,cul))).ToString(cul);
	
	var__main_txt = Other.SubString(var__main_rss, (int)((_main_startpos == "" ? 0d : double.Parse(_main_startpos,cul)) + 7L), (int)(_main_segmentlength == "" ? 0d : double.Parse(_main_segmentlength,cul)));
	
	// tagpos is one less than the index of the first ">" in the slice, so the path stops one
	// character before ">". The name starts right after ">" and runs to the next "<", hence the
	// minus 2. Reading the arguments as start and length, the slice x/ABCD1234">Paris</a> gives
	// path x/ABCD1234, name Paris (from 12, length 17-10-2=5) and code ABCD1234, the 8 characters
	// after the slash.
	_main_tagpos = (var__main_txt.IndexOf(">",1) - 1L).ToString(cul);
	
	_main_path = Other.SubString(var__main_txt, 0, (int)(_main_tagpos == "" ? 0d : double.Parse(_main_tagpos,cul)));
	
	__main_al3.Add(_main_path);
	 
	_main_namelength = (var__main_txt.IndexOf("<",(int)(_main_tagpos == "" ? 0d : double.Parse(_main_tagpos,cul))) - (_main_tagpos == "" ? 0d : double.Parse(_main_tagpos,cul)) - 2L).ToString(cul);
	
	_main_cityname = Other.SubString(var__main_txt, (int)((_main_tagpos == "" ? 0d : double.Parse(_main_tagpos,cul)) + 2L), (int)(_main_namelength == "" ? 0d : double.Parse(_main_namelength,cul)));
	
	_main_slashpos = _main_path.IndexOf("/",0).ToString(cul);
	
	_main_citycode = Other.SubString(var__main_txt, (int)((_main_slashpos == "" ? 0d : double.Parse(_main_slashpos,cul)) + 1L), 8);
	
	// A repeated city name keeps the code from its first link. __main_al3 still receives every
	// path, so its order and count follow the page rather than the sorted list.
	if (__main_sl.ContainsKey(_main_cityname).ToString(cul).ToLower(cul) == "false") {
		
		__main_sl.Add(_main_cityname, _main_citycode);
	}
	
	// The next pass restarts 7 characters before the next match, just ahead of it. The loop ends
	// after the link whose following "href=" lies beyond the closing "</div>".
	_main_startpos = ((_main_nextpos == "" ? 0d : double.Parse(_main_nextpos,cul)) - 7L).ToString(cul);
	
	if ((_main_nextpos == "" ? 0d : double.Parse(_main_nextpos,cul)) > (_main_endpos == "" ? 0d : double.Parse(_main_endpos,cul))) { 
	 
	break; 
	}
	}
	
	 
	__main_cbxcity.Items.Clear();
	
	_main_index = "0";
	
	// The last index is Count minus one. Keys go into the combo box in the list's own order, and
	// then the first entry is selected.
	_main_lastcity = __main_sl.Count - 1d;
	
	_main_citycounter = double.Parse(_main_index,cul);
	for (;_main_citycounter <= _main_lastcity;) {
		
		__main_cbxcity.Items.Add(__main_sl.GetKeyAt((int)(_main_index == "" ? 0d : double.Parse(_main_index,cul))));
		 _main_index = (_main_citycounter = _main_citycounter + 1).ToString(cul);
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

/// <summary>
/// Draws a message line through __main_drawtext at a spot chosen by var__main_flagorientation. For
/// "0", the value set by __main_setportraitmode, it passes "10" and top plus 192 as the third and
/// fourth arguments; any other value passes "245" and top plus 5. With top "20" these give "212" or
/// "25". Theme slot 1 is passed as the fifth argument, or "" when that slot is null.
/// </summary>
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

/// <summary>
/// Records km/h in settings slot 10; nothing else is updated here.
/// </summary>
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

/// <summary>
/// Sets var__main_language_i to var__main_cgerman, then reloads the language text, reloads the
/// weather condition texts and applies the language update, in that order.
/// </summary>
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

/// <summary>
/// Places the quit, close and save buttons and the about panel and label by multiplying base values
/// by var__main_scale. The three buttons also have var__main_wscale added to their Left, unscaled.
/// With scale "1.5" and wscale "0" the quit button goes to top 300 and left 270, sized 72 by 72. An
/// empty scale gives 0 for every scaled value.
/// </summary>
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
	 
	// Both forms are refreshed before the message panel is placed at fixed, unscaled coordinates.
	// The flag "0" set last is what __main_drawcomment reads to pick its portrait position.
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

/// <summary>
/// Checks the locations menu item and unchecks the default-settings and language items before
/// opening __main_editlocations, so only one of the three shows a check.
/// </summary>
private string __main_mnulocations_click()  {
try {
 string _main_functionreturnvalue = "";
	
	 
	// bool.Parse of a lowered literal is simply true or false; the same pattern sets each
	// visibility flag below.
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

/// <summary>
/// Switches the location window to search mode. It hides the description label and close button,
/// then shows and raises the search panel and save button. It sets the code label from text slot
/// 58, or "" when that slot is null, and hides the continent, country, city and alphabet combos.
/// The alphabet combo is initialised by __main_initalphabet before it is hidden. The location index
/// combo is set to the position in var__main_x, where "" means 0.
/// </summary>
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
